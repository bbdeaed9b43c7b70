/*
 * Detects when registered ad spots first show up on screen by tagging them with unique ID colors
 * and counting those colors in renders driven by the camera processor. Registering an ad spot
 * creates a hidden, colored bounding-box cube for it and, when its asset has a Renderer, colors
 * the asset too. The first registration subscribes this tracker to the camera processor. Around
 * each render the boxes are shown, then the pixel counts for the box color and the asset color are
 * summed per spot. A spot with any counted pixel fires its callback once and is unregistered, and
 * removing the last spot unsubscribes the tracker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renranix.Logging;
using Renranix.Statistics.Loggers;
using UnityEngine;
using Utils;

namespace Renranix.Statistics
{
    internal class AdSpotTracker : CameraColorCounterBase, IAdSpotVisibilityTracker
    {
        private const string ShaderIdColorPropertyName = "_AdSpotIDColor";
        private const string ShaderIsAssetPropertyName = "_IsAsset";
        private const string ShaderIsAdSpotPropertyName = "_IsAdSpot";
        private static readonly ILogger logger = LoggerFactory.Get(typeof(RenranixStatCollector));
        /// <summary>
        /// Registered spots with their one-shot callbacks; the tracker stays subscribed to the
        /// camera processor while this list is non-empty.
        /// </summary>
        private readonly List<AdSpotSubscription> registeredAdSpots = new List<AdSpotSubscription>();
        /// <summary>
        /// One bounding-box cube per ad spot, keyed by the ad spot's instance ID rather than the
        /// cube's.
        /// </summary>
        private readonly Dictionary<int, GameObject> objectBoxes = new Dictionary<int, GameObject>();
        private readonly ICameraProcessor cameraProcessor;

        public AdSpotTracker(Transform owner, ICameraProcessor cameraProcessor)
            : base(owner, Shader.Find(SDKConfig.RenranixAdSpotTrackerShaderName))
        {
            this.cameraProcessor = cameraProcessor;
        }

        public void RegisterAdSpot(AdSpot adSpot, Action onBecameVisible)
        {
            // A spot that is already registered is ignored, so its first callback and bounding box
            // stay in place.
            if (registeredAdSpots.Any(x => x.AdSpot == adSpot))
            {
                return;
            }

            // Only the first spot starts the periodic renders, at the configured interval.
            if (registeredAdSpots.Count == 0)
            {
                cameraProcessor.Subscribe(this, SDKConfig.AdSpotTrackerFrequencySeconds);
            }

            registeredAdSpots.Add(new AdSpotSubscription { AdSpot = adSpot, OnBecameVisible = onBecameVisible });

            var adSpotId = adSpot.GetInstanceID();
            var boundingBoxObj = RenranixStatisticsUtils.CreateBoundsCube(adSpot.transform, adSpot.Volume, false);
            // Boxes are kept inactive between renders and are enabled only by
            // OnBeforeColorCalculation.
            boundingBoxObj.SetActive(false);
            objectBoxes[adSpotId] = boundingBoxObj;

            // The box's ID color is keyed by the cube's own instance ID, which
            // OnAfterColorCalculation reaches through objectBoxes.
            var boundingBoxObjColor = GetUniqColor(boundingBoxObj.GetInstanceID());
            boundingBoxObj.SetMaterialProperty(mat =>
            {
                mat.SetColor(ShaderIdColorPropertyName, boundingBoxObjColor);
                mat.SetInt(ShaderIsAdSpotPropertyName, 1);
            }, logger);
            // Shrinks the box slightly on every axis, e.g. a local scale of 2 becomes 1.998.
            boundingBoxObj.transform.localScale = boundingBoxObj.transform.localScale * 0.999f;
            boundingBoxObj.name = "AdSpotBoundingBox:" + adSpot.name;

            if (!adSpot.Asset.IsEmpty)
            {
                var renderer = adSpot.Asset.GameObject.GetComponent<Renderer>();
                // Without a Renderer the asset gets no ID color, so only the bounding box can make
                // the spot count as visible.
                if (renderer == null)
                {
                    return;
                }

                // The asset's color is keyed by the ad spot's instance ID, the same key
                // OnAfterColorCalculation tries with TryGetValue.
                var adSpotColor = GetUniqColor(adSpotId);
                adSpot.Asset.GameObject.SetMaterialProperty(mat =>
                {
                    mat.SetColor(ShaderIdColorPropertyName, adSpotColor);
                    mat.SetInt(ShaderIsAssetPropertyName, 1);
                }, logger);
            }
        }

        public void UnRegisterAdSpot(AdSpot adSpot)
        {
            if (registeredAdSpots.Any(x => x.AdSpot == adSpot) == false)
            {
                return;
            }

            registeredAdSpots.RemoveAll(x => x.AdSpot == adSpot);

            // Removing the last spot stops the periodic renders.
            if (registeredAdSpots.Count == 0)
            {
                cameraProcessor.Unsubscribe(this);
            }

            var adSpotId = adSpot.GetInstanceID();
            RemoveColorForObject(adSpotId);
            // The cube is destroyed at once and its entry removed, so later renders no longer
            // toggle it.
            var boundingBoxObj = objectBoxes[adSpotId];
            UnityEngine.Object.DestroyImmediate(boundingBoxObj);
            objectBoxes.Remove(adSpotId);

            if (!adSpot.Asset.IsEmpty)
            {
                var renderer = adSpot.Asset.GameObject.GetComponent<Renderer>();
                if (renderer == null)
                {
                    return;
                }

                // Resets every material of the asset to black with the asset flag off, reversing
                // the marking done at registration; black pixels are skipped by
                // TextureColorCounter.
                foreach (var mat in renderer.materials)
                {
                    mat.SetColor(ShaderIdColorPropertyName, Color.black);
                    mat.SetInt(ShaderIsAssetPropertyName, 0);
                }
            }
        }

        private void ToggleBoundingObjects(bool active)
        {
            foreach (var boundingBox in objectBoxes.Values)
            {
                boundingBox.SetActive(active);
            }
        }

        protected override void OnBeforeColorCalculation(ICameraProcessorInfo info)
        {
            // Bounding boxes are visible only for the span of a render; OnAfterColorCalculation
            // hides them again.
            ToggleBoundingObjects(true);
        }

        protected override void OnAfterColorCalculation(ICameraProcessorInfo info)
        {
            // Iterates backwards because UnRegisterAdSpot removes entries from registeredAdSpots
            // inside the loop; going forwards would skip the spot after each removed one.
            for (var i = registeredAdSpots.Count - 1; i >= 0; i--)
            {
                var subscriber = registeredAdSpots[i];
                var adSpot = subscriber.AdSpot;
                var adSpotId = adSpot.GetInstanceID();

                var boundingBoxObjColor = ObjectIdColors[objectBoxes[adSpotId].GetInstanceID()];
                // Visible pixels are the box's pixels plus the asset's when the asset has a color,
                // e.g. 0 box pixels and 12 asset pixels give 12.
                var count = PixelCounter[boundingBoxObjColor];

                Color32 adSpotColor;
                if (ObjectIdColors.TryGetValue(adSpotId, out adSpotColor))
                {
                    count += PixelCounter[adSpotColor];
                }

                // Any single pixel counts: the callback runs once and the spot is dropped, so it
                // is not reported again unless registered anew.
                if (count > 0)
                {
                    if (subscriber.OnBecameVisible != null)
                    {
                        subscriber.OnBecameVisible();
                    }

                    UnRegisterAdSpot(adSpot);
                }
            }

            ToggleBoundingObjects(false);
        }

        private class AdSpotSubscription
        {
            public AdSpot AdSpot { get; set; }
            public Action OnBecameVisible { get; set; }
        }
    }
}
