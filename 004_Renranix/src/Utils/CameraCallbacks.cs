using System;
using UnityEngine;

namespace Renranix.Utils
{
    /// <summary>
    /// Hands the camera's OnPreCull and OnPostRender on to listeners, so a renderer that lives on
    /// another object can prepare and restore the scene around this camera's render.
    /// </summary>
    [AddComponentMenu("")]
    internal class CameraCallbacks : MonoBehaviour
    {
        public event Action OnPreCullAction;
        public event Action OnPostRenderAction;

        private void OnPreCull()
        {
            if (OnPreCullAction != null)
            {
                OnPreCullAction();
            }
        }

        private void OnPostRender()
        {
            if (OnPostRenderAction != null)
            {
                OnPostRenderAction();
            }
        }
    }
}
