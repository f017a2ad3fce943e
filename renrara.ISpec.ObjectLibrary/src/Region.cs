/*
 * Represents a geographic region as a value type that carries its Country and serializes to XML.
 * Both Extract overloads fill it from the reader's current row column by column. They build the
 * nested Country in steps: the id creates it, then the name and the code are each added by copying
 * the previous Country and setting one more field.
 */
using renrara.ISpec.ObjectLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public struct Region : ICloneable
    {
        /// <summary>
        /// Copies the five properties one by one, which gives the same result as assigning one
        /// Region value to another.
        /// </summary>
        public Region(Region region)
        {
            RegionID = region.RegionID;
            RegionName = region.RegionName;
            IsActive = region.IsActive;
            Country = region.Country;
            ISO_3166_2 = region.ISO_3166_2;
        }

        /// <summary>
        /// For a struct, MemberwiseClone returns a boxed shallow copy as object, which callers must
        /// unbox back to Region.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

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
        /// True only when the id is 0 and the name is null or empty. For example, new Region()
        /// counts as empty, but a Region with RegionID 0 and RegionName "North" does not.
        /// </summary>
        public bool IsEmpty()
        {
            return (RegionID == 0 && string.IsNullOrEmpty(RegionName));
        }

        public static Region Extract(IDataReader reader)
        {
            Region region = new Region();

            if (Utility.HasColumn(reader, "RegionName"))
            {
                region.RegionName = Utility.ConvertNull(reader["RegionName"], string.Empty);
            }
            if (Utility.HasColumn(reader, "ISO_3166_2"))
            {
                region.ISO_3166_2 = Utility.ConvertNull(reader["ISO_3166_2"], string.Empty);
            }
            if (Utility.HasColumn(reader, "RegionID"))
            {
                region.RegionID = Utility.ConvertNull(reader["RegionID"], 0);
            }
            if (Utility.HasColumn(reader, "IsActive"))
            {
                // True is the fallback passed to ConvertNull, whereas a missing IsActive column
                // skips this line and leaves IsActive false, the bool default.
                region.IsActive = Utility.ConvertNull(reader["IsActive"], true);
            }
            if (Utility.HasColumn(reader, "CountryID"))
            {
                region.Country = new Country()
                {
                    CountryID = Utility.ConvertNull(reader["CountryID"], 0)
                };
            }
            // Uses the copy constructor plus an initializer so that the CountryID set just above
            // is kept while the name is added.
            if (Utility.HasColumn(reader, "CountryName"))
            {
                region.Country = new Country(region.Country)
                {
                    CountryName = Utility.ConvertNull(reader["CountryName"], string.Empty)
                };
            }
            if (Utility.HasColumn(reader, "CountryCode"))
            {
                region.Country = new Country(region.Country)
                {
                    CountryCode = Utility.ConvertNull(reader["CountryCode"], string.Empty)
                };
            }
            return region;
        }

        public static Region Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            Region region = new Region();
            if (availableColumns.Contains("RegionName"))
            {
                region.RegionName = Utility.ConvertNull(reader["RegionName"], string.Empty);
            }
            if (availableColumns.Contains("ISO_3166_2"))
            {
                region.ISO_3166_2 = Utility.ConvertNull(reader["ISO_3166_2"], string.Empty);
            }
            if (availableColumns.Contains("RegionID"))
            {
                region.RegionID = Utility.ConvertNull(reader["RegionID"], 0);
            }
            if (availableColumns.Contains("IsActive"))
            {
                region.IsActive = Utility.ConvertNull(reader["IsActive"], true);
            }
            if (availableColumns.Contains("CountryID"))
            {
                region.Country = new Country()
                {
                    CountryID = Utility.ConvertNull(reader["CountryID"], 0)
                };
            }
            if (availableColumns.Contains("CountryName"))
            {
                // When Country is still empty, a Country holding only the name is created first,
                // and the copy below then sets the same name on it again.
                if (region.Country.IsEmpty())
                {
                    region.Country = new Country()
                    {
                        CountryName = Utility.ConvertNull(reader["CountryName"], string.Empty)
                    };
                }
                region.Country = new Country(region.Country)
                {
                    CountryName = Utility.ConvertNull(reader["CountryName"], string.Empty)
                };
            }
            if (availableColumns.Contains("CountryCode"))
            {
                region.Country = new Country(region.Country)
                {
                    CountryCode = Utility.ConvertNull(reader["CountryCode"], string.Empty)
                };
            }
            return region;
        }

        /// <summary>
        /// Returns the region name, or an empty string rather than null when no name was set.
        /// </summary>
        public override string ToString()
        {
            return RegionName ?? "";
        }
    }
}
