/*
 * A serializable directory entry holding a key, a description, and one number and one string whose
 * meaning depends on the key, written as four named values.
 */
using System.Runtime.Serialization;

namespace Renranix.SmartObject
{
  [System.Serializable]
  public class SmartObjectDirectoryRecord : ISerializable
  {
    /// <summary>
    /// These names are the keys inside the serialized data; changing one makes records written
    /// earlier unreadable.
    /// </summary>
    protected const string sKeyKey = "#SODRKey";
    protected const string sKeyDescription = "#SODRDescription";
    protected const string sKeyNumData = "#SODRNumData";
    protected const string sKeyStrData = "#SODRStrData";

    public string Key;          // Unique key for this record
    public string Description;  // Description

    /// <summary>
    /// Written and read back as a UInt64, so the full unsigned 64-bit range survives a round trip.
    /// </summary>
    public ulong NumData;       // Any Numerical Data
    public string StrData;      // Any string data

    public SmartObjectDirectoryRecord(string key, ulong numData, string strData, string description)
    {
      Key = key;
      Description = description;
      NumData = numData;
      StrData = strData;
    }

    /// <summary>
    /// Values are read by name, so the order of these calls need not match GetObjectData.
    /// </summary>
    public SmartObjectDirectoryRecord(SerializationInfo info, StreamingContext context)
    {
      Key = info.GetString(sKeyKey);
      Description = info.GetString(sKeyDescription);
      NumData = info.GetUInt64(sKeyNumData);
      StrData = info.GetString(sKeyStrData);
    }

    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue(sKeyKey, Key);
      info.AddValue(sKeyDescription, Description);
      info.AddValue(sKeyNumData, NumData);
      info.AddValue(sKeyStrData, StrData);
    }
  }
}
