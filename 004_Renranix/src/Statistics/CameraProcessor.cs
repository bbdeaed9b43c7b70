/*
 * Schedules periodic off-screen renders for subscribers through one hidden camera that copies the
 * main camera's pose and projection. Subscribers sit in a linked list with a due time. On each
 * LateUpdate the processor picks one due item, moves it to the end with a new due time, calls its
 * OnPreRender, then renders. OnPostRender hands the result back to that same subscriber and
 * disables the camera. currentItem is shared between these steps and Unsubscribe, and while it is
 * set no new render starts.
 */
using System.Linq;
using Renranix.Logging;
using Renranix.Statistics.Loggers;
using UnityEngine;
using Utils;

namespace Renranix.Statistics
{
    [AddComponentMenu("")]
    internal class CameraProcessor : MonoBehaviour, ICameraProcessor, ICameraProcessorInfo
    {
        private static readonly ILogger logger = LoggerFactory.Get(typeof(RenranixStatCollector));

        public int RenderTextureWidth
        {
            get { return renderTextureWidth; }
        }

        public int RenderTextureHeight
        {
            get { return renderTextureHeight; }
        }

        public Camera RenderCamera
        {
            get { return renranixCamera; }
        }

        /// <summary>
        /// Texture size copied from the configuration when Create runs.
        /// </summary>
        private int renderTextureWidth;
        private int renderTextureHeight;

        private Camera renranixCamera;

        private CameraSubscriber currentItem = null;
        private System.Collections.Generic.LinkedList<CameraSubscriber> queue = new System.Collections.Generic.LinkedList<CameraSubscriber>();

        public static CameraProcessor Create(Transform parent)
        {
            // Only one instance is allowed: if any CameraProcessor already exists, an error is
            // logged and null is returned.
            if (FindObjectOfType<CameraProcessor>() != null)
            {
                logger.LogError(LogTag.Statistics, "It is not allowed to create second CameraProcessor");
                return null;
            }

            var renderTexture = RenranixStatisticsUtils.CreateRenderTexture(SDKConfig.RenderTextureWidth, SDKConfig.RenderTextureHeight);
            var camera = RenranixStatisticsUtils.CreateAreaCalcCamera(renderTexture, parent);
            // The component lives on the render camera's own GameObject, so Unity's OnPostRender
            // message for that camera reaches it.
            var processor = camera.gameObject.AddComponent<CameraProcessor>();
            processor.renranixCamera = camera;
            processor.renderTextureWidth = SDKConfig.RenderTextureWidth;
            processor.renderTextureHeight = SDKConfig.RenderTextureHeight;
            return processor;
        }

        private void LateUpdate()
        {
            // Without a main camera there is no pose to copy, so no item is started this frame.
            if (Camera.main == null)
            {
                logger.LogWarning(LogTag.None, "CameraProcessor: Unable to find mainCamera");
                return;
            }

            if (queue.Count == 0)
            {
                return;
            }

            // A render is still waiting for OnPostRender, so no new item is started until that
            // (or unsubscribing its subscriber) clears currentItem.
            if (currentItem != null)
            {
                return;
            }

            var currentTime = Time.time;
            // Every due item overwrites currentItem, so the last due item in list order is chosen
            // and the others wait for later frames.
            foreach (var item in queue)
            {
                if (item.NextExecution > currentTime)
                {
                    continue;
                }

                currentItem = item;
            }

            if (currentItem == null)
            {
                return;
            }

            // Moving the chosen item to the tail and advancing its due time, e.g. time 10.0 with
            // interval 0.5 gives 10.5, keeps one subscriber from being picked every frame.
            queue.Remove(currentItem);
            currentItem.NextExecution = currentTime + currentItem.IntervalSeconds;
            queue.AddLast(currentItem);

            RenderCamera.enabled = true;
            // The subscriber prepares the scene before the render call below.
            currentItem.Subscriber.OnPreRender(this);
            CameraProcessing(Camera.main);
        }

        private void CameraProcessing(Camera mainCamera)
        {
            // Matching position, rotation, projection matrix and field of view makes the hidden
            // camera see what the main camera sees.
            renranixCamera.transform.position = mainCamera.transform.position;
            renranixCamera.transform.rotation = mainCamera.transform.rotation;
            renranixCamera.projectionMatrix = mainCamera.projectionMatrix;
            renranixCamera.fieldOfView = mainCamera.fieldOfView;
            renranixCamera.Render();
        }

        private void OnPostRender()
        {
            // An item unsubscribed while its render was pending gets no post-render callback.
            if (currentItem != null)
            {
                currentItem.Subscriber.OnPostRender(this);
            }
            currentItem = null;
            // The camera is enabled only while an item's render is in progress.
            RenderCamera.enabled = false;
        }

        public void Subscribe(ICameraSubscriber subscriber, float intervalSeconds)
        {
            // A subscriber already in the queue is rejected with an error, so each subscriber has
            // at most one entry.
            if (queue.Any(x => x.Subscriber == subscriber))
            {
                logger.LogError(LogTag.Statistics, "Given subscriber is already attached to RenranixCameraPorcessor");
                return;
            }

            // The first render for a new subscriber is due one interval after subscribing, not at
            // once.
            queue.AddLast(new CameraSubscriber(subscriber, intervalSeconds, Time.time + intervalSeconds));
        }

        public void Unsubscribe(ICameraSubscriber subscriber)
        {
            if (currentItem != null && currentItem.Subscriber == subscriber)
            {
                currentItem = null;
            }

            if (queue.Any(x => x.Subscriber == subscriber))
            {
                // Removes the first entry for the subscriber, which is its only one since
                // Subscribe rejects duplicates.
                queue.Remove(queue.First(x => x.Subscriber == subscriber));
            }
        }

        /// <summary>
        /// Queue entry pairing a subscriber with its interval and the time it is next due, in
        /// Time.time seconds.
        /// </summary>
        private class CameraSubscriber
        {
            public ICameraSubscriber Subscriber { get; private set; }

            public float IntervalSeconds { get; set; }

            public float NextExecution { get; set; }

            public CameraSubscriber(ICameraSubscriber cameraSubscriber, float intervalSeconds, float nextExecution)
            {
                Subscriber = cameraSubscriber;
                IntervalSeconds = intervalSeconds;
                NextExecution = nextExecution;
            }
        }
    }
}
