/*
 * Holds a domain name and a set of integer version counters read from a data-reader row. The two
 * Extract overloads differ only in how they test whether a column exists: one asks
 * Utility.HasColumn, the other looks the name up in a set. In both, CurrentVersion can be filled
 * from either a CurrentVersion or a DBVersion column, and the DBVersion read happens second.
 * Counters whose column is absent stay 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
  [Serializable]
  public sealed class DomainDBVersion
  {
    [XmlAttribute]
    public string Domain { get; set; }

    [XmlAttribute]
    public int CurrentVersion { get; set; }

    [XmlAttribute]
    public int CountryVersion { get; set; }

    [XmlAttribute]
    public int RegionVersion { get; set; }

    [XmlAttribute]
    public int UserFeatureVersion { get; set; }

    public static DomainDBVersion Extract(IDataReader reader)
    {
      var version = new DomainDBVersion();

      if (Utility.HasColumn(reader, "Domain")) { version.Domain = Utility.ConvertNull<string>(reader["Domain"], String.Empty); }
      if (Utility.HasColumn(reader, "CurrentVersion")) { version.CurrentVersion = Utility.ConvertNull<int>(reader["CurrentVersion"], 0); }
      // This runs after the CurrentVersion read, so DBVersion wins when both columns are present;
      // CurrentVersion 3 with DBVersion 5 yields 5. If DBVersion is present, its ConvertNull
      // result, with fallback 0, replaces the earlier value.
      if (Utility.HasColumn(reader, "DBVersion")) { version.CurrentVersion = Utility.ConvertNull<int>(reader["DBVersion"], 0); }
      if (Utility.HasColumn(reader, "CountryVersion")) { version.CountryVersion = Utility.ConvertNull<int>(reader["CountryVersion"], 0); }
      if (Utility.HasColumn(reader, "RegionVersion")) { version.RegionVersion = Utility.ConvertNull<int>(reader["RegionVersion"], 0); }
      if (Utility.HasColumn(reader, "UserFeatureVersion")) { version.UserFeatureVersion = Utility.ConvertNull<int>(reader["UserFeatureVersion"], 0); }

      return version;
    }

    public static DomainDBVersion Extract(IDataReader reader, HashSet<string> availableColumns)
    {
      var version = new DomainDBVersion();

      if (availableColumns.Contains("Domain")) { version.Domain = Utility.ConvertNull<string>(reader["Domain"], String.Empty); }
      if (availableColumns.Contains("CurrentVersion")) { version.CurrentVersion = Utility.ConvertNull<int>(reader["CurrentVersion"], 0); }
      // Same order as the reader-probing overload, so both overloads resolve the two columns the
      // same way.
      if (availableColumns.Contains("DBVersion")) { version.CurrentVersion = Utility.ConvertNull<int>(reader["DBVersion"], 0); }
      if (availableColumns.Contains("CountryVersion")) { version.CountryVersion = Utility.ConvertNull<int>(reader["CountryVersion"], 0); }
      if (availableColumns.Contains("RegionVersion")) { version.RegionVersion = Utility.ConvertNull<int>(reader["RegionVersion"], 0); }
      if (availableColumns.Contains("UserFeatureVersion")) { version.UserFeatureVersion = Utility.ConvertNull<int>(reader["UserFeatureVersion"], 0); }

      return version;
    }
  }
}
