/*
 * Describes a user type that may point to a parent type, with a default client and a display flag.
 * Extract builds one from a data row and, when the row carries the parent's description, attaches
 * a minimal parent holding only that description and the parent ID. The copy constructor shares
 * the parent object, while Clone copies the whole parent chain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
  [Serializable]
  public class UserType : ICloneable
  {
    #region ctors
    public UserType()
    {
    }

    /// <summary>
    /// Copies field by field; afterwards ParentUserType is the same object, so changes made through
    /// either copy's parent show in both.
    /// </summary>
    public UserType(UserType userType)
    {
      UserTypeID = userType.UserTypeID;
      ParentUserTypeID = userType.ParentUserTypeID;
      UserTypeDescription = userType.UserTypeDescription;
      IsActive = userType.IsActive;
      ParentUserType = userType.ParentUserType;
      DefaultClientID = userType.DefaultClientID;
      ShowPOPI = userType.ShowPOPI;
    }

    #endregion

    /// <summary>
    /// MemberwiseClone copies the value fields and string references, then each parent level is
    /// cloned recursively, giving the duplicate its own parent chain.
    /// </summary>
    public object Clone()
    {
      UserType dup = (UserType)MemberwiseClone();
      if (ParentUserType != null)
      {
        dup.ParentUserType = new UserType();
        dup.ParentUserType = (UserType)ParentUserType.Clone();
      }
      return dup;

    }

    #region Properties
    [XmlAttribute]
    public int UserTypeID { get; set; }

    [XmlAttribute]
    public int ParentUserTypeID { get; set; }

    [XmlAttribute]
    public string UserTypeDescription { get; set; }

    [XmlAttribute]
    public bool IsActive { get; set; }

    /// <summary>
    /// Written as a nested element, so a chain of parents nests one level per ancestor.
    /// </summary>
    [XmlElement]
    public UserType ParentUserType { get; set; }

    [XmlAttribute]
    public Int32 DefaultClientID { get; set; }

    [XmlAttribute]
    public Boolean ShowPOPI { get; set; }
    #endregion

    /// <summary>
    /// Without a ParentUserTypeDescription column, ParentUserType stays null even if
    /// ParentUserTypeID is present. With that column, the parent gets an ID and a description and
    /// nothing else, and the same ID is also stored on the child's ParentUserTypeID.
    /// </summary>
    public static UserType Extract(IDataReader reader)
    {
      UserType result = new UserType();
      if (reader.HasColumn("UserTypeID"))
      {
        result.UserTypeID = Utility.ConvertNull<int>(reader["UserTypeID"], 0);
      }
      if (reader.HasColumn("ParentUserTypeID"))
      {
        result.ParentUserTypeID = Utility.ConvertNull<int>(reader["ParentUserTypeID"], 0);
      }
      if (reader.HasColumn("DefaultClientID"))
      {
        result.DefaultClientID = Utility.ConvertNull<int>(reader["DefaultClientID"], 0);
      }
      if (reader.HasColumn("ShowPOPI"))
      {
        result.ShowPOPI = Utility.ConvertNull<bool>(reader["ShowPOPI"], false);
      }
      if (reader.HasColumn("UserTypeDescription"))
      {
        result.UserTypeDescription = Utility.ConvertNull<string>(reader["UserTypeDescription"], String.Empty);
      }
      if (reader.HasColumn("ParentUserTypeDescription"))
      {
        result.ParentUserType = new UserType();
        result.ParentUserType.UserTypeDescription =
            Utility.ConvertNull<string>(reader["ParentUserTypeDescription"], String.Empty);
        if (reader.HasColumn("ParentUserTypeID"))
        {
          result.ParentUserType.UserTypeID = Utility.ConvertNull<int>(reader["ParentUserTypeID"], 0);
        }
      }
      return result;
    }

    /// <summary>
    /// Follows the same rules as the reader-only overload, but column presence comes from
    /// availableColumns instead of a scan of the reader's field names.
    /// </summary>
    public static UserType Extract(IDataReader reader, HashSet<string> availableColumns)
    {
      UserType result = new UserType();
      if (availableColumns.Contains("UserTypeID"))
      {
        result.UserTypeID = Utility.ConvertNull<int>(reader["UserTypeID"], 0);
      }
      if (availableColumns.Contains("ParentUserTypeID"))
      {
        result.ParentUserTypeID = Utility.ConvertNull<int>(reader["ParentUserTypeID"], 0);
      }
      if (availableColumns.Contains("DefaultClientID"))
      {
        result.DefaultClientID = Utility.ConvertNull<int>(reader["DefaultClientID"], 0);
      }
      if (availableColumns.Contains("ShowPOPI"))
      {
        result.ShowPOPI = Utility.ConvertNull<bool>(reader["ShowPOPI"], false);
      }
      if (availableColumns.Contains("UserTypeDescription"))
      {
        result.UserTypeDescription = Utility.ConvertNull<string>(reader["UserTypeDescription"], String.Empty);
      }
      if (availableColumns.Contains("ParentUserTypeDescription"))
      {
        result.ParentUserType = new UserType();
        result.ParentUserType.UserTypeDescription =
            Utility.ConvertNull<string>(reader["ParentUserTypeDescription"], String.Empty);
        if (availableColumns.Contains("ParentUserTypeID"))
        {
          result.ParentUserType.UserTypeID = Utility.ConvertNull<int>(reader["ParentUserTypeID"], 0);
        }
      }
      return result;
    }

    public override string ToString()
    {
      // Returns an empty string rather than null when there is no description.
      return UserTypeDescription ?? "";
    }
  }
}
