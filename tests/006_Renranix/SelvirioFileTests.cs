/*
 * Tests the selvirio file builder from the ServiceLocator. A root with a child cube is written for
 * Android and its byte layout is read back field by field. The bytes are then loaded on the player
 * loop, and hierarchy, positions, mesh and material colour are compared. A second test patches the
 * version field and drains the loader off the player to see it refuse the file. CancellationToken
 * and Platform are aliased so that those names resolve to the Utils types.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using Renranix.Selvirio;
using UnityEngine;
using Xunit;
using CancellationToken = Utils.CancellationToken;
using Platform = Utils.Platform;

namespace Tests.Selvirio
{
    [Collection("Player")]
    public class SelvirioFileTests
    {
        private class Runner : MonoBehaviour
        {
        }

        private static ITBSOFileBuilder Builder
        {
            get { return ServiceLocator.Instance.GetService<ITBSOFileBuilder>(); }
        }

        [Fact]
        public void GameObjectToSelvirioBytesAndBackOnThePlayerLoop()
        {
            PlayerHost.Reset();
            var root = new GameObject("Sample");
            root.transform.position = new Vector3(1, 2, 3);
            var cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
            cube.transform.SetParent(root.transform, false);
            cube.transform.localPosition = new Vector3(0, 1, 0);
            cube.GetComponent<MeshRenderer>().sharedMaterial.color = Color.red;

            byte[] bytes = Builder.CreateFromGameObject(root, Platform.Android);

            // Layout as read back: an Int32 version of 1, a length-prefixed string that is empty
            // here, an Int32 length followed by that many gzip bytes, and the Int32 platform; the
            // stream must end right there.
            using (var reader = new BinaryReader(new MemoryStream(bytes)))
            {
                Assert.Equal(1, reader.ReadInt32());
                Assert.Equal("", reader.ReadString());
                byte[] data = reader.ReadBytes(reader.ReadInt32());
                Assert.Equal(new byte[] { 0x1f, 0x8b }, new[] { data[0], data[1] });
                Assert.Equal((int)Platform.Android, reader.ReadInt32());
                Assert.Equal(bytes.Length, reader.BaseStream.Position);
            }

            GameObject result = null;
            var runner = new GameObject("Runner").AddComponent<Runner>();
            runner.StartCoroutine(Builder.CreateFromSELVIRIOFile(go => result = go, CancellationToken.None, bytes));
            Assert.True(Frames.RunUntil(() => result != null));
            Assert.Equal("Sample", result.name);
            Assert.Equal(new Vector3(1, 2, 3), result.transform.position);
            Transform child = result.transform.Find("Cube");
            // The child's local (0,1,0) under the root at (1,2,3) gives world (1,3,3).
            Assert.Equal(new Vector3(1, 3, 3), child.position);
            Mesh mesh = child.GetComponent<MeshFilter>().sharedMesh;
            Assert.Equal(cube.GetComponent<MeshFilter>().sharedMesh.vertices, mesh.vertices);
            Assert.Equal(cube.GetComponent<MeshFilter>().sharedMesh.GetTriangles(0), mesh.GetTriangles(0));
            Assert.Equal(Color.red, child.GetComponent<MeshRenderer>().sharedMaterials[0].color);
        }

        [Fact]
        public void FileOfANewerVersionIsRefused()
        {
            // The version is the first Int32 and is stored little-endian, so setting byte 0 to 2
            // makes it 2.
            byte[] bytes = Builder.CreateFromGameObject(GameObject.CreatePrimitive(PrimitiveType.Cube), Platform.Standalone);
            bytes[0] = 2;

            // Drain runs the loader synchronously; the version message is expected on the inner
            // exception of whatever escapes.
            var e = Assert.ThrowsAny<Exception>(() => Drain(Builder.CreateFromSELVIRIOFile(go => { }, CancellationToken.None, bytes)));
            Assert.Contains("Unexpected selvirio file version: 2", e.InnerException.Message);
        }

        /// <summary>
        /// Runs a coroutine to its end off the player, entering nested ones as Unity does.
        /// </summary>
        private static void Drain(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                if (routine.Current is IEnumerator nested)
                {
                    Drain(nested);
                }
                else
                {
                    // Any other yielded value, such as null or a wait object, counts as one frame
                    // and is taken as a 1 ms sleep.
                    Thread.Sleep(1);
                }
            }
        }
    }
}
