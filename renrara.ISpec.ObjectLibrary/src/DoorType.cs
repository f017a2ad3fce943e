/*
 * Door type record read from a reader row. Only the columns named in the caller's set are read,
 * and a failure during reading is logged while a partly filled object is still returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
  [Serializable]
  public sealed class DoorType
  {
    [XmlAttribute]
    public int DoorTypeID { get; set; }

    [XmlAttribute]
    public string DoorTypeName { get; set; }

    [XmlAttribute]
    public string DoorTypeDescription { get; set; }

    [XmlAttribute]
    public bool IsActive { get; set; }

    public static DoorType Extract(IDataReader reader, HashSet<string> availableColumns)
    {
      var doorType = new DoorType();
      // The reads run in order, so an exception on one column skips every column after it. For
      // example, a failure on DoorTypeName leaves DoorTypeDescription and IsActive unset while
      // DoorTypeID keeps its value.
      try
      {
        if (availableColumns.Contains("DoorTypeID")) { doorType.DoorTypeID = Utility.ConvertNull<int>(reader["DoorTypeID"], 0); }
        if (availableColumns.Contains("DoorTypeName")) { doorType.DoorTypeName = Utility.ConvertNull<string>(reader["DoorTypeName"], String.Empty); }
        if (availableColumns.Contains("DoorTypeDescription")) { doorType.DoorTypeDescription = Utility.ConvertNull<string>(reader["DoorTypeDescription"], String.Empty); }
        // IsActive ends up false both when the column is absent and when ConvertNull returns its
        // false fallback.
        if (availableColumns.Contains("IsActive")) { doorType.IsActive = Utility.ConvertNull<bool>(reader["IsActive"], false); }
      }
      catch(Exception e)
      {
        ISpecLogger.Log("DoorType.Extract", e);
      }      
      return doorType;
    }
  }
}
