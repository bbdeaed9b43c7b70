/*
 * Holds a world transform snapshot that defaults to the origin, no rotation and unit scale.
 */
using UnityEngine;

namespace Renranix.SmartObject
{
    public class TransformData
    {
        public Vector3 position = Vector3.zero;

        public Quaternion rotation = Quaternion.identity;

        public Vector3 scale = Vector3.one;
    }
}
