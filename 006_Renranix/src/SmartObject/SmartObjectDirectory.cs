/*
 * Keeps an ordered list of key records and serializes it as an array, because the list field
 * itself is excluded from serialization. Writing copies the list into DirectoryRecords. Reading
 * restores the array and rebuilds the list once the whole object graph has been read.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Renranix.SmartObject
{
  [System.Serializable]
  public class SmartObjectDirectory : ISerializable
  {
    protected const string sKeyRecords = "#SODRecords";

    public SmartObjectDirectoryRecord[] DirectoryRecords;

    [System.NonSerialized]
    private List<SmartObjectDirectoryRecord> DirectoryRecordsList;

    public SmartObjectDirectory()
    {
      DirectoryRecordsList = new List<SmartObjectDirectoryRecord>();
    }

    /// <summary>
    /// Keys are not checked: duplicates are kept, and lookup only ever finds the first of them.
    /// </summary>
    public void AddRecord(SmartObjectDirectoryRecord record)
    {
      DirectoryRecordsList.Add(record);
    }

    /// <summary>
    /// Scans in insertion order and returns null when no key matches.
    /// </summary>
    public SmartObjectDirectoryRecord GetRecordWithKey(string key)
    {
      foreach (SmartObjectDirectoryRecord record in DirectoryRecordsList)
      {
        if (record.Key == key)
        {
          return record;
        }
      }
      return null;
    }

    /// <summary>
    /// The list is left unset here, so lookups and additions work only after OnDeserialized has
    /// run.
    /// </summary>
    public SmartObjectDirectory(SerializationInfo info, StreamingContext context)
    {
      DirectoryRecords = (SmartObjectDirectoryRecord[])info.GetValue(sKeyRecords, typeof(SmartObjectDirectoryRecord[]));
    }

    // The records inside the array are filled in only once the whole graph is read.
    [OnDeserialized]
    private void OnDeserialized(StreamingContext context)
    {
      DirectoryRecordsList = new List<SmartObjectDirectoryRecord>(DirectoryRecords);
    }

    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Refreshes the public array from the list before storing it.
      DirectoryRecords = DirectoryRecordsList.ToArray();
      info.AddValue(sKeyRecords, DirectoryRecords);
    }
  }
}
