using System;
using Renranix.Logging;
using UnityEngine;

namespace Renranix.Statistics
{
    internal static class GameObjectExtensions
    {
        /// <summary>
        /// Sets properties on every material of the object's renderer; an object without a
        /// renderer is logged and left as it is.
        /// </summary>
        public static void SetMaterialProperty(this GameObject gameObject, Action<Material> setProperty, ILogger logger)
        {
            var renderer = gameObject.GetComponent<Renderer>();
            if (renderer == null)
            {
                logger.LogWarning(LogTag.Statistics, gameObject.name + " has no renderer for its ID colour");
                return;
            }

            foreach (var material in renderer.materials)
            {
                setProperty(material);
            }
        }
    }
}
