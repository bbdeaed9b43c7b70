using System.Collections.Generic;
using UnityEngine;

namespace Renranix.SmartObject
{
	/// <summary>
	/// Turns the lines of an MTL file into Unity materials and the text of an OBJ file into
	/// GameObjects, using OBJParser for the parsing.
	/// </summary>
	public class OBJInstantiator
	{
		/// <summary>
		/// One Standard material per MTL material, keyed by its name: Kd gives the colour, and
		/// map_Kd the main texture when textures holds that name.
		/// </summary>
		public Dictionary<string, Material> CreateMaterials(string[] mtlLines, Dictionary<string, Texture2D> textures)
		{
			var objMaterials = new OBJParser().GetMaterials(string.Join("\n", mtlLines));
			var materials = new Dictionary<string, Material>();

			foreach (var objMaterial in objMaterials.Values)
			{
				var material = new Material(Shader.Find("Standard"));
				material.name = objMaterial.Name;
				material.color = objMaterial.Kd;

				Texture2D texture;
				if (objMaterial.map_Kd != "" && textures != null && textures.TryGetValue(objMaterial.map_Kd, out texture))
				{
					material.mainTexture = texture;
				}

				materials[objMaterial.Name] = material;
			}

			return materials;
		}

		/// <summary>
		/// One GameObject with a MeshFilter and a MeshRenderer per mesh that OBJParser builds.
		/// With parentAndScale the meshes are put under one parent object, which is then the only
		/// element returned, so the model can be placed and scaled as a whole. Submeshes whose
		/// material is not in materials get standardMaterial.
		/// </summary>
		public GameObject[] CreateObjects(string objText, bool parentAndScale, Dictionary<string, Material> materials, Material standardMaterial)
		{
			var objMaterials = new Dictionary<string, OBJMaterial>();
			foreach (var name in materials.Keys)
			{
				objMaterials[name] = new OBJMaterial { Name = name };
			}

			var objDatas = new OBJParser().GetMesh(objText, objMaterials);
			if (objDatas == null)
			{
				return new GameObject[0];
			}

			var gameObjects = new List<GameObject>();
			foreach (var objData in objDatas)
			{
				var go = new GameObject(objData.Name);

				var mesh = new Mesh();
				mesh.subMeshCount = objData.Mesh.SubMeshCount;
				mesh.vertices = objData.Mesh.Vertices;
				mesh.uv = objData.Mesh.UVs;
				for (int i = 0; i < objData.Mesh.SubMeshCount; i++)
				{
					mesh.SetTriangles(objData.Mesh.GetTriangles(i), i);
				}
				if (objData.Mesh.Normals != null)
				{
					mesh.normals = objData.Mesh.Normals;
				}
				else
				{
					mesh.RecalculateNormals();
				}
				go.AddComponent<MeshFilter>().sharedMesh = mesh;

				var usedMats = new Material[objData.Mesh.SubMeshCount];
				for (int i = 0; i < usedMats.Length; i++)
				{
					usedMats[i] = standardMaterial;
					if (objData.Materials != null && i < objData.Materials.Length && objData.Materials[i] != null
						&& materials.ContainsKey(objData.Materials[i]))
					{
						usedMats[i] = materials[objData.Materials[i]];
					}
				}
				go.AddComponent<MeshRenderer>().sharedMaterials = usedMats;

				gameObjects.Add(go);
			}

			if (parentAndScale)
			{
				var parent = new GameObject(gameObjects.Count > 0 ? gameObjects[0].name : "OBJ");
				foreach (var go in gameObjects)
				{
					go.transform.SetParent(parent.transform, false);
				}
				return new GameObject[] { parent };
			}

			return gameObjects.ToArray();
		}
	}
}
