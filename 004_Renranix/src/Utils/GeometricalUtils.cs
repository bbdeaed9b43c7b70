using System;
using UnityEngine;

namespace Renranix.Utils
{
    internal static class GeometricalUtils
    {
        /// <summary>
        /// The part of the camera's view that the box covers, and whether it covers the view's
        /// centre. (Left to the statistics issue.)
        /// </summary>
        public static float CalcProjectionAreaForBox(Vector3 center, Quaternion rotation, Vector3 halfSize, Camera camera, out bool isInCenter)
        {
            throw new NotImplementedException();
        }
    }
}
