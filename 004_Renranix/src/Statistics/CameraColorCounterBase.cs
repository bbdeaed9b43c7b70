using System.Collections.Generic;
using UnityEngine;

namespace Renranix.Statistics
{
    /// <summary>
    /// Gives each tracked object a unique ID colour, renders the processor's camera with the
    /// replacement shader (which draws every object in its ID colour) and counts the pixels of
    /// each ID colour in the rendered frame.
    /// </summary>
    internal abstract class CameraColorCounterBase : ICameraSubscriber
    {
        private readonly Shader replacementShader;
        private Texture2D colorTexture;

        /// <summary>
        /// ID colour of each object, keyed by the object's instance id.
        /// </summary>
        protected Dictionary<int, Color32> ObjectIdColors { get; private set; }

        /// <summary>
        /// Pixels of each ID colour in the last rendered frame.
        /// </summary>
        protected Dictionary<Color32, int> PixelCounter { get; private set; }

        protected CameraColorCounterBase(Transform owner, Shader replacementShader)
        {
            this.replacementShader = replacementShader;
            ObjectIdColors = new Dictionary<int, Color32>();
            PixelCounter = new Dictionary<Color32, int>(new Color32EqualityComparer());
        }

        /// <summary>
        /// The colour is made from the instance id itself, so two objects never share one.
        /// </summary>
        protected Color32 GetUniqColor(int objectId)
        {
            var color = RenranixStatisticsUtils.GetIDColor(objectId);
            ObjectIdColors[objectId] = color;
            PixelCounter[color] = 0;
            return color;
        }

        protected void RemoveColorForObject(int objectId)
        {
            Color32 color;
            if (ObjectIdColors.TryGetValue(objectId, out color))
            {
                ObjectIdColors.Remove(objectId);
                PixelCounter.Remove(color);
            }
        }

        public void OnPreRender(ICameraProcessorInfo info)
        {
            info.RenderCamera.SetReplacementShader(replacementShader, "");
            OnBeforeColorCalculation(info);
        }

        public void OnPostRender(ICameraProcessorInfo info)
        {
            if (colorTexture == null)
            {
                colorTexture = new Texture2D(info.RenderTextureWidth, info.RenderTextureHeight, TextureFormat.ARGB32, false);
            }

            var previousActive = RenderTexture.active;
            RenderTexture.active = info.RenderCamera.targetTexture;
            colorTexture.ReadPixels(new Rect(0, 0, info.RenderTextureWidth, info.RenderTextureHeight), 0, 0, false);
            RenderTexture.active = previousActive;

            TextureColorCounter.Count(colorTexture, PixelCounter);

            OnAfterColorCalculation(info);
        }

        protected abstract void OnBeforeColorCalculation(ICameraProcessorInfo info);

        protected abstract void OnAfterColorCalculation(ICameraProcessorInfo info);
    }
}
