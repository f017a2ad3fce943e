/*
 * Holds one country's database names, service and file URLs and credential fields as XML
 * attributes, and can build itself from a data row. Extract copies only the columns that
 * Utility.HasColumn reports on the reader, so a query may return any subset of them. Properties
 * for absent columns keep their defaults: null for strings and 0 for CountryIdx. Each present
 * value goes through Utility.ConvertNull, with string.Empty or 0 as the fallback. ToString gives a
 * short summary of identity and endpoints.
 */
namespace AutoUpdate.Classes
{
    using System;
    using System.Data;
    using System.Xml.Serialization;

    [Serializable]
    public class Country

    {

        [XmlAttribute]
        public string CountryName { get; set; }
        [XmlAttribute]
        public string BIMDB { get; set; }
        [XmlAttribute]
        public string ISpecDB { get; set; }
        [XmlAttribute]
        public int CountryIdx { get; set; }
        [XmlAttribute]
        public string Website { get; set; }
        [XmlAttribute]
        public string CountryCode { get; set; }
        [XmlAttribute]
        public string ServiceURL { get; set; }

        [XmlAttribute]
        public string BIMServiceURL { get; set; }

        [XmlAttribute]
        public string CombinedBIMServiceURL { get; set; }

        [XmlAttribute]
        public string FileURL { get; set; }
        [XmlAttribute]
        public string EWID { get; set; }
        [XmlAttribute]
        public string EWSecret { get; set; }
        [XmlAttribute]
        public string ISpecID { get; set; }
        [XmlAttribute]
        public string ISpecSecret { get; set; }
        [XmlAttribute]
        public string TokenVerificationURL { get; set; }
        [XmlAttribute]
        public string APIURL { get; set; }
        /// <summary>
        /// Reads only the reader's current row and never calls Read, so the caller must put the
        /// reader on a row first; the reader is not advanced or closed here.
        /// </summary>
        public static Country Extract(IDataReader reader)
        {
            var _country = new Country();
            // One try covers every column, so if a lookup or conversion throws, the later columns
            // are skipped and the caller still gets the partly filled object with no error.
            try
            {
                if (Utility.HasColumn(reader, "BIMDB"))
                {
                    _country.BIMDB = Utility.ConvertNull(reader["BIMDB"], string.Empty);

                }

                if (Utility.HasColumn(reader, "ISpecDB"))
                {
                    _country.ISpecDB = Utility.ConvertNull(reader["ISpecDB"], string.Empty);

                }

                if (Utility.HasColumn(reader, "CountryName"))
                {
                    _country.CountryName =  Utility.ConvertNull(reader["CountryName"], string.Empty);

                }

                if (Utility.HasColumn(reader, "Website"))
                {
                    _country.Website = Utility.ConvertNull(reader["Website"], string.Empty);

                }

                if (Utility.HasColumn(reader, "CountryCode"))
                {
                    _country.CountryCode = Utility.ConvertNull(reader["CountryCode"], string.Empty);

                }
                if (Utility.HasColumn(reader, "ServiceURL"))
                {

                    _country.ServiceURL = Utility.ConvertNull(reader["ServiceURL"], string.Empty);

                }

                if (Utility.HasColumn(reader, "FileURL"))
                {
                    _country.FileURL = Utility.ConvertNull(reader["FileURL"], string.Empty);

                }
                // The source column is CountryID while the property is CountryIdx, and the
                // fallback given is 0 rather than an empty string.
                if (Utility.HasColumn(reader, "CountryID"))
                {
                    _country.CountryIdx = Utility.ConvertNull(reader["CountryID"], 0);

                }
                // Both the combined and the plain BIM service URLs are read separately; neither
                // falls back to the other.
                if (Utility.HasColumn(reader, "CombinedBIMServiceURL"))
                {

                    _country.CombinedBIMServiceURL = Utility.ConvertNull(reader["CombinedBIMServiceURL"], string.Empty);

                }
                if (Utility.HasColumn(reader, "BIMServiceURL"))
                {

                    _country.BIMServiceURL = Utility.ConvertNull(reader["BIMServiceURL"], string.Empty);

                }

                if (Utility.HasColumn(reader, "EWID"))
                {
                    _country.EWID = Utility.ConvertNull(reader["EWID"], string.Empty);

                }

                if (Utility.HasColumn(reader, "EWSecret"))
                {
                    _country.EWSecret = Utility.ConvertNull(reader["EWSecret"], string.Empty);

                }

                if (Utility.HasColumn(reader, "ISpecID"))
                {
                    _country.ISpecID = Utility.ConvertNull(reader["ISpecID"], string.Empty);

                }

                if (Utility.HasColumn(reader, "ISpecSecret"))
                {
                    _country.ISpecSecret = Utility.ConvertNull(reader["ISpecSecret"], string.Empty);

                }

                if (Utility.HasColumn(reader, "TokenVerificationURL"))
                {
                    _country.TokenVerificationURL = Utility.ConvertNull(reader["TokenVerificationURL"], string.Empty);

                }

                if (Utility.HasColumn(reader, "APIURL"))
                {
                    _country.APIURL = Utility.ConvertNull(reader["APIURL"], string.Empty);

                }


            }
            catch (Exception) { }
            // Reached after success or after a swallowed exception, so the result is never null.
            return _country;
        }
        /// <summary>
        /// For CountryIdx 2, code AB and name Alpha it yields
        /// ID:2|Code:AB|Name:Alpha|Service:[...]|File:[...]; null strings print as empty, and
        /// database names and credential fields are left out.
        /// </summary>
        public override string ToString()
        {
            // A formatting failure gives an empty string instead of an exception.
            try
            {
                return string.Format("ID:{0}|Code:{1}|Name:{2}|Service:[{3}]|File:[{4}]", this.CountryIdx, this.CountryCode, this.CountryName, this.ServiceURL, this.FileURL);
            }

            catch { return string.Empty; }
        }
    }
}
