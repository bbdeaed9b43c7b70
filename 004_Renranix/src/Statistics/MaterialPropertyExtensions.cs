using System;
using UnityEngine;

namespace Renranix.Statistics
{
    internal static class MaterialPropertyExtensions
    {
        /// <summary>
        /// Hands every material of the object's own Renderer to setProperty; an object without a
        /// Renderer is logged and left alone.
        /// </summary>
        public static void SetMaterialProperty(this GameObject gameObject, Action<Material> setProperty, ILogger logger)
        {
            var renderer = gameObject.GetComponent<Renderer>();
            if (renderer == null)
            {
                logger.LogWarning(LogTag.Statistics, "No Renderer to set a material property on: " + gameObject.name);
                return;
            }

            foreach (var material in renderer.materials)
            {
                setProperty(material);
            }
        }
    }
}
