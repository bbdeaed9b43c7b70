using UnityEngine;
using UnityEngine.UI;

namespace Renranix
{
    /// <summary>
    /// The SDK's own overlay canvas, made on first use.
    /// </summary>
    internal static class RenranixCanvas
    {
        private static GameObject instance;

        public static GameObject Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameObject("RenranixCanvas");
                    var canvas = instance.AddComponent<Canvas>();
                    canvas.renderMode = RenderMode.ScreenSpaceOverlay;
                    instance.AddComponent<CanvasScaler>();
                }

                return instance;
            }
        }

        /// <summary>
        /// The canvas size in its own units: the screen in pixels over the canvas scale.
        /// </summary>
        public static Vector2 GetUIResolution()
        {
            return new Vector2(Screen.width, Screen.height) / Instance.GetComponent<Canvas>().scaleFactor;
        }
    }
}
