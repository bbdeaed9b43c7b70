// Stand-in for Unity's Mesh and MeshFilter: the mesh keeps its vertex streams and submesh indices
// for real, and computes normals and bounds as Unity does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Every vertex stream and index array is cloned on the way in and on the way out, so callers
    /// never share the mesh's storage. Of the streams, only vertices, normals, tangents and the
    /// first UV set can be set from outside.
    /// </summary>
    public sealed class Mesh : Object
    {
        private Vector3[] meshVertices = new Vector3[0];
        private Vector3[] meshNormals = new Vector3[0];
        private Vector4[] meshTangents = new Vector4[0];
        private Vector2[] meshUv = new Vector2[0];
        private Vector2[] meshUv2 = new Vector2[0];
        private Vector2[] meshUv3 = new Vector2[0];
        private Vector2[] meshUv4 = new Vector2[0];
        private Color[] meshColors = new Color[0];
        private List<int[]> subMeshes = new List<int[]> { new int[0] };
        private Bounds meshBounds;

        public Mesh()
        {
            name = "";
        }

        public Vector3[] vertices
        {
            get { return (Vector3[])meshVertices.Clone(); }
            set
            {
                // Unlike Unity, nothing checks the new vertices against the indices already set,
                // which Unity reports as too small. A later RecalculateNormals can then run past
                // the end of the array.
                meshVertices = value != null ? (Vector3[])value.Clone() : new Vector3[0];
                RecalculateBounds();
            }
        }

        public Vector3[] normals
        {
            get { return (Vector3[])meshNormals.Clone(); }
            set { meshNormals = Stream(value); }
        }

        public Vector4[] tangents
        {
            get { return (Vector4[])meshTangents.Clone(); }
            set { meshTangents = Stream(value); }
        }

        public Vector2[] uv
        {
            get { return (Vector2[])meshUv.Clone(); }
            set { meshUv = Stream(value); }
        }

        /// <summary>
        /// All submeshes' indices together, as Unity gives them.
        /// </summary>
        public int[] triangles
        {
            get
            {
                var all = new List<int>();
                foreach (int[] sub in subMeshes)
                {
                    all.AddRange(sub);
                }
                return all.ToArray();
            }
            set
            {
                subMeshes = new List<int[]> { CheckIndices(value) };
                RecalculateBounds();
            }
        }

        public int subMeshCount
        {
            get { return subMeshes.Count; }
            set
            {
                while (subMeshes.Count < value)
                {
                    subMeshes.Add(new int[0]);
                }
                if (value >= 1 && subMeshes.Count > value)
                {
                    subMeshes.RemoveRange(value, subMeshes.Count - value);
                }
            }
        }

        public Bounds bounds
        {
            get { return meshBounds; }
            set { meshBounds = value; }
        }

        public int[] GetTriangles(int submesh)
        {
            CheckSubmesh(submesh);
            return (int[])subMeshes[submesh].Clone();
        }

        public void SetTriangles(int[] triangles, int submesh)
        {
            CheckSubmesh(submesh);
            subMeshes[submesh] = CheckIndices(triangles);
            RecalculateBounds();
        }

        public void RecalculateBounds()
        {
            if (meshVertices.Length == 0)
            {
                meshBounds = new Bounds();
                return;
            }
            Vector3 min = meshVertices[0];
            Vector3 max = meshVertices[0];
            foreach (Vector3 v in meshVertices)
            {
                min = Vector3.Min(min, v);
                max = Vector3.Max(max, v);
            }
            meshBounds = new Bounds((min + max) * 0.5f, max - min);
        }

        /// <summary>
        /// Area-weighted face normals summed per vertex, as Unity does (no smoothing across split vertices).
        /// </summary>
        public void RecalculateNormals()
        {
            var result = new Vector3[meshVertices.Length];
            foreach (int[] sub in subMeshes)
            {
                for (int i = 0; i + 2 < sub.Length; i += 3)
                {
                    Vector3 a = meshVertices[sub[i]];
                    Vector3 b = meshVertices[sub[i + 1]];
                    Vector3 c = meshVertices[sub[i + 2]];
                    Vector3 n = Vector3.Cross(b - a, c - a);
                    result[sub[i]] += n;
                    result[sub[i + 1]] += n;
                    result[sub[i + 2]] += n;
                }
            }
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = result[i].normalized;
            }
            meshNormals = result;
        }

        // Stand-in only: a copy of this mesh, as Unity makes one when a MeshFilter's mesh is first read.
        internal Mesh Copy()
        {
            var copy = new Mesh();
            copy.name = name + " Instance";
            copy.meshVertices = (Vector3[])meshVertices.Clone();
            copy.meshNormals = (Vector3[])meshNormals.Clone();
            copy.meshTangents = (Vector4[])meshTangents.Clone();
            copy.meshUv = (Vector2[])meshUv.Clone();
            copy.meshUv2 = (Vector2[])meshUv2.Clone();
            copy.meshUv3 = (Vector2[])meshUv3.Clone();
            copy.meshUv4 = (Vector2[])meshUv4.Clone();
            copy.meshColors = (Color[])meshColors.Clone();
            copy.subMeshes = new List<int[]>();
            foreach (int[] sub in subMeshes)
            {
                copy.subMeshes.Add((int[])sub.Clone());
            }
            copy.meshBounds = meshBounds;
            return copy;
        }

        internal override Object CloneObject()
        {
            Mesh copy = Copy();
            copy.name = name;
            return copy;
        }

        /// <summary>Stand-in only: the mesh Unity gives a primitive (a unit cube for Cube; others empty).</summary>
        internal static Mesh Primitive(PrimitiveType type)
        {
            var mesh = new Mesh();
            mesh.name = type.ToString();
            if (type != PrimitiveType.Cube)
            {
                return mesh;
            }
            var vertices = new List<Vector3>();
            var normals = new List<Vector3>();
            var uvs = new List<Vector2>();
            var indices = new List<int>();
            Vector3[] axes = { Vector3.right, Vector3.left, Vector3.up, Vector3.down, Vector3.forward, Vector3.back };
            foreach (Vector3 n in axes)
            {
                Vector3 u = Mathf.Abs(n.y) > 0.5f ? Vector3.right : Vector3.up;
                Vector3 v = Vector3.Cross(n, u);
                int start = vertices.Count;
                vertices.Add((n - u - v) * 0.5f);
                vertices.Add((n + u - v) * 0.5f);
                vertices.Add((n + u + v) * 0.5f);
                vertices.Add((n - u + v) * 0.5f);
                uvs.Add(new Vector2(0f, 0f));
                uvs.Add(new Vector2(1f, 0f));
                uvs.Add(new Vector2(1f, 1f));
                uvs.Add(new Vector2(0f, 1f));
                for (int i = 0; i < 4; i++)
                {
                    normals.Add(n);
                }
                indices.AddRange(new[] { start, start + 2, start + 1, start, start + 3, start + 2 });
            }
            mesh.vertices = vertices.ToArray();
            mesh.normals = normals.ToArray();
            mesh.uv = uvs.ToArray();
            mesh.triangles = indices.ToArray();
            return mesh;
        }

        private T[] Stream<T>(T[] value)
        {
            if (value == null)
            {
                return new T[0];
            }
            // Unity refuses a stream whose length differs from the vertex count and keeps the old one.
            if (value.Length != 0 && value.Length != meshVertices.Length)
            {
                Debug.LogError("Mesh: the supplied array needs to be the same size as the Mesh.vertices array.");
                // On this error the stub empties the stream rather than keeping the old one.
                return new T[0];
            }
            return (T[])value.Clone();
        }

        private int[] CheckIndices(int[] indices)
        {
            if (indices == null)
            {
                return new int[0];
            }
            // An out-of-range index throws here, and no check requires a count that is a multiple
            // of three, which Unity does require.
            foreach (int index in indices)
            {
                if (index < 0 || index >= meshVertices.Length)
                {
                    throw new ArgumentException("Mesh.triangles: some indices are referencing out of bounds vertices.");
                }
            }
            return (int[])indices.Clone();
        }

        private void CheckSubmesh(int submesh)
        {
            if (submesh < 0 || submesh >= subMeshes.Count)
            {
                throw new IndexOutOfRangeException("Mesh: submesh index out of bounds.");
            }
        }
    }

    public sealed class MeshFilter : Component
    {
        [SerializeField]
        private Mesh meshAsset;
        private bool meshIsInstance;

        public Mesh sharedMesh
        {
            get { return meshAsset; }
            set
            {
                meshAsset = value;
                meshIsInstance = false;
            }
        }

        /// <summary>
        /// As in Unity, reading this the first time replaces the shared mesh with a copy owned by this filter.
        /// </summary>
        public Mesh mesh
        {
            get
            {
                if (meshAsset == null)
                {
                    meshAsset = new Mesh();
                    meshIsInstance = true;
                }
                else if (!meshIsInstance)
                {
                    meshAsset = meshAsset.Copy();
                    meshIsInstance = true;
                }
                return meshAsset;
            }
            set
            {
                meshAsset = value;
                meshIsInstance = true;
            }
        }
    }
}
