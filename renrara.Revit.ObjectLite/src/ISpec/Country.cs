/*
 * Country is a serializable value type for one country record, holding its currency details, ISO
 * codes and a list of regions. It is filled from one data row by one of two Extract overloads,
 * which differ only in how they check that a column exists. The copy constructor shares the
 * Regions list with its source, while Clone builds a new list of cloned regions. IsEmpty decides
 * "no country" from the ID, code and name alone.
 */
using renrara.Revit.ObjectLite.ISpec;
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using EnumAdmins;

namespace renrara.Revit.ObjectLite.ISpec {
    [Serializable]
    public struct Country : ICloneable {
        /// <summary>
        /// Every property is copied by assignment, so Regions ends up as the same List instance in
        /// both values and adding to one shows in the other; use Clone when the list must be
        /// independent.
        /// </summary>
        public Country(Country country) {
            CountryID = country.CountryID;
            CountryName = country.CountryName;
            CountryCode = country.CountryCode;
            CurrencyCode = country.CurrencyCode;
            CurrencySymbol = country.CurrencySymbol;
            CurrencyName = country.CurrencyName;
            Regions = country.Regions;
            IsActive = country.IsActive;
            ISO_A2 = country.ISO_A2;
            ISO_A3 = country.ISO_A3;
        }

        #region ICloneable Members
        /// <summary>
        /// MemberwiseClone copies the value fields and string references, then Regions is swapped
        /// for a new list of per-item clones so the copy's list can change without touching the
        /// original; a null Regions stays null.
        /// </summary>
        public object Clone() {
            Country newInstance = (Country)MemberwiseClone();
            if (Regions == null)
                return newInstance;

            newInstance.Regions = new List<Region>();
            foreach (Region region in Regions) {
                newInstance.Regions.Add((Region)region.Clone());
            }

            return newInstance;
        }
        #endregion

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
        /// Currency, ISO and IsActive fields are ignored, so a country with only CurrencyCode set
        /// still counts as empty.
        /// </summary>
        public bool IsEmpty() {
            return CountryID == 0 &&
                   String.IsNullOrEmpty(CountryCode) &&
                   String.IsNullOrEmpty(CountryName);
        }

        /// <summary>
        /// Each column is probed with Helper.HasColumn before it is read, so a result set without a
        /// column leaves that property at its default (null string, 0, false) rather than throwing;
        /// DBNull values become empty string, 0 or false. Regions is never filled here.
        /// </summary>
        public static Country Extract(IDataReader reader) {
            var country = new Country();
            if (Helper.HasColumn(reader, "CountryCode"))
                country.CountryCode = Helper.ConvertNull(reader["CountryCode"], String.Empty);
            if (Helper.HasColumn(reader, "CurrencyCode"))
                country.CurrencyCode = Helper.ConvertNull(reader["CurrencyCode"], String.Empty);
            if (Helper.HasColumn(reader, "CurrencyName"))
                country.CurrencyName = Helper.ConvertNull(reader["CurrencyName"], String.Empty);
            if (Helper.HasColumn(reader, "CurrencySymbol"))
                country.CurrencySymbol = Helper.ConvertNull(reader["CurrencySymbol"], String.Empty);
            if (Helper.HasColumn(reader, "CountryName"))
                country.CountryName = Helper.ConvertNull(reader["CountryName"], String.Empty);
            if (Helper.HasColumn(reader, "ISO_A2"))
                country.ISO_A2 = Helper.ConvertNull(reader["ISO_A2"], String.Empty);
            if (Helper.HasColumn(reader, "ISO_A3"))
                country.ISO_A3 = Helper.ConvertNull(reader["ISO_A3"], String.Empty);
            if (Helper.HasColumn(reader, "CountryName"))
                country.CountryName = Helper.ConvertNull(reader["CountryName"], string.Empty);
            if (Helper.HasColumn(reader, "CountryID"))
                country.CountryID = Helper.ConvertNull(reader["CountryID"], 0);
            if (Helper.HasColumn(reader, "IsActive"))
                country.IsActive = Helper.ConvertNull(reader["IsActive"], false);

            return country;
        }

        /// <summary>
        /// Same mapping as the other overload, but existence is tested against a column-name set
        /// the caller builds once per result set, so matching follows that set's comparer.
        /// </summary>
        public static Country Extract(IDataReader reader, HashSet<string> availableColumns) {
            var country = new Country();
            if (availableColumns.Contains("CountryCode"))
                country.CountryCode = Helper.ConvertNull(reader["CountryCode"], String.Empty);
            if (availableColumns.Contains("CurrencyCode"))
                country.CurrencyCode = Helper.ConvertNull(reader["CurrencyCode"], String.Empty);
            if (availableColumns.Contains("CurrencyName"))
                country.CurrencyName = Helper.ConvertNull(reader["CurrencyName"], String.Empty);
            if (availableColumns.Contains("CurrencySymbol"))
                country.CurrencySymbol = Helper.ConvertNull(reader["CurrencySymbol"], String.Empty);
            if (availableColumns.Contains("CountryName"))
                country.CountryName = Helper.ConvertNull(reader["CountryName"], String.Empty);
            if (availableColumns.Contains("ISO_A2"))
                country.ISO_A2 = Helper.ConvertNull(reader["ISO_A2"], String.Empty);
            if (availableColumns.Contains("ISO_A3"))
                country.ISO_A3 = Helper.ConvertNull(reader["ISO_A3"], String.Empty);
            if (availableColumns.Contains("CountryID"))
                country.CountryID = Helper.ConvertNull(reader["CountryID"], 0);
            if (availableColumns.Contains("IsActive"))
                country.IsActive = Helper.ConvertNull(reader["IsActive"], false);

            return country;
        }

        /// <summary>
        /// A null name yields an empty string, so display code never receives null.
        /// </summary>
        public override string ToString() {
            return CountryName ?? "";
        }
    }
}
