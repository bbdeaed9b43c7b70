using Renranix.Selvirio;
using UnityEngine;
using Utils;

namespace Tests.Selvirio
{
    /// <summary>
    /// Packs a blank cube (a cube Mesh, MeshFilter, MeshRenderer and a Standard material) into a
    /// SELVIRIO file with the project's own 006 packer, for the AdPlatform stand-in's sample data.
    /// </summary>
    public static class SampleSelvirioFile
    {
        public static byte[] BlankCube(Platform platform)
        {
            return ServiceLocator.Instance.GetService<ITBSOFileBuilder>().CreateFromGameObject(CreateBlankCube(), platform);
        }

        public static GameObject CreateBlankCube()
        {
            var mesh = new Mesh();
            mesh.vertices = new Vector3[]
            {
                new Vector3(-0.5f, -0.5f, -0.5f), new Vector3(0.5f, -0.5f, -0.5f),
                new Vector3(0.5f, 0.5f, -0.5f), new Vector3(-0.5f, 0.5f, -0.5f),
                new Vector3(-0.5f, -0.5f, 0.5f), new Vector3(0.5f, -0.5f, 0.5f),
                new Vector3(0.5f, 0.5f, 0.5f), new Vector3(-0.5f, 0.5f, 0.5f),
            };
            mesh.SetTriangles(new int[]
            {
                0, 2, 1, 0, 3, 2, 4, 5, 6, 4, 6, 7, 0, 1, 5, 0, 5, 4,
                3, 6, 2, 3, 7, 6, 0, 4, 7, 0, 7, 3, 1, 2, 6, 1, 6, 5,
            }, 0);
            mesh.RecalculateNormals();

            var cube = new GameObject("Cube");
            cube.AddComponent<MeshFilter>().sharedMesh = mesh;
            cube.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard"));
            return cube;
        }
    }
}
