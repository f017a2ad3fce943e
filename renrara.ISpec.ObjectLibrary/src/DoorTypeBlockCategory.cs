/*
 * Associates a door type, a block and a category through three integer IDs plus an active flag. It
 * is filled from a reader row using the caller's set of column names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
  [Serializable]
  public sealed class DoorTypeBlockCategory
  {
    [XmlAttribute]
    public int DoorTypeID { get; set; }

    [XmlAttribute]
    public int BlockID { get; set; }

    [XmlAttribute]
    public int CategoryID { get; set; }

    [XmlAttribute]
    public bool IsActive { get; set; }

    public static DoorTypeBlockCategory Extract(IDataReader reader, HashSet<string> availableColumns)
    {
      var doorTypeBlockCategory = new DoorTypeBlockCategory();

      // A read failure is logged and not rethrown, so a partly filled object is returned. Any
      // later ID left at 0 looks the same as a genuine zero.
      try
      {
        if (availableColumns.Contains("DoorTypeID")) { doorTypeBlockCategory.DoorTypeID = Utility.ConvertNull<int>(reader["DoorTypeID"], 0); }
        if (availableColumns.Contains("BlockID")) { doorTypeBlockCategory.BlockID = Utility.ConvertNull<int>(reader["BlockID"], 0); }
        if (availableColumns.Contains("CategoryID")) { doorTypeBlockCategory.CategoryID = Utility.ConvertNull<int>(reader["CategoryID"], 0); }
        // IsActive is false when the column is absent or when ConvertNull falls back.
        if (availableColumns.Contains("IsActive")) { doorTypeBlockCategory.IsActive = Utility.ConvertNull<bool>(reader["IsActive"], false); }
      }
      catch(Exception e)
      {
        ISpecLogger.Log("DoorTypeBlockCategory.Extract", e);
      }      

      return doorTypeBlockCategory;
    }
  }
}
