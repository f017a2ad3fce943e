/*
 * Region is a serializable value type for a region inside a country. It is filled from a data row
 * by one of two Extract overloads, which build the nested Country step by step as the country
 * columns appear. Copy and Clone both copy the nested Country by value, but that Country still
 * shares its Regions list with the source.
 */
namespace renrara.Revit.ObjectLite.ISpec {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Xml.Serialization;
    using EnumAdmins;


    [Serializable]
    public struct Region : ICloneable {
        /// <summary>
        /// The Country struct is copied by value, but its Regions list reference is shared with the
        /// source region's country.
        /// </summary>
        public Region(Region region) {
            RegionID = region.RegionID;
            RegionName = region.RegionName;
            IsActive = region.IsActive;
            Country = region.Country;
            ISO_3166_2 = region.ISO_3166_2;
        }

        #region ICloneable Members
        /// <summary>
        /// MemberwiseClone copies the nested Country by value; the Regions list inside that Country
        /// stays shared.
        /// </summary>
        public object Clone() { return MemberwiseClone(); }
        #endregion

        [XmlAttribute]
        public int RegionID { get; set; }

        [XmlElement]
        public Country Country { get; set; }

        [XmlAttribute]
        public string RegionName { get; set; }

        [XmlAttribute]
        public bool IsActive { get; set; }

        [XmlAttribute]
        public string ISO_3166_2 { get; set; }

        /// <summary>
        /// Country, IsActive and ISO_3166_2 are ignored, so a region with only a country attached
        /// still counts as empty.
        /// </summary>
        public bool IsEmpty() {
            return RegionID == 0 &&
                   String.IsNullOrEmpty(RegionName);
        }

        /// <summary>
        /// Each country column creates a new Country through the copy constructor with an
        /// initializer, so fields set in earlier steps are kept. For example, if CountryID 7 is
        /// read and CountryCode follows, the code step keeps ID 7. IsActive falls back to true on
        /// DBNull, and without a CountryID column the name and code are still set on a default
        /// Country.
        /// </summary>
        public static Region Extract(IDataReader reader) {
            var region = new Region();
            if (Helper.HasColumn(reader, "RegionName"))
                region.RegionName = Helper.ConvertNull(reader["RegionName"], String.Empty);
            if (Helper.HasColumn(reader, "ISO_3166_2"))
                region.ISO_3166_2 = Helper.ConvertNull(reader["ISO_3166_2"], String.Empty);
            if (Helper.HasColumn(reader, "RegionID"))
                region.RegionID = Helper.ConvertNull(reader["RegionID"], 0);
            if (Helper.HasColumn(reader, "IsActive"))
                region.IsActive = Helper.ConvertNull(reader["IsActive"], true);
            if (Helper.HasColumn(reader, "CountryID"))
                region.Country = new Country {
                    CountryID = Helper.ConvertNull(reader["CountryID"], 0)
                };
            if (Helper.HasColumn(reader, "CountryName"))
                region.Country = new Country(region.Country) {
                    CountryName = Helper.ConvertNull(reader["CountryName"], String.Empty)
                };
            if (Helper.HasColumn(reader, "CountryCode"))
                region.Country = new Country(region.Country) {
                    CountryCode = Helper.ConvertNull(reader["CountryCode"], String.Empty)
                };
            return region;
        }

        /// <summary>
        /// Same mapping as the HasColumn overload, but column existence is checked against the
        /// caller's precomputed name set.
        /// </summary>
        public static Region Extract(IDataReader reader, HashSet<string> availableColumns) {
            var region = new Region();
            if (availableColumns.Contains("RegionName"))
                region.RegionName = Helper.ConvertNull(reader["RegionName"], String.Empty);
            if (availableColumns.Contains("ISO_3166_2"))
                region.ISO_3166_2 = Helper.ConvertNull(reader["ISO_3166_2"], String.Empty);
            if (availableColumns.Contains("RegionID"))
                region.RegionID = Helper.ConvertNull(reader["RegionID"], 0);
            if (availableColumns.Contains("IsActive"))
                region.IsActive = Helper.ConvertNull(reader["IsActive"], true);
            if (availableColumns.Contains("CountryID"))
                region.Country = new Country {
                    CountryID = Helper.ConvertNull(reader["CountryID"], 0)
                };
            if (availableColumns.Contains("CountryName")) {
                if (region.Country.IsEmpty())
                    region.Country = new Country()
                    {
                        CountryName = Helper.ConvertNull(reader["CountryName"], String.Empty)
                    };

                    region.Country = new Country(region.Country) {
                        CountryName = Helper.ConvertNull(reader["CountryName"], String.Empty)
                    };
            }

            if (availableColumns.Contains("CountryCode"))
                region.Country = new Country(region.Country) {
                    CountryCode = Helper.ConvertNull(reader["CountryCode"], String.Empty)
                };
            return region;
        }
        /// <summary>
        /// A null name yields an empty string, so display code never receives null.
        /// </summary>
        public override string ToString() {
            return RegionName ?? "";
        }
    }
}
