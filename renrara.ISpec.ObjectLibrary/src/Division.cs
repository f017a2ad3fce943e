/*
 * Division is a node in a hierarchy linked by string IDs, where ParentDivisionID names the parent
 * and ParentDivision can hold the parent object itself. Rows are read from an IDataReader by
 * either Extract overload: one probes the reader for each column and the other checks a
 * caller-supplied set of names. Clone is shallow, so a clone and its original share the same
 * ParentDivision object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
  [Serializable]
  public class Division : ICloneable
  {
    public Division() { }

    /// <summary>
    /// MemberwiseClone copies the references too, so the clone shares its ParentDivision instance
    /// with the original.
    /// </summary>
    public object Clone()
    {
      return MemberwiseClone();
    }

    [XmlAttribute]
    public string DivisionID { get; set; }

    [XmlAttribute]
    public string ParentDivisionID { get; set; }

    [XmlElement]
    public Division ParentDivision { get; set; }

    [XmlAttribute]
    public string DivisionName { get; set; }

    [XmlAttribute]
    public bool IsActive { get; set; }

    [XmlAttribute]
    public int NumberCategories { get; set; }

    public static Division Extract(IDataReader reader)
    {
      var division = new Division();

      if (Utility.HasColumn(reader, "DivisionID")) { division.DivisionID = Utility.ConvertNull<string>(reader["DivisionID"], String.Empty); }
      if (Utility.HasColumn(reader, "ParentDivisionID")) { division.ParentDivisionID = Utility.ConvertNull<string>(reader["ParentDivisionID"], String.Empty); }
      if (Utility.HasColumn(reader, "DivisionName")) { division.DivisionName = Utility.ConvertNull<string>(reader["DivisionName"], String.Empty); }
      // Here the fallback is true, not false as in Country and DoorType. An IsActive column that
      // is absent, though, still leaves the property at the bool default of false. The generic
      // type is inferred from the literal true.
      if (Utility.HasColumn(reader, "IsActive")) { division.IsActive = Utility.ConvertNull(reader["IsActive"], true); }
      if (Utility.HasColumn(reader, "NumberCategories")) { division.NumberCategories = Utility.ConvertNull<int>(reader["NumberCategories"], 0); }

      return division;
    }

    public static Division Extract(IDataReader reader, HashSet<string> availableColumns)
    {
      var division = new Division();

      if (availableColumns.Contains("DivisionID")) { division.DivisionID = Utility.ConvertNull<string>(reader["DivisionID"], String.Empty); }
      if (availableColumns.Contains("ParentDivisionID")) { division.ParentDivisionID = Utility.ConvertNull<string>(reader["ParentDivisionID"], String.Empty); }
      if (availableColumns.Contains("DivisionName")) { division.DivisionName = Utility.ConvertNull<string>(reader["DivisionName"], String.Empty); }
      if (availableColumns.Contains("IsActive")) { division.IsActive = Utility.ConvertNull(reader["IsActive"], true); }
      if (availableColumns.Contains("NumberCategories")) { division.NumberCategories = Utility.ConvertNull<int>(reader["NumberCategories"], 0); }

      return division;
    }

    public static List<Division> ExtractList(IDataReader reader)
    {
      return new List<Division>();
    }

    public override string ToString()
    {
      // string.Format prints a null argument as empty, so a division with no parent gives
      // "Division: D1 - Parent:  - IsActive: True - NumberCategories: 0".
      return string.Format("Division: {0} - Parent: {1} - IsActive: {2} - NumberCategories: {3}",
                            DivisionID, ParentDivisionID, IsActive, NumberCategories);
    }
  }
}
