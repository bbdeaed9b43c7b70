/*
 * Packs a smart object's data as BinaryFormatter output compressed with BZip2 behind a length
 * prefix, and unpacks it again. Packer.Compress serializes the object and writes a 4-byte length
 * followed by the compressed bytes, to a file or a byte array. Packer.Decompress inflates the
 * data, checks it against that length and deserializes through SmartObjectBinder, which admits
 * only the smart object types. SmartObjectPacker wraps these calls. It also builds an OBJ smart
 * object whose directory points at a JSON metadata file in its virtual file system, and reads that
 * metadata back through the same directory records.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Renranix.Logging;
using Renranix.VirtualFileSystem;
using ICSharpCode.SharpZipLib.BZip2;

namespace Renranix.SmartObject
{
  /// <summary>
  /// Common static methods to compress and decompress data using the BZip2 library
  /// </summary>
  internal static class Packer
  {
    /// <summary>
    /// Write a BZip2 compressed object to a file on disk
    /// </summary>
    /// <param name="objectToSerialize">Object to compress</param>
    /// <param name="nameOfTheFileToSave">File path</param>
    public static void Compress(ISerializable objectToSerialize, string nameOfTheFileToSave)
    {
      // FileMode.Create replaces any existing file at this path.
      using (FileStream fs = new FileStream(nameOfTheFileToSave, FileMode.Create)) //Create File Write stream
      {
        using (MemoryStream ms1 = new MemoryStream()) //Memory Stream to write uncompressed data to
        {
          BinaryFormatter bfAll = new BinaryFormatter(); //Formatter
          bfAll.Serialize(ms1, objectToSerialize);      //Write to first memory stream

          using (BinaryWriter bw = new BinaryWriter(fs)) //Write uncompressed length of data
          {
            // The 4-byte int written ahead of the compressed data is the same buffer length that
            // is compressed below, so Decompress can compare the two.
            bw.Write(ms1.GetBuffer().Length);               //Write the uncompressed length

            // The BZip2 stream writes after the length prefix on the same file stream. It is
            // disposed first, which finishes its data before the writer closes.
            using (BZip2OutputStream bzip = new BZip2OutputStream(fs)) //BZip2 compress data and save to file
            {
              bzip.Write(ms1.GetBuffer(), 0, ms1.GetBuffer().Length);
            } //BZip
          } //bw
        } // ms1
      } //fs
    }

    /// <summary>
    /// Returns a ByteArray of a BZip2 compressed object
    /// </summary>
    /// <param name="objectToSerialize">Object to compress</param>
    /// <param name="outData">byte[] containing the compressed object</param>
    public static void Compress(ISerializable objectToSerialize, out byte[] outData)
    {
      using (MemoryStream msOut = new MemoryStream()) //write outMemoryStream
      {
        using (MemoryStream ms1 = new MemoryStream()) //Memory Stream to write uncompressed data to
        {
          BinaryFormatter bfAll = new BinaryFormatter();   //Formatter
          bfAll.Serialize(ms1, objectToSerialize);      //Write to first memory stream

          using (BinaryWriter bw = new BinaryWriter(msOut)) //Write uncompressed length of data
          {
            bw.Write(ms1.GetBuffer().Length);               //Write the uncompressed length

            using (BZip2OutputStream bzip = new BZip2OutputStream(msOut)) // BZip2 write to outMemoryStream
            {
              bzip.Write(ms1.GetBuffer(), 0, ms1.GetBuffer().Length);
            } //bzip
          } //bw
        } //ms1
        // Taken after both inner writers are disposed, so it includes the finished BZip2 data.
        outData = msOut.GetBuffer(); //return the byteArray of the compressed object
      } //msOut 
    }

    /// <summary>
    /// Decompress an object from a file on disk
    /// </summary>
    /// <param name="nameOfTheFileToLoad">File location on disk</param>
    public static object Decompress(string nameOfTheFileToLoad)
    {
      using (FileStream fs = new FileStream(nameOfTheFileToLoad, FileMode.Open))
      {
        // The file stays open until the stream overload has returned the object.
        return Decompress(fs); //the file's bytes read as any other stream's
      } //fs
    }

    /// <summary>
    /// Decompress an object from a stream
    /// </summary>
    /// <param name="stream">Input stream</param>
    public static object Decompress(Stream stream)
    {
      object decomp = null;  //Declare decompressedObject

      using (BinaryReader br = new BinaryReader(stream))
      {
        // Reads the little-endian length prefix that Compress wrote; everything after it is fed to
        // BZip2.
        int uncompressedLen = br.ReadInt32(); //Read the length of the uncompressed data

        using (BZip2InputStream bzip = new BZip2InputStream(stream)) //create bzip decompression stream
        {
          MemoryStream ms2 = new MemoryStream(); //create memStream for the data that is actually there
          bzip.CopyTo(ms2);                      //fill it by decompressing the data from the stream
          // A payload whose inflated size differs from the prefix, say 900 bytes against 1024,
          // throws before anything is deserialized.
          if (ms2.Length != uncompressedLen)     //refuse data whose length is not the one written before it
            throw new SerializationException("Uncompressed length " + ms2.Length + " is not the length written " + uncompressedLen);
          // Rewinds the filled stream so the formatter reads from its start.
          ms2.Position = 0;

          BinaryFormatter bfAll = new BinaryFormatter(); //create formatter
          bfAll.Binder = new SmartObjectBinder();    //build only the types a smart object holds
          decomp = bfAll.Deserialize(ms2);           //Deserialize object
        } //bzip
      } //br

      return decomp; //return decompressed object
    }

    /// <summary>
    /// Decompress an object from a byte[]
    /// </summary>
    /// <param name="bytes">Bytes of object</param>
    public static object Decompress(byte[] bytes)
    {
      using (Stream stream = new MemoryStream(bytes))
      {
        return Decompress(stream); // Decompress from stream
      }
    }

  }

  /// <summary>
  /// Lets the formatter build only the types that a packed smart object holds
  /// </summary>
  internal sealed class SmartObjectBinder : SerializationBinder
  {
    private static readonly Type[] allowedTypes = { typeof(SmartObjectSerializedData), typeof(SmartObjectDirectory),
      typeof(SmartObjectDirectoryRecord), typeof(FileSystem), typeof(FileData) };

    public override Type BindToType(string assemblyName, string typeName)
    {
      // Matches by full type name only and ignores the assembly name. Any name outside the list
      // throws, which stops the formatter.
      Type type = allowedTypes.FirstOrDefault(t => t.FullName == typeName);
      if (type == null)
        throw new SerializationException("Type not allowed in a smart object: " + typeName);
      return type;
    }
  }

  /// <summary>
  /// Utility class with methods to compress and pack SmartObjects
  /// </summary>
  public class SmartObjectPacker
  {
    private static UnityEngine.ILogger logger = LoggerFactory.Get(typeof(SmartObjectPacker));

    /// <summary>
    /// Compress a smart object data into a byte array
    /// </summary>
    /// <param name="objData">Input smart object data</param>
    /// <param name="outData">Compressed data</param>
    public static void PackModel(SmartObjectSerializedData objData, out byte[] outData)
    {
      // outData receives Packer's compressed buffer, length prefix included.
      Packer.Compress(objData, out outData);
    }

    /// <summary>
    /// Compress a smart object data and save into a file
    /// </summary>
    public static void PackModel(SmartObjectSerializedData objData, string fileName)
    {
      Packer.Compress(objData, fileName);
    }

    /// <summary>
    /// Decompress a smart object data from a buffer
    /// </summary>
    public static SmartObjectSerializedData UnPackModel(byte[] inputData)
    {
      using (Stream stream = new MemoryStream(inputData))
      {
        // The cast throws if the packed root object is some other allowed type, such as a bare
        // directory.
        return (SmartObjectSerializedData)Packer.Decompress(stream);
      }
    }

    /// <summary>
    /// Create a smart model representation from an .OBJ file
    /// </summary>
    static public SmartObjectSerializedData CreateSmartObjectDataForOBJ(string folderPath, ModelInnerMetaData innerMetaData)
    {
      // ID 1 links the metadata1 directory record to the JSON file added below; reading uses the
      // same number to find the file.
      ulong IDMetaData = 1;
      string fileMetaData = "metaData.json";

      // Create virtual file system
      FileSystem vfs = new FileSystem(folderPath);

      // Create the serialized data structure
      SmartObjectSerializedData soBuildData = new SmartObjectSerializedData();

      // Create the first record for the directory
      SmartObjectDirectory directory = new SmartObjectDirectory();
      directory.AddRecord(new SmartObjectDirectoryRecord("metadata1", IDMetaData, fileMetaData, "file with inner metdata for the object"));
      // The 3dfile record's StrData of obj, together with Version 1.0, selects the OBJ reader in
      // GetObjectMetadataData.
      directory.AddRecord(new SmartObjectDirectoryRecord("3dfile", 0, "obj", "extension of main 3D file"));

      // innerMetaData is stored as JSON text in the virtual file system under metaData.json.
      string strJSON = JsonUtility.ToJson(innerMetaData);
      FileData jsonFile = new FileData(strJSON, fileMetaData, IDMetaData);
      vfs.AddFile(jsonFile);

      // Populate the fields
      soBuildData.Version = 1.0M;
      soBuildData.Files = vfs;
      soBuildData.Directory = directory;

      return soBuildData;
    }

    /// <summary>
    /// Return the metadata embedded inside the smartobject
    /// </summary>
    static public ModelInnerMetaData GetObjectMetadataData(SmartObjectSerializedData objData)
    {
      SmartObjectDirectoryRecord rec = objData.Directory.GetRecordWithKey("3dfile");
      if (rec != null)
      {
        // Version is a decimal and 1.0M == 1 holds, so data built above takes this path. Any other
        // format or version is logged as unsupported and yields null.
        if (rec.StrData == "obj" && objData.Version == 1)
        {
          return GetObjectMetadataDataForOBJ_1(objData);
        }
      }

      logger.Log("Unsupported file format");
      return null;
    }

    static protected ModelInnerMetaData GetObjectMetadataDataForOBJ_1(SmartObjectSerializedData objData)
    {
      // Expects the metadata1 record that CreateSmartObjectDataForOBJ always adds. Its NumData is
      // the file index, which is 1 for data built there.
      SmartObjectDirectoryRecord rec = objData.Directory.GetRecordWithKey("metadata1");
      ulong fileID = rec.NumData;
      FileData innerFile = objData.Files.GetFileDataWithIdx(fileID);
      if (innerFile != null)
      {
        // The file bytes are decoded as ASCII before JsonUtility parses them.
        string strJSON = Encoding.ASCII.GetString(innerFile.data);
        return JsonUtility.FromJson<ModelInnerMetaData>(strJSON);
      }

      // Returns null when no file has the recorded index.
      return null;
    }

    }
}
