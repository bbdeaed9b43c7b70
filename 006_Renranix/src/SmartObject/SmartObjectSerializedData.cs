/*
 * The root object a smart object is packed as: a decimal format version, a virtual file system
 * holding its files, and a directory of records pointing into those files. Each is stored under a
 * fixed name through ISerializable.
 */
using System;
using System.Runtime.Serialization;
using Renranix.VirtualFileSystem;

namespace Renranix.SmartObject
{
  [Serializable]
  public class SmartObjectSerializedData : ISerializable
  {
    protected const string sKeyVersion = "#SOFDVersion";
    protected const string sKeyFiles = "#SOFDFiles";
    protected const string sKeyDirectory = "#SOFDDirectory";

    /// <summary>
    /// SmartObjectPacker compares this against 1 to choose the metadata reader.
    /// </summary>
    public decimal Version;
    public FileSystem Files;
    public SmartObjectDirectory Directory;

    public SmartObjectSerializedData()
    {
    }

    /// <summary>
    /// Files and Directory are rebuilt through their own serialization, so a directory's record
    /// list becomes usable only after the whole graph is finished.
    /// </summary>
    public SmartObjectSerializedData(SerializationInfo info, StreamingContext context)
    {
      Version = info.GetDecimal(sKeyVersion); // Set version
      Files = (FileSystem)info.GetValue(sKeyFiles, typeof(FileSystem)); // Get any file required
      Directory = (SmartObjectDirectory)info.GetValue(sKeyDirectory, typeof(SmartObjectDirectory));
    }

    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue(sKeyVersion, Version);
      info.AddValue(sKeyFiles, Files);
      info.AddValue(sKeyDirectory, Directory);
    }
  }
}
