/*
 * Round-trips a small 3D object container through the program's MessagePack serializer, checking
 * both the typed result and the raw MessagePack shape. The raw check decodes the same bytes with
 * the MessagePack library into plain dictionaries and arrays, which pins field names, key order
 * and value types. A second test reads a TransformData written in a looser form.
 */
using System.Collections.Generic;
using Renranix.SmartObject;
using UnityEngine;
using Xunit;

namespace Tests.SmartObject
{
    public class MessagePackSerializerTests
    {
        [Fact]
        public void ContainerRoundTripsAsMessagePackMaps()
        {
            var mesh = new Mesh3DData
            {
                Vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0) },
                UVs = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1) },
                Normals = new[] { Vector3.back, Vector3.back, Vector3.back },
                Tangents = new[] { new Vector4(1, 0, 0, -1), new Vector4(1, 0, 0, -1), new Vector4(1, 0, 0, -1) }
            };
            // Triangles go to submesh 1 only, so submesh 0 stays empty and comes back as null.
            mesh.SetTriangles(new[] { 0, 1, 2 }, 1);
            var material = new MaterialData { Name = "Body", ShaderName = "Standard" };
            material.ShaderFloats["_Mode"] = 1;
            material.ShaderInts["_ZWrite"] = 1;
            material.ShaderColors["_Color"] = new Color(1, 0.5f, 0.25f, 1);
            material.ShaderVector4s["_MainTex_ST"] = new Vector4(2, 2, 0, 0);
            material.ShaderTexturesHashes["_MainTex"] = "hash";
            var container = new Object3DDataContainer
            {
                ObjectData = new Object3DData
                {
                    Name = "Root",
                    Transform = new TransformData { position = new Vector3(1, 2, 3), rotation = new Quaternion(0, 0.6f, 0, 0.8f), scale = new Vector3(2, 2, 2) },
                    Mesh = mesh,
                    Materials = new[] { "7" },
                    Children = new[] { new Object3DData { Name = "Child", Transform = new TransformData(), Materials = new string[0], Children = new Object3DData[0] } }
                },
                Materials = new Dictionary<string, MaterialData> { { "7", material } },
                Textures = new Dictionary<string, TextureData> { { "hash", new TextureData { Name = "Albedo", Width = 2, Height = 1, Format = 4, RawBytes = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, ByteHash = "hash" } } }
            };
            var serializer = new global::Renranix.Utils.MessagePackSerializer();

            byte[] bytes = serializer.Serialize(container);
            var back = serializer.DeSerialize<Object3DDataContainer>(bytes);

            // Serializing the result again must give identical bytes, so nothing is lost or
            // reordered in a round trip.
            Assert.Equal(bytes, serializer.Serialize(back));
            Assert.Equal("Child", back.ObjectData.Children[0].Name);
            // The child was given no mesh, and that absence survives the round trip as null.
            Assert.Null(back.ObjectData.Children[0].Mesh);
            Assert.Null(back.ObjectData.Mesh.TrianglesLst[0]);
            Assert.Equal(new[] { 0, 1, 2 }, back.ObjectData.Mesh.TrianglesLst[1]);
            Assert.Equal(new Vector4(1, 0, 0, -1), back.ObjectData.Mesh.Tangents[2]);
            Assert.Equal(new Quaternion(0, 0.6f, 0, 0.8f), back.ObjectData.Transform.rotation);
            Assert.Equal(new Color(1, 0.5f, 0.25f, 1), back.Materials["7"].ShaderColors["_Color"]);
            Assert.Equal(1, back.Materials["7"].ShaderInts["_ZWrite"]);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, back.Textures["hash"].RawBytes);

            var root = (Dictionary<object, object>)MessagePack.MessagePackSerializer.Deserialize<object>(bytes);
            // Root keys arrive in name order and include Metadata, even though the test never sets
            // it.
            Assert.Equal(new object[] { "Materials", "Metadata", "ObjectData", "Textures" }, root.Keys);
            var objectData = (Dictionary<object, object>)root["ObjectData"];
            Assert.Equal("Child", ((Dictionary<object, object>)((object[])objectData["Children"])[0])["Name"]);
            var position = (Dictionary<object, object>)((Dictionary<object, object>)objectData["Transform"])["position"];
            // Vectors are written as maps of named components, and their floats decode as float,
            // not double.
            Assert.Equal(3f, position["z"]);
            // RawBytes is written as binary and decodes straight to a byte array.
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, ((Dictionary<object, object>)((Dictionary<object, object>)root["Textures"])["hash"])["RawBytes"]);
        }

        [Fact]
        public void ReadsArrayFormAndSkipsUnknownMapKeys()
        {
            // The generated serializer for TransformData is taken from the same context that the
            // container's activator uses.
            var context = MsgPack.Serialization.GeneratedSerializers.Object3DDataContainer_Activator.Context;
            var serializer = MsgPack.Serialization.MessagePackSerializer.Get<TransformData>(context);
            // Writes a TransformData as a three-element array. Position is an array; rotation is a
            // map with keys out of order and an unknown key holding a nested array; scale is an
            // array with a fourth element.
            byte[] bytes = MessagePack.MessagePackSerializer.Serialize<object>(new object[]
            {
                new object[] { 1f, 2f, 3f },
                new Dictionary<object, object> { { "w", 0.8f }, { "x", 0f }, { "extra", new object[] { 1, "a" } }, { "y", 0.6f }, { "z", 0f } },
                new object[] { 2f, 2f, 2f, 9f }
            });

            var transform = serializer.Unpack(new System.IO.MemoryStream(bytes));

            Assert.Equal(new Vector3(1, 2, 3), transform.position);
            Assert.Equal(new Quaternion(0, 0.6f, 0, 0.8f), transform.rotation);
            // The fourth scale element, 9, is ignored, and scale comes back as x, y and z only.
            Assert.Equal(new Vector3(2, 2, 2), transform.scale);
        }
    }
}
