/*
 * Exercises the OBJ readers on a two-group model written to a temporary folder. OBJParser must
 * turn it into Object3DData, with vertices, UVs, submeshes and material names, under both newline
 * styles and under custom settings. OBJExtractor must turn it into GameObjects with materials and
 * a texture. Both readers are also run on folders that lack the MTL, the OBJ or every face.
 * WriteModelFolder and the Obj and Mtl constants are also used by SmartObjectPackerTests.
 */
using System.IO;
using System.Linq;
using Renranix.SmartObject;
using Renranix.VirtualFileSystem;
using UnityEngine;
using Xunit;

namespace Tests.Selvirio
{
    [Collection("Player")]
    public class ObjTests
    {
        // A quad (vertices 1-4) and a cube (5-12) in two groups, each corner with its own UV.
        internal const string Obj =
            "mtllib scene.mtl\n" +
            "v 0 0 0\nv 1 0 0\nv 1 1 0\nv 0 1 0\n" +
            "v 0 0 2\nv 1 0 2\nv 1 1 2\nv 0 1 2\nv 0 0 3\nv 1 0 3\nv 1 1 3\nv 0 1 3\n" +
            "vt 0 0\nvt 1 0\nvt 1 1\nvt 0 1\n" +
            "vt 0 0\nvt 0.5 0\nvt 0.5 0.5\nvt 0 0.5\nvt 0 1\nvt 0.5 1\nvt 1 1\nvt 1 0.5\n" +
            "g quad\nusemtl red\nf 1/1 2/2 3/3 4/4\n" +
            "g cube\nusemtl textured\n" +
            "f 5/5 6/6 7/7 8/8\nf 9/9 10/10 11/11 12/12\nf 5/5 9/9 10/10 6/6\n" +
            "f 8/8 7/7 11/11 12/12\nf 5/5 8/8 12/12 9/9\nf 6/6 10/10 11/11 7/7\n";

        /// <summary>
        /// The two materials named by the OBJ's usemtl lines; only textured refers to an image,
        /// tex.png.
        /// </summary>
        internal const string Mtl =
            "# two materials\n" +
            "newmtl red\nKd 1 0 0\n" +
            "newmtl textured\nKd 1 1 1\nmap_Kd tex.png\n";

        /// <summary>
        /// Writes scene.obj and scene.mtl into a folder named scene under a new random temp
        /// directory, plus a 2x3 PNG for map_Kd when asked, and returns the scene folder.
        /// </summary>
        internal static string WriteModelFolder(bool withTexture)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "scene");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "scene.obj"), Obj);
            File.WriteAllText(Path.Combine(folder, "scene.mtl"), Mtl);
            if (withTexture)
            {
                File.WriteAllBytes(Path.Combine(folder, "tex.png"), new Texture2D(2, 3).EncodeToPNG());
            }
            return folder;
        }

        [Theory]
        [InlineData("\n")]
        [InlineData("\r\n")]
        public void ParseOBJGivesTheMeshAsWritten(string newline)
        {
            string folder = WriteModelFolder(false);
            // Overwriting the files written by WriteModelFolder gives the same model with the
            // chosen line ending.
            File.WriteAllText(Path.Combine(folder, "scene.obj"), Obj.Replace("\n", newline));
            File.WriteAllText(Path.Combine(folder, "scene.mtl"), Mtl.Replace("\n", newline));
            Object3DData[] datas = new OBJParser().ParseOBJ(new FileSystem(folder));

            // With default settings both groups come out as one object named after the first
            // group, with both materials as two submeshes.
            Mesh3DData mesh = Assert.Single(datas).Mesh;
            Assert.Equal("quad", datas[0].Name);
            Assert.Equal(new[] { "red", "textured" }, datas[0].Materials);
            // X is mirrored into Unity's axes; vertices keep their first use order, which is the file's.
            Assert.Equal(12, mesh.Vertices.Length);
            // Index 2 is the file's third vertex (1,1,0) with X negated; index 10 is its eleventh,
            // (1,1,3); UV 6 is the seventh vt, (0.5,0.5).
            Assert.Equal(new Vector3(-1, 1, 0), mesh.Vertices[2]);
            Assert.Equal(new Vector3(-1, 1, 3), mesh.Vertices[10]);
            Assert.Equal(new Vector2(0.5f, 0.5f), mesh.UVs[6]);
            Assert.Equal(2, mesh.SubMeshCount);
            // Quads become two triangles with the winding swapped for the mirrored axes.
            Assert.Equal(new[] { 0, 2, 1, 0, 3, 2 }, mesh.GetTriangles(0));
            Assert.Equal(36, mesh.GetTriangles(1).Length);
            // The cube's first face 5 6 7 8 becomes zero-based 4,5,6,7 and then triangles 4,6,5
            // and 4,7,6; six quads give 36 indices.
            Assert.Equal(new[] { 4, 6, 5, 4, 7, 6 }, mesh.GetTriangles(1).Take(6));
        }

        [Fact]
        public void ParseOBJUsesTheParsersSettings()
        {
            // Reset first so that no object left by an earlier test answers the GameObject.Find
            // below.
            PlayerHost.Reset();
            // combineMultipleGroups false gives one object per group, and scale 2 with the X
            // mirror turns (1,1,0) into (-2,2,0).
            var parser = new OBJParser { combineMultipleGroups = false, scaleFactor = new Vector3(2, 2, 2) };

            Object3DData[] datas = parser.ParseOBJ(new FileSystem(WriteModelFolder(false)));

            Assert.Equal(new[] { "quad", "cube" }, datas.Select(d => d.Name));
            Assert.Equal(new Vector3(-2, 2, 0), datas[0].Mesh.Vertices[2]);
            // The object that served to place the vertices is gone after the frame.
            PlayerHost.Step(1f / 30);
            Assert.Null(GameObject.Find("New Game Object"));
        }

        // Each model is read both ways: parsed to data, and extracted to game objects.
        [Theory]
        [InlineData(Obj, false, 1)]         // an OBJ without its MTL: the meshes without materials
        [InlineData(null, true, 0)]         // no OBJ: nothing
        [InlineData("v 0 0 0\n", true, 0)]  // an OBJ without faces: nothing
        public void AModelWithMissingPartsGivesWhatThereIs(string obj, bool withMtl, int meshes)
        {
            PlayerHost.Reset();
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            if (obj != null) File.WriteAllText(Path.Combine(folder, "scene.obj"), obj);
            if (withMtl) File.WriteAllText(Path.Combine(folder, "scene.mtl"), Mtl);

            // Both readers get their own FileSystem over the same folder. A null result from
            // either counts as zero meshes, and the extractor's count is the number of children
            // under its root.
            Object3DData[] datas = new OBJParser().ParseOBJ(new FileSystem(folder));
            GameObject model = new OBJExtractor().ExtractFromFileSystem(new FileSystem(folder));

            Assert.Equal(meshes, datas == null ? 0 : datas.Length);
            Assert.Equal(meshes, model == null ? 0 : model.transform.childCount);
        }

        [Fact]
        public void ExtractFromFileSystemGivesMeshesAndMaterials()
        {
            PlayerHost.Reset();

            GameObject model = new OBJExtractor().ExtractFromFileSystem(new FileSystem(WriteModelFolder(true)));

            // The extractor puts each mesh on a child of the returned root; with default settings
            // there is one child, carrying both submeshes.
            Transform part = model.transform.GetChild(0);
            Mesh mesh = part.GetComponent<MeshFilter>().sharedMesh;
            Assert.Equal(12, mesh.vertices.Length);
            Assert.Equal(2, mesh.subMeshCount);
            Material[] materials = part.GetComponent<MeshRenderer>().sharedMaterials;
            Assert.Equal(new[] { "red", "textured" }, materials.Select(m => m.name));
            // Kd 1 0 0 gives Color.red, and the textured material's main texture is the 2x3 PNG,
            // recognised by its height of 3.
            Assert.Equal(Color.red, materials[0].color);
            Assert.Equal(3, materials[1].mainTexture.height);
        }
    }
}
