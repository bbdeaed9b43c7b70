/*
 * Stores mesh geometry in plain arrays with one triangle index array per submesh, and adds
 * extension methods that grow, replace and read that per-submesh list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Renranix.SmartObject
{
    public class Mesh3DData
    {
        public List<int[]> TrianglesLst = new List<int[]>();

        public int SubMeshCount
        {
            get { return TrianglesLst.Count; }
        }

        public Vector3[] Vertices;

        public Vector2[] UVs;

        public Vector3[] Normals;

        public Vector4[] Tangents;
    }

    public static class Mesh3DDataExtension
    {
        /// <summary>
        /// Pads with null entries until subMeshIdx is a valid index; for example, Count 2 and index
        /// 4 give delta 2, the loop adds three nulls, and Count becomes 5.
        /// </summary>
        private static void ExtendTrianglesLst(this Mesh3DData meshData, int subMeshIdx)
        {
            if (meshData.TrianglesLst.Count <= subMeshIdx)
            {
                var delta = subMeshIdx - meshData.TrianglesLst.Count;
                for (int i = 0; i <= delta; i++)
                {
                    meshData.TrianglesLst.Add(null);
                }
            }
        }

        public static void SetTriangles(this Mesh3DData meshData, int[] triangles, int subMeshIdx)
        {
            ExtendTrianglesLst(meshData, subMeshIdx);
            meshData.TrianglesLst[subMeshIdx] = triangles;
        }

        /// <summary>
        /// Replaces every submesh with this one, so SubMeshCount becomes 1.
        /// </summary>
        public static void SetTriangles(this Mesh3DData meshData, int[] triangles)
        {
            meshData.TrianglesLst.Clear();
            meshData.TrianglesLst.Add(triangles);
        }

        /// <summary>
        /// Returns null for a padded slot that was never set, and throws for an index at or past
        /// Count.
        /// </summary>
        public static int[] GetTriangles(this Mesh3DData meshData, int subMeshIdx)
        {
            return meshData.TrianglesLst[subMeshIdx];
        }
    }
}
