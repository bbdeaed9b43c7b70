using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;

namespace Renranix.Statistics
{
    internal static class RenranixStatisticsUtils
    {
        /// <summary>
        /// Splits the id into its four bytes from low to high, for r, g, b and a. For example,
        /// 0x00030201 gives (1, 2, 3, 0).
        /// </summary>
        public static Color32 GetIDColor(int id) 
        {
            var redChannel		= (byte)(id);
            var greenChannel	= (byte)(id >> 8);
            var blueChannel		= (byte)(id >> 16);
            var alphaChannel	= (byte)(id >> 24);

            return new Color32(redChannel, greenChannel, blueChannel, alphaChannel);
        }

        public static bool IsColors32Match(Color32 c1, Color32 c2)
        {
            return c1.r == c2.r && c1.g == c2.g && c1.b == c2.b && c1.a == c2.a;
        }

        public static Camera CreateAreaCalcCamera(RenderTexture rTex, Transform parent)
        {
            var cameraObject = new GameObject("RenranixAreaCalcCamera");
            var camera = cameraObject.AddComponent<Camera>();
            // Renders with a solid black clear and is disabled, so it only draws when something
            // calls Render explicitly.
            camera.renderingPath = RenderingPath.VertexLit;
            camera.clearFlags = CameraClearFlags.SolidColor;
            camera.backgroundColor = Color.black;
            camera.targetTexture = rTex;
            camera.enabled = false;
            cameraObject.transform.SetParent(parent);
            cameraObject.hideFlags = HideFlags.HideInHierarchy;

            return camera;
        }

        public static RenderTexture CreateRenderTexture(int width, int height)
        {
            // Has a 24-bit depth buffer so that boxes are occluded by nearer geometry. ARGB32 lets
            // pixels compare with Color32 ids.
            return new RenderTexture(width, height, 24, RenderTextureFormat.ARGB32)
            {
                hideFlags = HideFlags.HideInHierarchy
            };
        }

        /// <summary>
        /// Creates a cube with values from Bounds struct
        /// </summary>
        /// <param name="parent">Bounding box object for adSpot</param>
        /// <param name="bounds">bounding box to create cube by</param>
        /// <param name="invertNormals">should be true for bounds of adSpot - cause it's must be behind wall to calculate area of branded asset visibility not only for immediate objects between adSpot and user camera.</param>
        /// <returns>Primitive cube gameObject with proper scale position and rotation</returns>
        public static GameObject CreateBoundsCube(Transform parent, ExtendedBounds bounds, bool invertNormals)
        {
            var boundingBox = GameObject.CreatePrimitive(PrimitiveType.Cube);

            boundingBox.SetActive(false);

            // The collider is removed so that the box never takes part in physics or raycasts.
            Object.DestroyImmediate(boundingBox.GetComponent<Collider>());
            var renderer = boundingBox.GetComponent<Renderer>();

            var mesh = boundingBox.GetComponent<MeshFilter>().mesh;
            if (invertNormals)
            {
                // Reversing the index order flips the triangle winding, so back faces render
                // instead of front faces.
                mesh.triangles = mesh.triangles.Reverse().ToArray(); // invert normals
            }

            // no shadows for bounding box please :-)
            renderer.shadowCastingMode = ShadowCastingMode.Off;
            renderer.receiveShadows = false;
            renderer.motionVectorGenerationMode = MotionVectorGenerationMode.ForceNoMotion; // nor motion vectors for normal screen render async!!!
            renderer.lightProbeUsage = LightProbeUsage.Off;
            renderer.reflectionProbeUsage = ReflectionProbeUsage.Off;

            // Optimization for static objects
            boundingBox.isStatic = true;

            // apply parent
            boundingBox.transform.SetParent(parent, false);

            // setup bounding box for asset
            bounds.ApplyToTransform(boundingBox.transform);

            return boundingBox;
        }
    }
}
