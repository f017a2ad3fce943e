/*
 * Describes how one field is labelled and shown for a user, filled from a data row and checked for
 * emptiness.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
  [Serializable]
  public struct UserField : IField
  {
    [XmlAttribute] public Int64 UserID { get; set; }
    [XmlAttribute] public Int64 FieldID { get; set; }
    [XmlAttribute] public string FieldName { get; set; }
    [XmlAttribute] public string FieldLabel { get; set; }
    [XmlAttribute] public bool ShowField { get; set; }
    [XmlAttribute] public bool IsActive { get; set; }

    /// <summary>
    /// Counts as empty only when both IDs are zero and both the name and the label are null or
    /// empty; ShowField and IsActive are ignored.
    /// </summary>
    public bool IsEmpty()
    {
      return (UserID == 0 && FieldID == 0 && string.IsNullOrEmpty(FieldName) && string.IsNullOrEmpty(FieldLabel));
    }

    /// <summary>
    /// Reads only the listed columns and never IsActive, which stays false; a missing or DB null
    /// ShowField also gives false, and since this is a struct, the caller receives a copy.
    /// </summary>
    public static UserField Extract(IDataReader reader, HashSet<string> availableColumns)
    {
      UserField result = new UserField();
      if (availableColumns.Contains("UserID"))
        result.UserID = Utility.ConvertNull<Int64>(reader["UserID"], 0);
      if (availableColumns.Contains("FieldID"))
        result.FieldID = Utility.ConvertNull<Int64>(reader["FieldID"], 0);
      if (availableColumns.Contains("FieldLabel"))
        result.FieldLabel = Utility.ConvertNull<String>(reader["FieldLabel"], String.Empty);
      if (availableColumns.Contains("FieldName"))
        result.FieldName = Utility.ConvertNull<String>(reader["FieldName"], String.Empty);
      if (availableColumns.Contains("ShowField"))
        result.ShowField = Utility.ConvertNull<Boolean>(reader["ShowField"], false);
      return result;
    }

  }
}
