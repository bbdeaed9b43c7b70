using UnityEngine;

namespace Renranix
{
    /// <summary>
    /// A box that may be turned: world centre, size along its own axes (in world units) and its
    /// rotation.
    /// </summary>
    public class ExtendedBounds
    {
        public Vector3 Center { get; set; }

        public Vector3 Size { get; private set; }

        public Quaternion Rotation { get; private set; }

        public ExtendedBounds(Vector3 center, Vector3 size, Quaternion rotation)
        {
            Center = center;
            Size = size;
            Rotation = rotation;
        }

        /// <summary>
        /// The box around every mesh under root, along the axes of space (root when null).
        /// Without meshes, a box of no size at root's position.
        /// </summary>
        public static ExtendedBounds GetExtendedBounds(Transform root, Transform space)
        {
            if (space == null)
            {
                space = root;
            }

            bool any = false;
            var min = Vector3.zero;
            var max = Vector3.zero;
            foreach (var meshFilter in root.GetComponentsInChildren<MeshFilter>(true))
            {
                if (meshFilter.sharedMesh == null)
                {
                    continue;
                }

                var meshBounds = meshFilter.sharedMesh.bounds;
                for (int i = 0; i < 8; i++)
                {
                    var corner = meshBounds.center + Vector3.Scale(meshBounds.extents,
                        new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                    var point = space.InverseTransformPoint(meshFilter.transform.TransformPoint(corner));
                    min = any ? Vector3.Min(min, point) : point;
                    max = any ? Vector3.Max(max, point) : point;
                    any = true;
                }
            }

            return new ExtendedBounds(space.TransformPoint((min + max) * 0.5f),
                Vector3.Scale(max - min, space.lossyScale), space.rotation);
        }

        /// <summary>
        /// Makes the transform, e.g. a unit cube's, cover this box.
        /// </summary>
        public void ApplyToTransform(Transform transform)
        {
            transform.position = Center;
            transform.rotation = Rotation;
            var parentScale = transform.parent != null ? transform.parent.lossyScale : Vector3.one;
            transform.localScale = new Vector3(Size.x / parentScale.x, Size.y / parentScale.y, Size.z / parentScale.z);
        }
    }
}
