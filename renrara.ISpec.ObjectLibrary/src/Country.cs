/*
 * Country is a value-type record built from a data-reader row and serialized as XML attributes,
 * with its regions written as a nested array. The two Extract overloads fill the same fields: one
 * asks Utility.HasColumn about each column, the other looks each name up in a set of column names
 * supplied by the caller. The copy constructor copies the Regions list reference, so both
 * countries share one list. Clone builds a new list of cloned regions, so the copy can change its
 * regions without touching the original.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
  /// <summary>
  /// Because this is a struct, plain assignment already copies every property, but Regions is a
  /// reference type, so such copies share one list.
  /// </summary>
  [Serializable]
  public struct Country : ICloneable
  {
    public Country(Country country)
      : this()
    {
      CountryID = country.CountryID;
      CountryName = country.CountryName;
      CountryCode = country.CountryCode;
      CurrencyCode = country.CurrencyCode;
      CurrencySymbol = country.CurrencySymbol;
      CurrencyName = country.CurrencyName;
      // Only the reference is copied, so a region added through either country shows up in both;
      // call Clone for a separate list.
      Regions = country.Regions;
      IsActive = country.IsActive;
      ISO_A2 = country.ISO_A2;
      ISO_A3 = country.ISO_A3;
    }

    public object Clone()
    {
      // MemberwiseClone works on a boxed copy of this struct and returns a shallow copy, so the
      // unboxed result still points at the original Regions list.
      Country country = (Country)MemberwiseClone();
      // A null Regions needs no deep copy, so the shallow copy is returned with Regions left null.
      if (Regions == null)
      {
        return country;
      }

      // Replacing the shared reference with a new list before adding clones is what separates the
      // copy from the original.
      country.Regions = new List<Region>();
      foreach (var region in Regions)
      {
        country.Regions.Add((Region)region.Clone());
      }
      return country;
    }

    [XmlAttribute]
    public int CountryID { get; set; }

    [XmlAttribute]
    public string CountryName { get; set; }

    [XmlAttribute]
    public string CountryCode { get; set; }

    [XmlAttribute]
    public string CurrencyCode { get; set; }

    [XmlAttribute]
    public string CurrencySymbol { get; set; }
    
    [XmlAttribute]
    public string CurrencyName { get; set; }

    [XmlArray]
    public List<Region> Regions { get; set; }

    [XmlAttribute]
    public bool IsActive { get; set; }

    [XmlAttribute]
    public string ISO_A2 { get; set; }

    [XmlAttribute]
    public string ISO_A3 { get; set; }

    /// <summary>
    /// A country counts as empty only when all three of ID, code and name are unset;
    /// default(Country) is empty, and so is a country whose only value is an ISO_A2 code.
    /// </summary>
    public bool IsEmpty()
    {
      return CountryID == 0 && String.IsNullOrEmpty(CountryCode) && String.IsNullOrEmpty(CountryName);
    }

    /// <summary>
    /// Columns that HasColumn reports as absent are never read, so their properties keep the struct
    /// defaults (null strings, 0, false). Present columns pass through Utility.ConvertNull with ""
    /// , 0 or false as the fallback argument.
    /// </summary>
    public static Country Extract(IDataReader reader)
    {
      var country = new Country();

      if (Utility.HasColumn(reader, "CountryCode")) { country.CountryCode = Utility.ConvertNull<string>(reader["CountryCode"], string.Empty); }
      if (Utility.HasColumn(reader, "CurrencyCode")) { country.CurrencyCode = Utility.ConvertNull<string>(reader["CurrencyCode"], string.Empty); }
      if (Utility.HasColumn(reader, "CurrencyName")) { country.CurrencyName = Utility.ConvertNull<string>(reader["CurrencyName"], string.Empty); }
      if (Utility.HasColumn(reader, "CurrencySymbol")) { country.CurrencySymbol = Utility.ConvertNull<string>(reader["CurrencySymbol"], string.Empty); }
      if (Utility.HasColumn(reader, "CountryName")) { country.CountryName = Utility.ConvertNull<string>(reader["CountryName"], string.Empty); }
      if (Utility.HasColumn(reader, "ISO_A2")) { country.ISO_A2 = Utility.ConvertNull<string>(reader["ISO_A2"], string.Empty); }
      if (Utility.HasColumn(reader, "ISO_A3")) { country.ISO_A3 = Utility.ConvertNull<string>(reader["ISO_A3"], string.Empty); }
      if (Utility.HasColumn(reader, "CountryName")) { country.CountryName = Utility.ConvertNull<string>(reader["CountryName"], string.Empty); }
      if (Utility.HasColumn(reader, "CountryID")) { country.CountryID = Utility.ConvertNull<int>(reader["CountryID"], 0); }
      if (Utility.HasColumn(reader, "IsActive")) { country.IsActive = Utility.ConvertNull<bool>(reader["IsActive"], false); }

      return country;
    }

    /// <summary>
    /// This overload does a set lookup for each field instead of probing the reader, so the caller
    /// can build the set once and reuse it for many rows. Name matching follows the set's own
    /// comparer.
    /// </summary>
    public static Country Extract(IDataReader reader, HashSet<string> availableColumns)
    {
      var country = new Country();

      if (availableColumns.Contains("CountryCode")) { country.CountryCode = Utility.ConvertNull<string>(reader["CountryCode"], string.Empty); }
      if (availableColumns.Contains("CurrencyCode")) { country.CurrencyCode = Utility.ConvertNull<string>(reader["CurrencyCode"], string.Empty); }
      if (availableColumns.Contains("CurrencyName")) { country.CurrencyName = Utility.ConvertNull<string>(reader["CurrencyName"], string.Empty); }
      if (availableColumns.Contains("CurrencySymbol")) { country.CurrencySymbol = Utility.ConvertNull<string>(reader["CurrencySymbol"], string.Empty); }
      if (availableColumns.Contains("CountryName")) { country.CountryName = Utility.ConvertNull<string>(reader["CountryName"], string.Empty); }
      if (availableColumns.Contains("ISO_A2")) { country.ISO_A2 = Utility.ConvertNull<string>(reader["ISO_A2"], string.Empty); }
      if (availableColumns.Contains("ISO_A3")) { country.ISO_A3 = Utility.ConvertNull<string>(reader["ISO_A3"], string.Empty); }
      if (availableColumns.Contains("CountryID")) { country.CountryID = Utility.ConvertNull<int>(reader["CountryID"], 0); }
      if (availableColumns.Contains("IsActive")) { country.IsActive = Utility.ConvertNull<bool>(reader["IsActive"], false); }

      return country;
    }

    /// <summary>
    /// A null name is shown as an empty string, so callers that display this never receive null.
    /// </summary>
    public override string ToString()
    {
      return CountryName ?? "";
    }
  }
}
