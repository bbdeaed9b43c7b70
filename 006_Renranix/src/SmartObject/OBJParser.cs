/*
 * Turns an OBJ model and its MTL material text, both taken from a virtual FileSystem, into
 * Object3DData records that hold Mesh3DData geometry and material names. ParseOBJ drives the work:
 * ExtractBaseFilesData picks the OBJ and locates its MTL through GetMTLFile, GetMaterials builds a
 * name-keyed OBJMaterial dictionary, and GetMesh reads the OBJ in two passes. Its first pass sizes
 * arrays and finds group boundaries, and its second fills vertices, UVs, normals and triangle
 * corners. GetMesh then splits vertices whose corners use different UVs, compacts each group's
 * vertices and reverses triangle winding. It builds either one mesh per group or one mesh with a
 * submesh per group. The public fields are settings read during parsing, and each GetMesh call
 * clamps maxPoints and writes the clamped value back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

using Renranix.VirtualFileSystem;
using System.Globalization;

namespace Renranix.SmartObject 
{

	public class OBJParser
	{
		/// <summary>
		/// GetMesh clamps this to 0..65534 and stores the clamped value back in the field. The
		/// limit is checked against each mesh's compacted vertex count, and exceeding it makes
		/// GetMesh return null.
		/// </summary>
		public int maxPoints = 30000;//maximum number of points allowed, extra points will cause errors
		public bool suppressWarnings = false;//for debugging
		/// <summary>
		/// When false, GetMesh returns one Object3DData per group; when true, it returns exactly
		/// one, whose layout then depends on useSubmeshesWhenCombining.
		/// </summary>
		public bool  combineMultipleGroups = true;//add all polygons in file to a single mesh
		/// <summary>
		/// Read only when combineMultipleGroups is true. With more than one group, each group
		/// becomes a submesh of the single mesh; when false, all faces are merged into one triangle
		/// list.
		/// </summary>
		public bool  useSubmeshesWhenCombining = true;//multiple materials are preserved on combined mesh
		/// <summary>
		/// When set, GetMesh passes each finished mesh's vertices, normals, UVs and triangle
		/// indices to CalculateTangents and stores the result on the mesh.
		/// </summary>
		public bool  computeTangents = false;  // required for specular bump-mapping
		/// <summary>
		/// Affects both passes of GetMesh: when false, vn lines are neither counted nor parsed,
		/// face normal indices are ignored, and Mesh3DData.Normals is left unset.
		/// </summary>
		public bool  useSuppliedNormals = false; // experimental use of normals from OBJ file
		
		public bool overrideAmbient = false;
		public bool overrideDiffuse = false;
		public bool overrideSpecular = false;
		public bool autoCenterOnOrigin = false;//shift the result to be centered on the world origin
		
		/// <summary>
		/// Unless the scale is one and both rotation and position are zero, GetMesh bakes this
		/// scale, the Euler rotation and the position into every vertex through a temporary
		/// GameObject's matrix.
		/// </summary>
		public Vector3 scaleFactor = new Vector3(1.0f, 1.0f, 1.0f);//scale the result by this
		public Vector3 objRotation  = new Vector3(0.0f, 0.0f, 0.0f);//result rotation
		public Vector3 objPosition  = new Vector3(0.0f, 0.0f, 0.0f);//result position

		//-------Main Entry Point-----------
		/*
		 * Finds the OBJ file in the fs, loads the Materials file and parses the mesh
		 * */
		public Object3DData[] ParseOBJ(FileSystem fs)
		{
		    string strOBJ, strMTL;

		    // Without an OBJ there is nothing to parse; without an MTL the meshes come without
		    // materials.
		    if(!ExtractBaseFilesData(fs, out strOBJ, out strMTL) && strOBJ == null)
		        return null;

		    // The OBJ and MTL text is parsed with the settings of this instance.
		    var materials = GetMaterials(strMTL ?? "");
		    // These logs list each parsed material's name and diffuse texture map and have no
		    // effect on the result.
		    Debug.Log("mats: " + materials.Values.Count);
		    foreach(var m in materials.Values)
		    {
		        Debug.Log("m: " + m.Name + "   " + m.map_Kd);
		    }
		    Debug.Log("------------");
		    // May return null when the OBJ text has no vertices or faces, cannot be parsed, or
		    // exceeds maxPoints; then so does this.
		    var objDatas = GetMesh(strOBJ, materials);
		    if(objDatas == null)
		        return null;
		    foreach(var objData in objDatas)
		    {
		        Debug.Log(objData.Name + "    mesh=" + objData.Mesh.Vertices.Length + "   " +objData.Mesh.TrianglesLst.Count);            
		    }
		    Debug.Log("========================================");
		    
		    return objDatas;
		}

		/*
		 * Find OBJ, MTL files in the virtual file system and loads their strings into
		 * the strings passed
		 * */
		public bool ExtractBaseFilesData(FileSystem fs, out string strOBJ, out string strMTL)
		{
		    // Returns true only when both texts were read. A false result with strOBJ null means
		    // no OBJ was found; a false result with strOBJ set means the OBJ exists but no MTL
		    // does, which ParseOBJ still accepts.
		    var listOBJFile = fs.GetFileDatasForExtension("obj");
		    // Both outs are assigned first because every return path must leave them set.
		    strOBJ = null;
		    strMTL = null;
		    
		    if (listOBJFile.Count == 0)
		    {
		        LogError("There is no OBJ file in the archive ! (fs.rootFolder=)" + fs.rootFolder);
		        return false;
		    }

		    if (listOBJFile.Count > 1)
		    {
		        LogWarning("There is more than one OBJ file in the archive ! Using first:" + listOBJFile[0].name 
		            + " (" + listOBJFile.Count + " files, fs.rootFolder=+" + fs.rootFolder + ")");
		    }
		    
		    var fileData = listOBJFile[0];
		    strOBJ = Encoding.UTF8.GetString(fileData.data);
		    
		    var mtlFile = GetMTLFile(strOBJ, fs);
		    if (mtlFile == null)
		        return false;

		    strMTL =  Encoding.UTF8.GetString(mtlFile.data);

		    return true;
		}

		/*
		 * Finds and returns MTL file from the virtual filesystem 
		 * 
		 * Looks for a reference from OBJ file and looks for that. If there
		 * is no reference it'll just grab the first MTL it can find. If it
		 * finds no MTL file then errors.
		 * */
		private FileData GetMTLFile(string strObj, FileSystem fs)
		{
		    // Stays null when the OBJ text contains no mtllib token, and the name comparison below
		    // is then made against null.
		    string fileName = null;
		    //look in the fs for a MTL associated with an OBJ in the project
		    const string tokenmtllib = "mtllib";
		    // Only the first "mtllib" in the text is used. It is cut at the next '\n', or at the
		    // end of the text when it is on the last line.
		    int indexMTLLIB = strObj.IndexOf(tokenmtllib);
		    if (indexMTLLIB != -1)
		    {
		        int lineEnd = strObj.IndexOf('\n', indexMTLLIB);
		        if (lineEnd == -1)
		            lineEnd = strObj.Length;
		        // Example: for "mtllib scene.mtl\r\n" the slice is "mtllib scene.mtl\r", and
		        // GetFileName turns it into "scene.mtl".
		        string strLineMTL = strObj.Substring(indexMTLLIB, lineEnd - indexMTLLIB);
		        fileName = GetFileName(strLineMTL, tokenmtllib);
		    }
		    
		    var mtlFiles = fs.GetFileDatasForExtension("mtl");
		    
		    if (mtlFiles.Count == 0)
		    {
		        LogError("There is no OBJ file in archive ! (files root=" + fs.rootFolder + ")");
		        return null; 
		    }

		    // Names are compared exactly and case-sensitively with the text after mtllib. When
		    // nothing matches, the loop falls through to the first MTL in the list.
		    foreach (var fileData in mtlFiles)
		    {
		        if (fileData.name == fileName)
		            return fileData;
		    }

		    LogWarning("Can not find MTL file used in OBJ in archive, using first MTL from archive !  (expected mtl file:" + fileName
		        + ", using file:" + mtlFiles[0].name + ")");

		    return mtlFiles[0];
		}


		/*
		 * Load and split up mesh data from the passed objStr, Mesh3DData 
		 * is an abstraction of the Unity mesh class and is used as a 
		 * data transfer object. 
		 * */
		public Object3DData[] GetMesh(string objStr, Dictionary<string, OBJMaterial> materials)
		{
		    // Lines are split only on '\n'. Pass one reads just the first two characters of each
		    // line, so a trailing '\r' does not change its counts.
		    string [] strOBJ = objStr.Split(new char[]{'\n'});
		    int len = strOBJ.Length;
		    // Pass one counts v, vt and vn lines to size the arrays that pass two fills, and
		    // counts f lines to find where each group's faces start.
		    int estVertexCount = 0;//these can be estimated to get array sized for better speed
		    int estUVCount = 0;
		    int estNormalCount = 0;
		    // afterGroupMarker is set by an o, g or us line and consumed by the next face.
		    // inFaceRun stays true while faces follow each other with no marker between them.
		    bool afterGroupMarker = false;
		    bool inFaceRun = false;
		    int faceStart = 0;
		    int groupCount = 0;
		
		    int faceCount=0;//see http://en.wikipedia.org/wiki/Wavefront_.obj_file for details
	 
	    
		    //*******estimate array sizes based on some (possibly fragile) assumptions about the file format
		    System.Collections.Generic.List<int> faceLimiter = new System.Collections.Generic.List<int>();
		    
		    maxPoints = Mathf.Clamp(maxPoints, 0, 65534);
		    
	        // Example: "o A", f, f, "usemtl m", f gives faceCount 3, groupCount 2 and faceLimiter
	        // [0, 2], the face index at which each group starts.
	        for(int i=0;i<len;i++)
		    {   
		        // Only the first two characters decide a line's kind, so lines with leading spaces
		        // are not counted. Any line starting with "us" counts as a group marker here,
		        // while pass two acts only on "usemtl".
		        if(strOBJ[i].Length < 2) continue;
		
	            char c1 = System.Char.ToLower(strOBJ[i][0]);
	            char c2 = System.Char.ToLower(strOBJ[i][1]);
	
	            if(c1 == 'f' && c2 == ' ')
	            {
	            
	                // faceStart is updated only at the first face of a run.
	                if(!inFaceRun) {
	                    faceStart = faceCount;
	                }
	                
	                faceCount++;
	                
	                // A new group opens only at the first face after a marker, so several markers
	                // in a row, such as "o" followed by "usemtl", still open a single group.
	                if(afterGroupMarker && !inFaceRun) 
	                {
	                    groupCount++;
	                    faceLimiter.Add(faceStart);
	                    afterGroupMarker = false;
	                }
	                inFaceRun = true;
	            } 
	            else if((c1 == 'o' && c2 == ' ') || (c1 == 'g' && c2 == ' ') || (c1 == 'u' && c2 == 's'))
	            {
	                afterGroupMarker = true;
	                inFaceRun = false;
	            }
	            else if(c1 == 'v' && c2 == ' ') estVertexCount++;
	            else if(c1 == 'v' && c2 == 't') estUVCount++;
	            else if(useSuppliedNormals && c1 == 'v' && c2 == 'n') estNormalCount++;
		    }
	        // When no marker is followed by a face, all faces form one group. faceStart is then 0,
	        // because no marker ever ended the first run of faces.
	        if(groupCount == 0)
	        {
	            faceLimiter.Add(faceStart);
	            groupCount = 1;
	        }
	        if(estVertexCount == 0)
	        {
	            Debug.LogError("No vertices found in file");
	            return null;
	        }
	        if(faceCount == 0)
	        {
	            Debug.LogError("No face data found in file");
	            return null;
	        }
	
	        //prepare face limiter for use as terminator
	        faceLimiter.Add(-1);
	
	        //***********fill arrays
	        int vertexCount = 0;
	        int UVCount = 0;
	        int normalCount = 0;
	
	        // These arrays are sized by pass one's counts, and pass two writes one entry per v, vt
	        // or vn line it parses. An index past the end throws and is caught below.
	        Vector3 [] v_verts = new Vector3[estVertexCount];
	        Vector2 [] v_uvs   = new Vector2[estUVCount];
	        Vector3 [] v_normals  = new Vector3[estNormalCount];
	
	        List<string> faceData = new List<string>();
	
	        // theseGroups holds each group's object name and these_mtls its first material name,
	        // both indexed by group. An entry stays null when its group sets none.
	        string [] theseGroups = new string[groupCount];
	        string [] these_mtls =  new string[groupCount];
	        bool quadsFound = false;
	        bool unhandledfacesFound = false;
	        int groupHandle = 0;
	
	        string [] triDataSplat = new string[0];
	        // faceGroups[g] is the position in faceData where group g begins. faceData holds three
	        // corner strings per triangle, so every boundary is a multiple of three.
	        int [] faceGroups = new int[groupCount+1];
	
	        int faceNdx = 0;
			int multiMtlCount = 0;
			int multiplexMtlCount = 0;
			// Pass two counts faces again in faceCount so it can compare them with faceLimiter.
			// groupCount is set again after the loop.
			groupCount = faceCount = 0;
	
	        try
	        {
	            while (faceNdx < len)
	            {
	                string line = strOBJ[faceNdx++];
		            if (line.Length < 3 || line[0] == '#')
		                continue;
		    
		            OBJExtractor.CleanLine(ref line);
		
		            if(line.Length < 3) continue;
		
		            //continue previous line
		            while(line[line.Length-1] == '\\' && faceNdx < len)
		            {
		                // A trailing backslash joins the next line, with a space in its place.
		                // TrimEnd with an empty array strips trailing whitespace, and the loop
		                // stops at the last line even if that line still ends with a backslash.
		                line = line.Substring(0,line.Length-1) + " " + strOBJ[faceNdx++].TrimEnd(new char[]{});
		                OBJExtractor.CleanLine(ref line);
		            }
		    
		            char c1 = System.Char.ToLower(line[0]);
		            char c2 = System.Char.ToLower(line[1]);

		    
		            // multiMtlCount++ == 0 accepts only the first usemtl of each group; later ones
		            // are ignored until the counters reset at the group boundary. The shared
		            // multiplexMtlCount lets whichever comes first, a usemtl or an o/g line, name
		            // the group.
		            if(c1 == 'u' && c2 == 's' && line.StartsWith("usemtl") && multiMtlCount++ == 0)
		            {
		                var sp = line.Split(' ');
		                if(sp.Length > 1)
		                {
		                    these_mtls[groupHandle] = sp[1];
		                    if(multiplexMtlCount++ == 0)
		                    {
		                        theseGroups[groupHandle] = sp[1];
		                    }
		                }
		            }
		            else if(((c1 == 'o' && c2 == ' ') || (c1 == 'g' && c2 == ' ')) && multiplexMtlCount++ == 0)
		            {
		                // The name is the rest of the line after "o " or "g ", as left by
		                // CleanLine.
		                theseGroups[groupHandle] = line.Substring(2,line.Length-2);
		            }
		            else if(c1 == 'v' && c2 == ' ')
		            {
		                var splat = line.Split(' ');
		                if(splat.Length != 4) throw new Exception("Incorrect number of points while trying to read vertices:\n" + line + "\n");
		                // Negating X mirrors the model across the YZ plane.
		                v_verts[vertexCount++] =   new Vector3(-float.Parse(splat[1],CultureInfo.InvariantCulture),
		                    float.Parse(splat[2],CultureInfo.InvariantCulture),
		                    float.Parse(splat[3],CultureInfo.InvariantCulture));
		            }
		            else if(c1 == 'v' && c2 == 't')
		            {
		                var splat = line.Split(' ');
		                // A vt line may carry an optional third coordinate; it counts toward the
		                // token check but is discarded.
		                if(splat.Length > 4 || splat.Length < 3) throw new Exception("Incorrect number of points while trying to read UV data:\n" + line + "\n");
		                v_uvs[UVCount++] =   new Vector2(float.Parse(splat[1],CultureInfo.InvariantCulture),
		                    float.Parse(splat[2],CultureInfo.InvariantCulture));
		            }
		            else if(useSuppliedNormals && c1 == 'v' && c2 == 'n')
		            {
		                var splat = line.Split(' ');
		                if(splat.Length != 4) throw new Exception("Incorrect number of points while trying to read normals:\n" + line + "\n");
		                // Normals get the same X flip so they match the mirrored positions.
		                v_normals[normalCount++] =   new Vector3(-float.Parse(splat[1],CultureInfo.InvariantCulture),
		                    float.Parse(splat[2],CultureInfo.InvariantCulture),
		                    float.Parse(splat[3],CultureInfo.InvariantCulture));
		            }
		            else if(c1 == 'f' && c2 == ' ')
		            {
		                var splat =  line.Split(' ');
		                if(splat.Length >= 4 && splat.Length <= 5)
		                {
		                    // Only the first corner is tested for a leading '-', so a face is
		                    // converted as all-relative or not at all.
		                    if(splat[1].Substring(0,1) == "-")
		                    {
		                        for(var i = 1; i < splat.Length; i++)
		                        {
		                            var splat2 = splat[i].Split('/');
		                            // Relative indices count back from what has been read so far
		                            // and stay one-based: with 10 vertices read, -1 becomes 10 - 1
		                            // + 1 = 10 and -3 becomes 8.
		                            splat2[0] = (vertexCount - (-int.Parse(splat2[0])) + 1).ToString();
		                            if(splat2.Length > 1)
		                            {
		                                // An empty UV field, as in "5//2", stays empty, so the
		                                // later index pass leaves that corner's UV index at 0.
		                                if(splat2[1] != "")
		                                splat2[1] = (UVCount - (-int.Parse(splat2[1])) + 1).ToString();
		                                if(splat2.Length == 3) splat2[2] = (normalCount - (-int.Parse(splat2[2])) + 1).ToString();
		                            }
		                            splat[i] = string.Join("/",splat2);
		                        }
		                    }
		
		                    // A quad a b c d becomes the triangles a b c and a c d, which share
		                    // the a-c diagonal.
		                    for(var i = 1; i < 4; i++) faceData.Add(splat[i]);
		                    if(splat.Length == 5)
		                    {
		                        quadsFound = true;
		                        faceData.Add(splat[1]);
		                        faceData.Add(splat[3]);
		                        faceData.Add(splat[4]);
		                    }
		                }
		                else
		                {
		                    unhandledfacesFound = true;//you should never hit this...there are exactly 3 or 4 points in a face
		                }
		                // Faces are counted whether or not they were kept, as in pass one, so the
		                // boundaries stay aligned. With faceLimiter [0, 2, -1], the second face
		                // closes group 0 before the usemtl line that belongs to group 1, and the
		                // -1 never matches, so the last group stays open.
		                if(++faceCount == faceLimiter[groupHandle+1])
		                {
		                    faceGroups[++groupHandle] = faceData.Count;
		                    multiMtlCount = 0;
		                    multiplexMtlCount = 0;
		                }
		            }
		        }
		    }
		    catch(Exception e)
		    {
		        // Any parse error, such as a non-numeric coordinate or an index past an array's
		        // size, is logged and ends the parse with null.
		        Debug.LogError(e.Message);
		        return null;
		    }
		
		    //find face array boundaries for multiple group option
		    if(combineMultipleGroups && !useSubmeshesWhenCombining)
		    {
		        // All faces form one range, from 0 to faceData.Count, so the later code sees a
		        // single group.
		        groupCount = 1;
		        faceGroups[1] = faceData.Count;
		    }
		    else
		    {
		        // Closes the last group's range, and groupCount returns to pass one's group count.
		        faceGroups[groupHandle+1] = faceData.Count;
		        groupCount = faceGroups.Length-1;
		    }
		    /////////////////////////
		
		    int [] face_verts = new int[faceData.Count];
		    int [] face_uvs   = new int[faceData.Count];
		    int [] face_normals  = new int[faceData.Count];
		
		    // trivalence is the part count of a v/vt/vn corner, and a normal index is taken only
		    // from such three-part corners.
		    int trivalence = 3;
		    for(var i = 0; i < faceData.Count; i++)
		    {
		        string word = faceData[i];
	    
	        triDataSplat = word.Split(new char[]{'/'});
	        // Indices become zero-based. A corner without a UV part, or with an empty one, keeps
	        // face_uvs at 0.
	        face_verts[i] = int.Parse(triDataSplat[0]) - 1;

	        if(triDataSplat.Length > 1) 
	        {
	            if(triDataSplat[1] != "") face_uvs[i] = int.Parse(triDataSplat[1]) - 1;
	            if(triDataSplat.Length == trivalence && useSuppliedNormals)
	                face_normals[i] = int.Parse(triDataSplat[2]) - 1;
	        }		        
		    }
		    // vertList starts as a copy of the parsed positions and grows when SplitOnUVs
		    // duplicates vertices. vertexCount is passed by ref so that new vertices get the
		    // indices after the parsed ones.
		    var vertList = new List<Vector3>(v_verts);
		    //build UVs
		    if(estUVCount > 0)
		    {
		        SplitOnUVs(faceData, face_verts, face_uvs, vertList, v_uvs,v_verts, ref vertexCount);
		    }
		    ////////////////////
		
		    if(quadsFound && !suppressWarnings)
		    {
		        LogWarning("At least one object uses quads...automatic triangle conversion is being used, which may not produce best results");
		    }
		    if(unhandledfacesFound && !suppressWarnings)
		    {
		        LogWarning("Polygons which are not quads or triangles have been skipped");
		    }
		    if(estUVCount == 0 && !suppressWarnings)
		    {
		        LogWarning("At least one object does not seem to be UV mapped...any textures used will appear as a solid color");
		    }
		    if(estNormalCount == 0 && !suppressWarnings)
		    {
		        LogWarning("No normal data found for at least one object...automatically computing normals instead");
		    }
		    if(estVertexCount == 0 && faceData.Count == 0)
		    {
		        LogError("No objects seem to be present...possibly the .obj file is damaged or could not be read");
		        return null;
		    }
		    if(estVertexCount == 0)
		    {
		        LogError("The .obj file does not contain any vertices");
		        return null;
		    }
		    // Reached when every face line had the wrong corner count, since such faces add no
		    // corners.
		    if(faceData.Count == 0)
		    {
		        LogError("The .obj file does not contain any polygons");
		        return null;
		    }
		    ////////////////////
		
		    //***********instantiate objects
		    int meshCount = combineMultipleGroups ? 1 : groupCount;
		
		    // There is one entry when combining; otherwise each group gets its own Object3DData,
		    // named by that group's o or g line or its first usemtl.
		    var loadedDatas = new Object3DData[meshCount];
		
		    for(int j =0; j < loadedDatas.Length; j ++)
		    {
		        var loadedData = new Object3DData();
		        loadedData.Name = theseGroups[j];
		        loadedDatas[j] = loadedData;
		    }

		    Vector3 [] finVertices = null;
		    Vector2 [] finUVs = null;
		    Vector3 [] finNormals = null;
		    int [] finIndicies = null;
		
		    // Submeshes need combining, useSubmeshesWhenCombining and more than one group. In that
		    // case one Mesh3DData is built at g == 0, and every group adds its own submesh to it.
		    bool useSubmeshes = (combineMultipleGroups && useSubmeshesWhenCombining && groupCount > 1);
		
		    OBJMaterial [] global_mtls = null;
		    if(useSubmeshes)
		    {
		        global_mtls = new OBJMaterial[groupCount];
		    }
		
		    // mtlhandle and mtlFound carry across groups, so a group without its own usemtl reuses
		    // the last matching material of an earlier group.
		    int mtlhandle = 0;
		    bool mtlFound = false;
		    Object3DData loadedDataToModify = null;
		    Mesh3DData meshDataToModify = null;
		
		    //init custom mesh data
		    
		    for(int g = 0; g < groupCount; g++)
		    {
		        // The vertex set is built per group, or once over all faces when submeshes are
		        // used; the remaining iterations then only add their submesh.
		        if(!useSubmeshes || (useSubmeshes && g == 0))
		        {
		            loadedDataToModify = loadedDatas[g];
		            meshDataToModify = new Mesh3DData();
		            
		            // indexLookup maps a source vertex index to its compact index in this mesh,
		            // assigned in order of first use. For example, corners 7, 3, 7, 9 give 7→0,
		            // 3→1, 9→2, so vertices no corner uses are dropped.
		            var indexLookup = new Dictionary<int,int>();
		            var newVerts = new List<Vector3>();
		            int newVIndex = 0;
		            int vAdress = 0;
		            
		            int startFaceGroupSubMesh = faceGroups[g];
		            int endFaceGroupSubMesh = faceGroups[g+1];

		            // With submeshes the range spans every group, so offsets in finIndicies equal
		            // offsets in faceData, and faceGroups can slice it later.
		            if(useSubmeshes)
		            {
		                startFaceGroupSubMesh = faceGroups[0];
		                endFaceGroupSubMesh = faceGroups[groupCount];
		            }
		            
		            for(int r = startFaceGroupSubMesh; r < endFaceGroupSubMesh; r++)
		            {
		                if(!indexLookup.TryGetValue(face_verts[r], out vAdress))
		                {
		                    indexLookup[face_verts[r]] = newVIndex++;
		                    newVerts.Add(vertList[face_verts[r]]);
		                }
		            }
		            
		            if(newVerts.Count > maxPoints)
		            {
		                Debug.LogError("The number of vertices in this object exceeds the maximum allowable limit of " + maxPoints);
		                return null;
		            }
		            
		            finVertices = new Vector3[newVerts.Count];
		            finUVs      = new Vector2[newVerts.Count];
		            finNormals  = new Vector3[newVerts.Count];
		            finIndicies = new int[endFaceGroupSubMesh-startFaceGroupSubMesh];

		            // The temporary GameObject only supplies localToWorldMatrix. Creating it uses
		            // the Unity API, so this path must run on Unity's main thread.
		            if(!(scaleFactor == Vector3.one && objRotation == Vector3.zero && objPosition == Vector3.zero))
		            {
		                //scale, rotate, translate vertices before adding
		                GameObject empty   = new GameObject();
		                Transform  otrans  = empty.transform;
		                otrans.eulerAngles = objRotation;

		                otrans.position    = objPosition;        
		                otrans.localScale  = scaleFactor;
		                
		                var otm = otrans.localToWorldMatrix;
		                
		                for(int dd = 0; dd < newVerts.Count; dd++)
		                {
		                    finVertices[dd] = otm.MultiplyPoint3x4(newVerts[dd]);
		                }
		                otrans.position = Vector3.zero;//show the parent's mesh at the center of the world
		                otrans.rotation = Quaternion.identity;
		                otrans.localScale = Vector3.one;
		                // GameObject.Destroy removes the object at the end of the current frame,
		                // not at once.
		                GameObject.Destroy(empty);//it only served to build the matrix
		            }
		            else
		            {
		                //just copy verts
		                for(int dd = 0; dd < newVerts.Count; dd++)
		                {
		                    finVertices[dd] = newVerts[dd];
		                }
		            }
		            
		            //if we have UVs and/or normal data, assign them
		            if(UVCount > 0 && normalCount > 0 && useSuppliedNormals)
		            {
		                // Each compact vertex takes the UV of the last corner that uses it. After
		                // SplitOnUVs, corners that share a vertex index also share the same UV
		                // value.
		                for(int r = startFaceGroupSubMesh; r < endFaceGroupSubMesh; r++)
		                {
		                    finUVs[indexLookup[face_verts[r]]] = v_uvs[face_uvs[r]];
		                    // Normals are normalized only on this path, where UVs are also
		                    // present; the path below copies them as read.
		                    finNormals[indexLookup[face_verts[r]]] = v_normals[face_normals[r]].normalized;
		                }
		            }
		            else
		            {
		                if(UVCount > 0)
		                {
		                    for(int r = startFaceGroupSubMesh; r < endFaceGroupSubMesh; r++)
		                    {
		                        finUVs[indexLookup[face_verts[r]]] = v_uvs[face_uvs[r]];
		                    }
		                }
		                if(normalCount > 0 && useSuppliedNormals)
		                {
		                    for(int r = startFaceGroupSubMesh; r < endFaceGroupSubMesh; r++)
		                    {
		                        finNormals[indexLookup[face_verts[r]]] = v_normals[face_normals[r]];
		                    }
		                }
		            }
		
		            //create main vertices array from submesh
		            int ii = 0;
		            
		            // Each triangle's second and third corners are swapped, which reverses its
		            // winding: corners 4, 5, 6 give the indices of 4, 6, 5.
		            for(int r = startFaceGroupSubMesh; r < endFaceGroupSubMesh; r+=3)
		            {
		                //handle opengl-style winding...these should be counter-clockwise (front-facing)
		                //we can just swap the order instead of doing 1,2,3 -> 3,2,1
		                finIndicies[ii] = indexLookup[face_verts[r]];                
		                finIndicies[ii+1] = indexLookup[face_verts[r+2]];
		                finIndicies[ii+2] = indexLookup[face_verts[r+1]];

		                ii += 3;
		            }
		            
		            meshDataToModify.Vertices = finVertices;
		            meshDataToModify.UVs = finUVs;
		            
		            // Normals are set only when supplied normals were requested; otherwise the
		            // mesh is given none here.
		            if(useSuppliedNormals)
		            {
		                meshDataToModify.Normals = finNormals;
		            }
		        }//end of submesh process

		        if(useSubmeshes)
		        {
		            // Example: faceGroups [0, 6, 9] gives submesh 0 the indices at 0..5 and
		            // submesh 1 those at 6..8.
		            int clippedLenInd = faceGroups[g+1] - faceGroups[g];
		            var temparr = new int[clippedLenInd];
		            
		            System.Array.Copy(finIndicies,faceGroups[g],temparr,0,clippedLenInd);
		           
		            meshDataToModify.SetTriangles(temparr, g);

		            // A group whose usemtl names no known material leaves its slot null. A group
		            // with no usemtl reuses the last material found.
		            if(these_mtls[g] != null)
		            {
		                if(materials.ContainsKey(these_mtls[g]))
		                {
		                    global_mtls[g] = materials[these_mtls[g]];
		                    mtlFound = true;
		                    mtlhandle = g;
		                }
		            }
		            else if(mtlFound)
		            {
		                //continue using mtlhandle
		                global_mtls[g] = materials[these_mtls[mtlhandle]];
		            }
		        }
		        else
		        {
		            meshDataToModify.SetTriangles(finIndicies);
		        }
		        // Tangents and material names are attached once per mesh: after each group without
		        // submeshes, or after the last group with them.
		        if(!useSubmeshes || (useSubmeshes && g == groupCount-1))
		        {
		            //calculate tangents if requested
		            if(computeTangents)
		            {
		                // CalculateTangents reads this mesh's final vertices, normals and UVs,
		                // together with finIndicies, which holds every group's triangles when
		                // submeshes are used.
		                var tangents = new Vector4[finVertices.Length];
		                CalculateTangents(finVertices,finNormals,finUVs,finIndicies,tangents);
		                meshDataToModify.Tangents = tangents;
		            }
		            
		            loadedDataToModify.Mesh = meshDataToModify;
		            if(!useSubmeshes)
		            {
		                //assign a material if one is detected
		                if(these_mtls[g] != null)
		                {
		                    if(materials.ContainsKey(these_mtls[g]))
		                    {                
		                        mtlFound = true;
		                        mtlhandle = g;
		                    }
		                }
		                if(mtlFound)
		                {
		                    // The mesh gets one material name: its own if known, otherwise the
		                    // last known one from an earlier group; if neither exists, Materials
		                    // stays unset.
		                    loadedDataToModify.Materials = new string[]{ these_mtls[mtlhandle] };
		                }
		            }
		            else
		            {
		                // Gives one name per submesh in group order, with null where no material
		                // applied.
		                loadedDataToModify.Materials = global_mtls.Select(m => m == null ? null : m.Name).ToArray();
		            }
		        }
		    }
		    return loadedDatas;
		}
		
		
		/*
		 * Calculate tangents and output to Tangents param
		 * */
		private void CalculateTangents (Vector3[] vertices, Vector3[] normals, Vector2[] uv, int[] triangles, Vector4[] tangents)
		{
		    // tan1 and tan2 sum, per vertex, the U and V directions of every triangle using it, so
		    // a shared vertex gets the total over all its triangles.
		    Vector3[] tan1 = new Vector3[vertices.Length];
		    Vector3[] tan2 = new Vector3[vertices.Length];
		    
		    int tris = triangles.Length;
		    // The final loop runs over tangents.Length entries, so normals, tan1 and tan2 need at
		    // least that many.
		    int verts = tangents.Length;
		    
		    for(int a = 0; a < tris; a+=3)
		    {
		        int i1 = triangles[a + 0];
		        int i2 = triangles[a + 1];
		        int i3 = triangles[a + 2];
		        
		        Vector3 v1 = vertices[i1];
		        Vector3 v2 = vertices[i2];
		        Vector3 v3 = vertices[i3];
		        
		        Vector2 w1 = uv[i1];
		        Vector2 w2 = uv[i2];
		        Vector2 w3 = uv[i3];
		        
		        float x1 = v2.x - v1.x;
		        float x2 = v3.x - v1.x;
		        float y1 = v2.y - v1.y;
		        float y2 = v3.y - v1.y;
		        float z1 = v2.z - v1.z;
		        float z2 = v3.z - v1.z;
		        
		        float s1 = w2.x - w1.x;
		        float s2 = w3.x - w1.x;
		        float t1 = w2.y - w1.y;
		        float t2 = w3.y - w1.y;
		        
		        // If the triangle's UVs are degenerate (zero UV area, e.g. no UVs at all), it adds
		        // nothing to the tangents of its vertices.
		        float div = s1 * t2 - s2 * t1;
		        float r = div == 0.0f ? 0.0f : 1.0f / div;
		        
		        // sdir and tdir solve edge = s·T + t·B for the edges v2−v1 and v3−v1 with UV
		        // deltas (s1, t1) and (s2, t2). This gives the directions in which U and V
		        // increase across the triangle.
		        Vector3 sdir = new Vector3((t2 * x1 - t1 * x2) * r, 
		            (t2 * y1 - t1 * y2) * r,
		            (t2 * z1 - t1 * z2) * r);
		        
		        Vector3 tdir = new Vector3((s1 * x2 - s2 * x1) * r, 
		            (s1 * y2 - s2 * y1) * r,
		            (s1 * z2 - s2 * z1) * r);
		        
		        tan1[i1] += sdir;
		        tan1[i2] += sdir;
		        tan1[i3] += sdir;
		        
		        tan2[i1] += tdir;
		        tan2[i2] += tdir;
		        tan2[i3] += tdir;
		    }
		    for (int a = 0; a < verts; ++a)
		    {
		        Vector3 n = normals[a];
		        Vector3 t = tan1[a];
		        
		        // Removes the normal's component so the tangent is perpendicular to n. w becomes
		        // -1 when n × t points against the summed V direction, which marks a mirrored UV
		        // layout.
		        tangents[a] = (t - n * Vector3.Dot(n, t)).normalized;
		        tangents[a].w = (Vector3.Dot(Vector3.Cross(n, t), tan2[a]) < 0.0f) ? -1.0f : 1.0f;
		    }

		    tan1 = null;
		    tan2 = null;
		}

		
		/*
		 * Creates new vertices for different UV indices
		 * */
		private void SplitOnUVs(List<string>triData, int [] triVerts, int[] triUVs, List<Vector3> objVertList, Vector2 [] objUVs, Vector3 [] objVertices, ref int verticesCount)
		{
		    //do we need to split the verts based on UVs?
		    var indexLookup = new Dictionary<int, Vector2>();
		    // indexLookup records the first UV value seen for each vertex. A later corner with the
		    // same vertex but a different UV value is moved to a copy of that vertex, appended to
		    // objVertList at index verticesCount.
		    var splitLookup = new Dictionary<Int2, int>();
		    Int2 int2 = new Int2();
		    Vector2 knownUV = Vector2.zero;
		    int vert = 0;
		    for(int q = 0; q < triData.Count; q++)
		    {
		        // UVs are compared by value, so two vt indices with equal coordinates do not cause
		        // a split.
		        if (!indexLookup.TryGetValue(triVerts[q], out knownUV))
		        {
		            indexLookup[triVerts[q]] = objUVs[triUVs[q]];
		        }
		        else if(indexLookup[triVerts[q]] != objUVs[triUVs[q]])
		        {
		            int2 = new Int2(triVerts[q], triUVs[q]);
		            if(splitLookup.TryGetValue(int2, out vert))
		            {
		                triVerts[q] = vert;
		            }
		            else
		            {
		                // Example: with 4 parsed vertices, vertex 2 first seen with UV (0,0) and
		                // later with (1,0) gets a copy at index 4, and that later corner's index
		                // becomes 4.
		                objVertList.Add(objVertices[triVerts[q]]);
		                triVerts[q] = verticesCount++;
		                indexLookup[triVerts[q]] = objUVs[triUVs[q]];
		                splitLookup[int2] = triVerts[q];
		            }
		        }
		    }
		    indexLookup = null;
		    splitLookup = null;
		}
		
		private void ParseMTL()
		{
		    
		}
		
		
		
		/*
		 * Parses MTL string and converts it into a dictionary of OBJMaterials
		 * indexed by their names.
		 * */
		public Dictionary<string, OBJMaterial> GetMaterials(string stringMTL)
		{
		    // Each newmtl line starts a material that receives the property lines after it.
		    // Property keywords are matched case-insensitively on the first space-separated token,
		    // while "newmtl" itself must be lowercase.
		    string [] strMTL = new string[0];
		    strMTL = stringMTL.Split(new char[]{'\n'});
		    OBJMaterial cmat = null;
		    var materials = new List<OBJMaterial>();
		    for(int i = 0; i < strMTL.Length; i++)
		    {
		        string line = strMTL[i].TrimEnd('\r');//CRLF files
		        if(line.Length < 3 || line[0] == '#') continue;
		
		        if(line.StartsWith("newmtl"))
		        {
		            cmat = new OBJMaterial();
		            materials.Add(cmat);
		            string [] name = line.Split(new char[]{' '});
		            if(name.Length > 1)
		            {
		                cmat.Name = name[1];
		            }
		            continue;
		        }
		        
		        string c = line.ToLower().Split(new char[]{' '})[0];
		        
		        if(c == "ka")//Ambient light
		        {
		            cmat.Ka = ParseColor(line);
		        }
		        else if(c == "kd")//Diffuse
		        {
		            cmat.Kd = ParseColor(line);
		        }
		        else if(c == "ks")//Specular
		        {
		            cmat.Ks = ParseColor(line);
		        }
		        else if(c == "ke")//Emissive
		        {
		            cmat.Ke = ParseColor(line);
		        }
		        else if(c == "d")//Dissolve
		        {
		            // d and Tr are kept as complements: "d 0.25" stores d 0.25 and Tr 0.75, and a
		            // later tr line overwrites both.
		            cmat.d = ParseDT(line,out cmat.halo);
		            cmat.Tr = 1-cmat.d;
		        }
		        else if(c == "tr")//Transparency
		        {
		            cmat.Tr = ParseDT(line, out cmat.halo);
		            cmat.d = 1-cmat.Tr;
		        }
		        else if(c == "illum")//Illumination
		        {
		            // The int cast truncates toward zero, so "illum 2.7" gives 2.
		            cmat.illum = (int)ParseSingleValueLine(line);
		        }
		        else if(c == "ns")//Specular exponent
		        {
		            cmat.Ns = ParseSingleValueLine(line);
		        }
		        else if(c == "ni")//Optical density
		        {
		            cmat.Ni = ParseSingleValueLine(line);
		        }
		        else if(c == "tf")//Color of transmission
		        {
		            cmat.Tf = ParseColor(line);
		        }
		        else if (c == "map_ka")
		        {
		            cmat.map_Ka = ParseMapLine(line);
		        }
		        else if (c == "map_kd")
		        {
		            // Texture lines keep everything after the keyword, so options and spaces in
		            // the path stay part of the stored name.
		            cmat.map_Kd = ParseMapLine(line);
		        }
		        else if (c == "map_ks")
		        {
		            cmat.map_Ks = ParseMapLine(line);
		        }
		        else if (c == "map_ns")
		        {
		            cmat.map_Ns = ParseMapLine(line);
		        }
		        else if (c == "map_bump")
		        {
		            cmat.map_bump = ParseMapLine(line);
		        }
		        else if (c == "map_d")
		        {
		            cmat.map_d = ParseMapLine(line);
		        }
		    }
		    
		    // Materials are keyed by name, and when two share a name the later one replaces the
		    // earlier.
		    var dict = new Dictionary<string, OBJMaterial>();
		    foreach(var material in materials)
		    {
		        dict[material.Name] = material;
		    }
		    
		    return dict;
		    
		}
		
		/*----------MTL File Parsing-------*/
		/*
		 * Parses a line with a color into a true color
		 * */
		private Color ParseColor(string line)
		{
		    // Spectral (.rfl) and CIE XYZ forms return white. Both checks are substring tests over
		    // the whole line.
		    if(line.Contains(".rfl"))
		    {
		        LogWarning(".rfl files not supported");
		        return Color.white;
		    }
		    else if(line.Contains("xyz"))
		    {
		        LogWarning("CIEXYZ color not supported");
		        return Color.white;
		    }
		    
		    try
		    {
                // One value sets a gray, so "Kd 0.5" gives (0.5, 0.5, 0.5), and two values also
                // use only the first. With three or more values, the first three are r, g and b;
                // alpha stays 1 from Color.white.
                string[] splat = line.Split(new char[]{' '});
                Color c = Color.white;
                if(splat.Length > 1)
                {
			        c.r =   float.Parse(splat[1],CultureInfo.InvariantCulture);
			    }
			    if(splat.Length > 3)
			    {
			        c.g = float.Parse(splat[2],CultureInfo.InvariantCulture);
			        c.b = float.Parse(splat[3],CultureInfo.InvariantCulture);
			    }
			    else
			    {
			        c.g = c.b = c.r;
			    }
		        return c;
		    }
		    catch(Exception e)
		    {
		        // A malformed number logs a warning and yields white instead of throwing.
		        Debug.LogWarning("Incorrect number format when parsing MTL file: " + e.Message);
		        return Color.white;
		    }
		}

		/*
		 * Returns the name of a texture from a line containing 'map_'
		 * */
		private string ParseMapLine(string line)
		{
		    // Example: "map_Kd tex/stone wall.png" returns "tex/stone wall.png", while a line
		    // holding only the keyword returns an empty string.
		    string str = "";
		    string [] splat = line.Split(new char[]{' '});
		    if(splat.Length > 1)
		    str = line.Substring(splat[0].Length+1,(line.Length - splat[0].Length-1));
		    else
		    Debug.Log("Obj material import error: texture modifiers are not supported.");
		    return str;
		}
		
		/*
		 * Returns a single value from a line
		 * */
		private float ParseSingleValueLine(string line)
		{
		    // Returns 0 when the value is missing or not a number, since TryParse sets f to 0 on
		    // failure; "Ns 96.0" gives 96.
		    float f = 0;
		    string [] splat = line.Split(new char[]{' '});
		    if(splat.Length > 1)
		    {
		        float.TryParse(splat[1], NumberStyles.Float, CultureInfo.InvariantCulture, out f);
		    }
		    return f;
		} 
		
		
		/*
		 * Parses 'd', and 'tr' values from MTL
		 * */
		private float ParseDT(string line, out bool halo)
		{
		    // "d -halo 0.5" returns 0.5 with halo true, and "d 0.5" returns 0.5 with halo false. A
		    // missing or unreadable number gives 0.
		    string [] splat =  line.Split(new char[]{' '});
		    float d = 0;
		    halo = false;
		    
		    if(splat.Length > 1)
		    {
		        if(splat[1] == "-halo")
		        {
		            if(splat.Length > 2)
		            {
		                float.TryParse(splat[2], NumberStyles.Float, CultureInfo.InvariantCulture, out d);
		                halo = true;
		            }
		        }
		        else
		        {
		            float.TryParse(splat[1], NumberStyles.Float, CultureInfo.InvariantCulture, out d);
		            halo = false;
		        }
		    }
		    
		    return d;
		}
		
		
		/*
		 * Returns the end of a 'mtllib' or 'map_' line
		 * */
		public static string  GetFileName(string line, string token)
		{
		    // Returns the text after the token and one separator, with carriage returns removed,
		    // so "mtllib a.mtl\r" gives "a.mtl". The line must be longer than the token plus two
		    // characters, so "mtllib a" gives an empty string.
		    string str = "";
		    if(line.Length > token.Length+2)//pad with for '_' and '.'
		    {
		        int startIndex = token.Length+1;
		        str = line.Substring(startIndex,(line.Length - startIndex)).Replace("\r", "");//remove carriage return in case of crlf files
		    }
		    return str;
		}
		
		/*
		 * Error Handling
		 * */
		private void LogError(string message)
		{
		    Debug.LogError(message);
		}
		private void LogWarning(string message)
		{
		    Debug.LogWarning(message);
		}
		
		/*
		 * Int Pair
		 * Used for compound UV/vert ID pairs
		 * */
		internal class Int2
		{
		    public int a = 0;
		    public int b = 0;
		    public Int2()
		    {
		        a = 0;
		        b = 0;
		    }
		    /// <summary>
		    /// SplitOnUVs passes the vertex index as a and the UV index as b.
		    /// </summary>
		    public Int2(int a, int b)
		    {
		        this.a = a;
		        this.b = b;
		    }
		}
		// END OF Int2 class//
	}
}
