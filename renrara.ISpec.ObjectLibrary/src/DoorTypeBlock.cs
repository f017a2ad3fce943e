/*
 * Links a door type to a block by their integer IDs, with a name and an active flag. The object is
 * filled from a reader row using the caller's set of column names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
  [Serializable]
  public sealed class DoorTypeBlock
  {
    [XmlAttribute]
    public int DoorTypeID { get; set; }

    [XmlAttribute]
    public int BlockID { get; set; }

    [XmlAttribute]
    public string DoorTypeBlockName { get; set; }

    [XmlAttribute]
    public bool IsActive { get; set; }

    public static DoorTypeBlock Extract(IDataReader reader, HashSet<string> availableColumns)
    {
      var doorTypeBlock = new DoorTypeBlock();
      // Exceptions are logged under "DoorTypeBlock.Extract" and not rethrown. Fields read before
      // the failure keep their values, and the rest stay at defaults.
      try
      {
        // An ID of 0 comes from either an absent column or the ConvertNull fallback, so 0 cannot
        // tell the two cases apart.
        if (availableColumns.Contains("DoorTypeID")) { doorTypeBlock.DoorTypeID = Utility.ConvertNull<int>(reader["DoorTypeID"], 0); }
        if (availableColumns.Contains("BlockID")) { doorTypeBlock.BlockID = Utility.ConvertNull<int>(reader["BlockID"], 0); }
        if (availableColumns.Contains("DoorTypeBlockName")) { doorTypeBlock.DoorTypeBlockName = Utility.ConvertNull<string>(reader["DoorTypeBlockName"], String.Empty); }
        if (availableColumns.Contains("IsActive")) { doorTypeBlock.IsActive = Utility.ConvertNull<bool>(reader["IsActive"], false); }
      }
      catch(Exception e)
      {
        ISpecLogger.Log("DoorTypeBlock.Extract", e); 
      }
       
      return doorTypeBlock;
    }
  }
}
