/*
 * Round-trips a small textured, two-submesh GameObject hierarchy through Object3DDataBuilder's
 * byte form on every platform, then covers the loader's failure paths: a null callback, bytes
 * holding one MessagePack scalar, an empty material slot, and cancellation during a build. The
 * bytes go out through Object3DDataBytesFromGameObject and come back through a coroutine started
 * on a CoroutineRunner object. The test then advances frames with Frames.RunUntil or
 * PlayerHost.Step until the callback or error handler fires. PlayerHost.Reset in both the
 * constructor and Dispose makes each test start and end on a reset player. The "Player" collection
 * keeps these tests from running in parallel with other tests that use the same host.
 */
using System;
using System.Collections;
using Renranix.SmartObject;
using Renranix.TextureCompressor;
using UnityEngine;
using Utils;
using Xunit;

namespace Tests.SmartObject
{
    [Collection("Player")]
    public class Object3DDataBuilderTests : IDisposable
    {
        /// <summary>
        /// Empty MonoBehaviour that only gives StartCoroutine and CoroutineEx.Run a component to
        /// run on.
        /// </summary>
        public class CoroutineRunner : MonoBehaviour
        {
        }

        public Object3DDataBuilderTests()
        {
            PlayerHost.Reset();
        }

        public void Dispose()
        {
            PlayerHost.Reset();
        }

        [Theory]
        [InlineData(Platform.Standalone)]
        [InlineData(Platform.Uploader)]
        [InlineData(Platform.Android)]
        [InlineData(Platform.Ios)]
        public void GameObjectComesBackFromItsBytes(Platform platform)
        {
            // A 4x2 RGBA32 texture without mipmaps; the red channel climbs 0, 30, ..., 210 over
            // the eight pixels, so no two pixels are equal.
            var texture = new Texture2D(4, 2, TextureFormat.RGBA32, false) { name = "Albedo" };
            var pixels = new Color32[8];
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = new Color32((byte)(i * 30), 80, 160, 255);
            }
            texture.SetPixels32(pixels);
            // Apply commits the SetPixels32 changes, so the builder and the compressor below see
            // these pixels.
            texture.Apply();
            var material = new Material(Shader.Find("Standard")) { name = "Body" };
            // Only the _Mode float is set here and no keyword is enabled, so the _ALPHATEST_ON
            // check below expects the round trip to turn this value into that keyword.
            material.SetFloat("_Mode", 1);
            material.SetColor("_Color", new Color(1, 0.5f, 0.25f, 1));
            material.SetVector("_MainTex_ST", new Vector4(2, 2, 0, 0));
            material.SetTexture("_MainTex", texture);
            var mesh = new Mesh();
            // Four vertices shared by two submeshes, triangle 0,1,2 in the first and 2,1,3 in the
            // second; the second one is compared after loading, so the split has to survive.
            mesh.subMeshCount = 2;
            mesh.vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 1, 0) };
            mesh.uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) };
            mesh.SetTriangles(new[] { 0, 1, 2 }, 0);
            mesh.SetTriangles(new[] { 2, 1, 3 }, 1);

            var root = new GameObject("Root");
            root.transform.position = new Vector3(1, 2, 3);
            root.transform.rotation = Quaternion.Euler(0, 90, 0);
            root.transform.localScale = new Vector3(2, 2, 2);
            root.AddComponent<MeshFilter>().sharedMesh = mesh;
            // The same material in both slots; after loading, the test expects one Material
            // instance in both slots (Assert.Same), not two copies.
            root.AddComponent<MeshRenderer>().sharedMaterials = new[] { material, material };
            var child = new GameObject("Child");
            // With worldPositionStays false the local pose set below is kept as written, so the
            // child's world pose is composed from the root's (1,2,3) offset, 90 degree yaw and
            // scale 2.
            child.transform.SetParent(root.transform, false);
            child.transform.localPosition = new Vector3(0, 0, 1);
            child.transform.localRotation = Quaternion.Euler(30, 0, 0);

            var builder = new Object3DDataBuilder();
            byte[] bytes = builder.Object3DDataBytesFromGameObject(root, platform);

            GameObject result = null;
            var runner = new GameObject("Runner").AddComponent<CoroutineRunner>();
            // The load is a coroutine that hands the built root to the callback; result stays null
            // until then, which is what RunUntil polls for.
            runner.StartCoroutine(builder.GameObjectFromObject3DDataBytes(go => result = go, CancellationToken.None, bytes));

            Assert.True(Frames.RunUntil(() => result != null));
            Assert.Equal("Root", result.name);
            var resultChild = result.transform.GetChild(0);
            Assert.Equal("Child", resultChild.name);
            AssertPose(root.transform, result.transform);
            AssertPose(child.transform, resultChild);
            // Only the root was given a mesh, so the loaded child must have no MeshFilter.
            Assert.Null(resultChild.GetComponent<MeshFilter>());

            var resultMesh = result.GetComponent<MeshFilter>().sharedMesh;
            Assert.Equal(mesh.vertices, resultMesh.vertices);
            Assert.Equal(mesh.uv, resultMesh.uv);
            Assert.Equal(new[] { 2, 1, 3 }, resultMesh.GetTriangles(1));

            var materials = result.GetComponent<MeshRenderer>().sharedMaterials;
            Assert.Equal(2, materials.Length);
            Assert.Same(materials[0], materials[1]);
            Assert.Equal("Body", materials[0].name);
            Assert.Equal("Standard", materials[0].shader.name);
            Assert.Equal(new Color(1, 0.5f, 0.25f, 1), materials[0].GetColor("_Color"));
            Assert.Equal(new Vector4(2, 2, 0, 0), materials[0].GetVector("_MainTex_ST"));
            Assert.True(materials[0].IsKeywordEnabled("_ALPHATEST_ON"));

            // The expected output comes from the same platform compressor, so format and raw bytes
            // must match exactly on each platform, and the size stays 4x2.
            var expected = ServiceLocator.Instance.GetService<IPlatformSpecificService<ITextureCompressor>>().Get(platform).GetCompressedTexture(texture);
            var resultTexture = (Texture2D)materials[0].GetTexture("_MainTex");
            Assert.Equal(4, resultTexture.width);
            Assert.Equal(2, resultTexture.height);
            Assert.Equal(expected.Format, resultTexture.format);
            Assert.Equal(expected.RawBytes, resultTexture.GetRawTextureData());
        }

        [Fact]
        public void LoadingWithoutCallbackThrowsOnFirstStep()
        {
            // The ArgumentNullException is expected from the first MoveNext, not from the call
            // that creates the enumerator.
            IEnumerator loading = new Object3DDataBuilder().GameObjectFromObject3DDataBytes(null, CancellationToken.None, new byte[0]);

            Assert.Throws<ArgumentNullException>(() => loading.MoveNext());
        }

        [Fact]
        public void BytesOfOneScalarAreRefusedAsNoMap()
        {
            Exception error = null;
            // Serialize(7) gives MessagePack for a lone integer rather than a map; CoroutineEx
            // routes the loader's failure to SubscribeOnError, and the MsgPack
            // SerializationException is expected as the inner exception.
            CoroutineEx.Create<GameObject>((c, ct) => new Object3DDataBuilder().GameObjectFromObject3DDataBytes(c, ct, MessagePack.MessagePackSerializer.Serialize(7)))
                .SubscribeOnError(e => error = e).Run(new GameObject("Runner").AddComponent<CoroutineRunner>());

            Assert.True(Frames.RunUntil(() => error != null));
            Assert.IsType<MsgPack.SerializationException>(error.InnerException);
        }

        [Fact]
        public void EmptyMaterialSlotIsSkipped()
        {
            var root = new GameObject("Root");
            // A null first slot beside a real material: the container must list exactly one
            // material index, and that index must lead to Body.
            root.AddComponent<MeshRenderer>().sharedMaterials = new[] { null, new Material(Shader.Find("Standard")) { name = "Body" } };

            var container = ServiceLocator.Instance.GetService<IPlatformSpecificService<ITBSOCreator>>().Get(Platform.Standalone).CreateFromGameObject(root);

            Assert.Equal("Body", container.Materials[Assert.Single(container.ObjectData.Materials)].Name);
        }

        [Fact]
        public void CancelledBuildDeliversNothing()
        {
            var root = new GameObject("Root");
            new GameObject("Child").transform.SetParent(root.transform, false);
            var container = ServiceLocator.Instance.GetService<IPlatformSpecificService<ITBSOCreator>>().Get(Platform.Standalone).CreateFromGameObject(root);
            var cts = new CancellationTokenSource();
            GameObject result = null;

            // StartCoroutine runs the first step, so the build is under way when the token is cancelled.
            new GameObject("Runner").AddComponent<CoroutineRunner>().StartCoroutine(new GameObjectCreator().CreateFromObject3DDataContainer(go => result = go, cts.Token, container));
            // Cancelled after the first step; 30 steps of 1/30 s then give the build about one
            // second of frames in which the callback must never fire.
            cts.Cancel();
            for (int i = 0; i < 30; i++)
            {
                PlayerHost.Step(1f / 30);
            }

            Assert.Null(result);
        }

        /// <summary>
        /// Compares world poses within tolerances of 1e-4 units for position and lossy scale and
        /// 0.01 degrees for rotation, because composing the parent's rotation and scale leaves
        /// float rounding.
        /// </summary>
        private static void AssertPose(Transform expected, Transform actual)
        {
            Assert.True(Vector3.Distance(expected.position, actual.position) < 1e-4f, actual.name + " position " + actual.position);
            Assert.True(Quaternion.Angle(expected.rotation, actual.rotation) < 1e-2f, actual.name + " rotation " + actual.rotation);
            Assert.True(Vector3.Distance(expected.lossyScale, actual.lossyScale) < 1e-4f, actual.name + " scale " + actual.lossyScale);
        }
    }
}
