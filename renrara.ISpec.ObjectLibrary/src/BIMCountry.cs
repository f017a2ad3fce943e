/*
 * Holds one country's configuration: an id, code and name, two database names, and several service
 * and file addresses. ExtractBIMCountry fills it from the current data reader row, and ToString
 * gives a one-line summary of it.
 */
using System;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable()]
    public class BIMCountry
    {
        [XmlAttribute()]
        public int CountryID { get; set; }

        [XmlAttribute()]
        public string ISpecDB { get; set; }

        [XmlAttribute()]
        public string BIMDB { get; set; }

        [XmlAttribute()]
        public string CountryCode { get; set; }

        [XmlAttribute()]
        public string CountryName { get; set; }

        [XmlAttribute()]
        public string ServiceURL { get; set; }

        [XmlAttribute()]
        public string FileURL { get; set; }

        [XmlAttribute()]
        public string BIMServiceURL { get; set; }

        [XmlAttribute()]
        public string CombinedBIMServiceURL { get; set; }

        /// <summary>
        /// Each property is set only when its column exists, so missing columns leave null strings
        /// and a zero id. Any exception while reading makes the method return null rather than a
        /// partial object, so callers must check for null.
        /// </summary>
        public static BIMCountry ExtractBIMCountry(IDataReader reader)
        {
            try
            {
                BIMCountry o = new BIMCountry();
                if (Utility.HasColumn(reader, "CountryID"))
                    o.CountryID = Utility.ConvertNull<int>(reader["CountryID"], 0);

                if (Utility.HasColumn(reader, "CountryCode"))
                    o.CountryCode = Utility.ConvertNull<string>(reader["CountryCode"], string.Empty);

                if (Utility.HasColumn(reader, "CountryName"))
                    o.CountryName = Utility.ConvertNull<string>(reader["CountryName"], string.Empty);

                if (Utility.HasColumn(reader, "ISpecDB"))
                    o.ISpecDB = Utility.ConvertNull<string>(reader["ISpecDB"], string.Empty);

                if (Utility.HasColumn(reader, "BIMDB"))
                    o.BIMDB = Utility.ConvertNull<string>(reader["BIMDB"], string.Empty);

                if (Utility.HasColumn(reader, "ServiceURL"))
                    o.ServiceURL = Utility.ConvertNull<string>(reader["ServiceURL"], string.Empty);

                if (Utility.HasColumn(reader, "FileURL"))
                    o.FileURL = Utility.ConvertNull<string>(reader["FileURL"], string.Empty);

                if (Utility.HasColumn(reader, "BIMServiceURL"))
                    o.BIMServiceURL = Utility.ConvertNull<string>(reader["BIMServiceURL"], string.Empty);

                if (Utility.HasColumn(reader, "CombinedBIMServiceURL"))
                    o.CombinedBIMServiceURL = Utility.ConvertNull<string>(reader["CombinedBIMServiceURL"], string.Empty);

                return o;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Prints seven of the nine properties; BIMServiceURL and CombinedBIMServiceURL are left
        /// out. CountryID 5 starts the text as "ID: [5]; Code: [...]".
        /// </summary>
        public override string ToString()
        {
            return string.Format("ID: [{0}]; Code: [{1}]; Name: [{2}]; Service: [{3}]; FileURL: [{4}]; ISpecDB: [{5}]; BIMDB: [{6}]",
                CountryID, CountryCode, CountryName, ServiceURL, FileURL, ISpecDB, BIMDB);
        }
    }
}
