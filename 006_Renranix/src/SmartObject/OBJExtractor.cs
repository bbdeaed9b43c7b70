using System.Collections.Generic;
using System.Text;
using Renranix.VirtualFileSystem;
using UnityEngine;
using Utils.Logging;

namespace Renranix.SmartObject
{
	public class OBJExtractor
	{
		public OBJInstantiator objInstantiator;

		private static UnityEngine.ILogger logger = Renranix.Logging.LoggerFactory.Get(typeof(OBJExtractor));
		private bool _suppressWarnings;

		public bool SuppressWarnings
		{
			get { return _suppressWarnings; }
			set { _suppressWarnings = value; }
		}

		public OBJExtractor()
		{
			objInstantiator = new OBJInstantiator();
		}

		public OBJExtractor(OBJInstantiator instantiator)
		{
			objInstantiator = instantiator;
		}


		#region OBJ

		public GameObject ExtractFromFileSystem(FileSystem fs)
		{
			string strOBJ;
			string strMTL;
			// Without an OBJ there is nothing to build; without an MTL the meshes come without
			// materials.
			if (!ExtractBaseFilesData(fs, out strOBJ, out strMTL) && strOBJ == null)
				return null;

			// extract texture informations
			string[] mtlLines; // result for MTL
			Dictionary<string, Texture2D> textures = GetTextures(strMTL ?? "", out mtlLines, fs);

			// Get the materials from file
			Dictionary<string, Material> materials = objInstantiator.CreateMaterials(mtlLines, textures);

			// create a 3D object from this virtual filesystem
			bool parentAndScale = true;
			// parentAndScale is always true here, and no extra argument is passed in the last
			// slot.
			var gameObjects = objInstantiator.CreateObjects(strOBJ, parentAndScale, materials, null);

			// Only the first created object is returned; the others in the list are dropped. None
			// is created when the OBJ holds no mesh.
			return gameObjects.Length > 0 ? gameObjects[0] : null;
		}

		public bool ExtractBaseFilesData(FileSystem fs, out string strOBJ, out string strMTL)
		{
			// get the OBJ file
			var objDatas = fs.GetFileDatasForExtension("obj");
			strOBJ = null;
			strMTL = null;

			if (objDatas.Count == 0)
			{
				// Returns false with both outputs left null, so callers must check the result
				// before using the strings.
				LogError("There is no OBJ file in the archive ! (fs.rootFolder=)" + fs.rootFolder);
				return false;
			}

			if (objDatas.Count > 1)
			{
				LogWarning("There is more than one OBJ file in the archive ! Using first:" + objDatas[0].name + " (" + objDatas.Count + " files, fs.rootFolder=+" + fs.rootFolder + ")");
			}

			var objDataFile = objDatas[0];
			strOBJ = Encoding.UTF8.GetString(objDataFile.data);

			// get the MTL file
			var mtlFile = GetMTLFile(strOBJ, fs);
			// strOBJ is already set when this returns false, so a caller can still get the
			// geometry without materials.
			if (mtlFile == null) return false;
			strMTL = Encoding.UTF8.GetString(mtlFile.data);
			return true;
		}

		private FileData GetMTLFile(string strObj, FileSystem fs)
		{
			// check mtl file used on OBJ
			string mtlFile = null;
			// Only the first "mtllib" occurrence is read, even if it sits inside a comment or a
			// longer word.
			int mtlUsageIndex = strObj.IndexOf("mtllib");
			if (mtlUsageIndex != -1)
			{
				int mtlUsageEnd = strObj.IndexOf('\n', mtlUsageIndex);
				// A mtllib on the last line ends with the text.
				if (mtlUsageEnd == -1)
					mtlUsageEnd = strObj.Length;
				mtlFile = GetFileName(strObj.Substring(mtlUsageIndex, mtlUsageEnd - mtlUsageIndex), "mtllib");
			}


			// get the MTL files
			var mtlDatas = fs.GetFileDatasForExtension("mtl");

			if (mtlDatas.Count == 0)
			{
				LogError("There is no OBJ file in archive ! (files root=" + fs.rootFolder + ")");
				return null;
			}

			foreach (var mtlDataFile in mtlDatas)
			{
				// Plain string equality: case and path must match the archive entry name exactly.
				if (mtlDataFile.name == mtlFile)
					return mtlDataFile;
			}

			LogWarning("Can not find MTL file used in OBJ in archive, using first MTL from archive !  (expected mtl file:" + mtlFile + ", using file:" + mtlDatas[0].name + ")");

			return mtlDatas[0];
		}

		/// <summary>
		/// Get all texture names which are used by the MTL file and get files from filesystem
		/// </summary>
		/// <param name="mtlFile"></param>
		/// <returns></returns>
		public Dictionary<string, Texture2D> GetTextures(string mtlFile, out string[] lines, FileSystem fs)
		{
			lines = new string[0];
			var allTextures = new Dictionary<string, Texture2D>();
			Texture2D tmpTex = null;
			// Lines are cleaned in place, so the caller gets the normalized lines through the out
			// parameter.
			lines = mtlFile.Split('\n');
			for (var i = 0; i < lines.Length; i++)
			{
				var line = lines[i];
				CleanLine(ref line);
				lines[i] = line;
				// Lines under three characters cannot hold a keyword and value and are skipped, as
				// are comments.
				if (line.Length < 3 || line[0] == '#')
				{
					continue;
				}

				if (line.StartsWith("map_Kd"))
				{
					var textFileName = GetFileName(line, "map_Kd");
					if (textFileName != "")
					{
						FileData fileData = fs.GetFileDatasForFullPath(textFileName);
						if (fileData == null)
						{
							LogWarning("Can not find texture " + textFileName + " in the archive.");
							continue;
						}

						// The 4x4 size is replaced by LoadImage with the image's real size.
						tmpTex = new Texture2D(4, 4);
						tmpTex.LoadImage(fileData.data);

						// The dictionary key is the raw map_Kd name, so a repeated name overwrites
						// the earlier texture.
						allTextures[textFileName] = tmpTex;
					}
					continue;
				}
			}
			return allTextures;
		}

		private void LogError(string message)
		{
			if (_suppressWarnings)
				return;

			logger.LogError(message);
		}

		private void LogWarning(string message)
		{
			if (_suppressWarnings)
				return;

			logger.LogWarning(message);
		}

		public static string GetFileName(string line, string token)
		{
			string name = "";
			// The name starts after the token and one space, so "map_Kd a.png" yields "a.png".
			if (line.Length > token.Length + 2)
			{
				var nameIndex = token.Length + 1;
				name = line.Substring(nameIndex, line.Length - nameIndex).Replace("\r", "");
			}
			return name;
		}

		public static void CleanLine(ref string line)
		{
			line = line.Trim();
			// Loops because a single Replace pass turns four spaces into two.
			while (line.IndexOf("  ") != -1)
			{
				line = line.Replace("  ", " ");
			}
		}

		#endregion OBJ

	}
}
