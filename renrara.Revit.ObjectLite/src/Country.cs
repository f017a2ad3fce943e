using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite
{
    /// <summary>
    /// Represents a model for the RENRARA COUNTRIES table.
    /// </summary>
    [Serializable]
    public class Country
    {
        /// <summary>
        /// The internal identifier for this country record.
        /// </summary>
        [XmlAttribute]
        public int CountryIdx { get; set; }

        /// <summary>
        /// The friendly name of the country.
        /// </summary>
        [XmlAttribute]
        public string CountryName { get; set; } = string.Empty;

        /// <summary>
        /// The friendly name of the database for the country, BIM Library.
        /// </summary>
        [XmlAttribute]
        public string BIMDB { get; set; } = string.Empty;

        /// <summary>
        /// The friendly name of the database for the country in ISpecification.
        /// </summary>
        [XmlAttribute]
        public string ISpecDB { get; set; } = string.Empty;

        /// <summary>
        /// The maintained website for the relevant country.
        /// </summary>
        [XmlAttribute]
        public string Website { get; set; } = string.Empty;

        /// <summary>
        /// The country code, using the 2 digit format.
        /// </summary>
        [XmlAttribute]
        public string CountryCode { get; set; } = string.Empty;

        /// <summary>
        /// The URL for access the Revit family back-end.
        /// </summary>
        [XmlAttribute]
        public string ServiceURL { get; set; } = string.Empty;

        /// <summary>
        /// The URL for accessing the Revit Furniture back-end.
        /// </summary>
        [XmlAttribute]
        public string BIMServiceURL { get; set; } = string.Empty;

        /// <summary>
        /// The URL for accessing the Revit combined family and furniture back-end.
        /// </summary>
        [XmlAttribute]
        public string CombinedBIMServiceURL { get; set; } = string.Empty;

        /// <summary>
        /// The URL that files are downloaded from.
        /// </summary>
        [XmlAttribute]
        public string FileURL { get; set; } = string.Empty;

        /// <summary>
        /// The Enscape 3D API Key.
        /// </summary>
        [XmlAttribute]
        public string EWID { get; set; } = string.Empty;

        /// <summary>
        /// The Enscape 3D Client Secret.
        /// </summary>
        [XmlAttribute]
        public string EWSecret { get; set; } = string.Empty;

        /// <summary>
        /// The Spec-Up API Key.
        /// </summary>
        [XmlAttribute]
        public string ISpecID { get; set; } = string.Empty;

        /// <summary>
        /// The Spec-Up Client Secret.
        /// </summary>
        [XmlAttribute]
        public string ISpecSecret { get; set; } = string.Empty;

        /// <summary>
        /// The URL for accessing the API that contains country-specific configuration values.
        /// </summary>
        [XmlAttribute]
        public string APIURL { get; set; } = string.Empty;

        /// <summary>
        /// The URL for accessing the token verification REST web api function.
        /// </summary>
        [XmlAttribute]
        public string TokenVerificationURL { get; set; }

        /// <summary>
        /// Extracts country information from the database reader object.
        /// </summary>
        /// <param name="reader">Database connection object</param>
        /// <returns>Populated object with the current records information.</returns>
        public static Country Extract(IDataReader reader)
        {
            // A new instance starts with every string empty except TokenVerificationURL, which has
            // no initializer and starts as null. Any column the reader lacks keeps that starting
            // value.
            Country c = new Country();

            // An exception thrown while reading ends the try block and is swallowed. The caller
            // then gets an object holding only the fields assigned before the failure.
            try
            {
                // Each column is read only when Helper.HasColumn reports it. This lets the same
                // method serve queries that select only part of the table.
                if (Helper.HasColumn(reader, "BIMDB"))
                {
                    c.BIMDB = Helper.ConvertNull(reader["BIMDB"], string.Empty);
                }

                if (Helper.HasColumn(reader, "ISpecDB"))
                {
                    c.ISpecDB = Helper.ConvertNull(reader["ISpecDB"], string.Empty);
                }

                if (Helper.HasColumn(reader, "CountryName"))
                {
                    c.CountryName = Helper.ConvertNull(reader["CountryName"], string.Empty);
                }

                if (Helper.HasColumn(reader, "Website"))
                {
                    c.Website = Helper.ConvertNull(reader["Website"], string.Empty);
                }

                if (Helper.HasColumn(reader, "CountryCode"))
                {
                    c.CountryCode = Helper.ConvertNull(reader["CountryCode"], string.Empty);
                }

                if (Helper.HasColumn(reader, "ServiceURL"))
                {
                    c.ServiceURL = Helper.ConvertNull(reader["ServiceURL"], string.Empty);
                }

                if (Helper.HasColumn(reader, "FileURL"))
                {
                    c.FileURL = Helper.ConvertNull(reader["FileURL"], string.Empty);
                }

                if (Helper.HasColumn(reader, "APIURL"))
                {
                    c.APIURL = Helper.ConvertNull(reader["APIURL"], string.Empty);
                }

                // The database column is CountryID while the property is CountryIdx. 0 is the
                // fallback passed for this column.
                if (Helper.HasColumn(reader, "CountryID"))
                {
                    c.CountryIdx = Helper.ConvertNull(reader["CountryID"], 0);
                }

                if (Helper.HasColumn(reader, "CombinedBIMServiceURL"))
                {
                    c.CombinedBIMServiceURL = Helper.ConvertNull(reader["CombinedBIMServiceURL"], string.Empty);
                }

                if (Helper.HasColumn(reader, "BIMServiceURL"))
                {
                    c.BIMServiceURL = Helper.ConvertNull(reader["BIMServiceURL"], string.Empty);
                }

                if (Helper.HasColumn(reader, "EWID"))
                {
                    c.EWID = Helper.ConvertNull(reader["EWID"], string.Empty);
                }

                if (Helper.HasColumn(reader, "EWSecret"))
                {
                    c.EWSecret = Helper.ConvertNull(reader["EWSecret"], string.Empty);
                }

                if (Helper.HasColumn(reader, "ISpecID"))
                {
                    c.ISpecID = Helper.ConvertNull(reader["ISpecID"], string.Empty);
                }

                if (Helper.HasColumn(reader, "ISpecSecret"))
                {
                    c.ISpecSecret = Helper.ConvertNull(reader["ISpecSecret"], string.Empty);
                }

                if (Helper.HasColumn(reader, "TokenVerificationURL"))
                {
                    // This is the only read that can replace TokenVerificationURL's initial null.
                    // string.Empty is passed as the fallback.
                    c.TokenVerificationURL = Helper.ConvertNull(reader["TokenVerificationURL"], string.Empty);
                }
            }
            catch { }
            // Never returns null, even when every read failed.
            return c;
        }

        /// <summary>
        /// Extracts country information from the database reader object.
        /// </summary>
        /// <param name="reader">Database connection object</param>
        /// <returns>Populated object with the current records information.</returns>
        public static Country Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            // Same mapping as the single-argument overload, but column presence is checked against
            // a set the caller supplies. That set can be built once and reused for every row of a
            // result set. Lookups follow the set's own comparer, so names must match its case
            // rules.
            Country c = new Country();

            // A null availableColumns makes the first Contains throw NullReferenceException. That
            // exception is swallowed here, so the result is a Country with only its initial
            // values.
            try
            {
                // Only the set is consulted. A name in the set that the reader lacks makes the
                // indexer throw, which stops extraction at that column.
                if (availableColumns.Contains("BIMDB"))
                {
                    c.BIMDB = Helper.ConvertNull(reader["BIMDB"], string.Empty);
                }

                if (availableColumns.Contains("ISpecDB"))
                {
                    c.ISpecDB = Helper.ConvertNull(reader["ISpecDB"], string.Empty);
                }

                if (availableColumns.Contains("CountryName"))
                {
                    c.CountryName = Helper.ConvertNull(reader["CountryName"], string.Empty);
                }

                if (availableColumns.Contains("Website"))
                {
                    c.Website = Helper.ConvertNull(reader["Website"], string.Empty);
                }

                if (availableColumns.Contains("CountryCode"))
                {
                    c.CountryCode = Helper.ConvertNull(reader["CountryCode"], string.Empty);
                }

                if (availableColumns.Contains("ServiceURL"))
                {
                    c.ServiceURL = Helper.ConvertNull(reader["ServiceURL"], string.Empty);
                }

                if (availableColumns.Contains("FileURL"))
                {
                    c.FileURL = Helper.ConvertNull(reader["FileURL"], string.Empty);
                }

                if (availableColumns.Contains("APIURL"))
                {
                    c.APIURL = Helper.ConvertNull(reader["APIURL"], string.Empty);
                }

                if (availableColumns.Contains("CountryID"))
                {
                    c.CountryIdx = Helper.ConvertNull(reader["CountryID"], 0);
                }

                if (availableColumns.Contains("CombinedBIMServiceURL"))
                {
                    c.CombinedBIMServiceURL = Helper.ConvertNull(reader["CombinedBIMServiceURL"], string.Empty);
                }

                if (availableColumns.Contains("BIMServiceURL"))
                {
                    c.BIMServiceURL = Helper.ConvertNull(reader["BIMServiceURL"], string.Empty);
                }

                if (availableColumns.Contains("EWID"))
                {
                    c.EWID = Helper.ConvertNull(reader["EWID"], string.Empty);
                }

                if (availableColumns.Contains("EWSecret"))
                {
                    c.EWSecret = Helper.ConvertNull(reader["EWSecret"], string.Empty);
                }

                if (availableColumns.Contains("ISpecID"))
                {
                    c.ISpecID = Helper.ConvertNull(reader["ISpecID"], string.Empty);
                }

                if (availableColumns.Contains("ISpecSecret"))
                {
                    c.ISpecSecret = Helper.ConvertNull(reader["ISpecSecret"], string.Empty);
                }

                if (availableColumns.Contains("TokenVerificationURL"))
                {
                    c.TokenVerificationURL = Helper.ConvertNull(reader["TokenVerificationURL"], string.Empty);
                }
            }
            catch { }
            return c;
        }

        /// <summary>
        /// Converts this objects internal state into an encapsulating string.
        /// </summary>
        /// <returns>String representation of the object.</returns>
        public override string ToString()
        {
            // Only the id, code, name and three URLs are written, and the key and secret fields
            // are left out. For example: ID:5|Code:NZ|Name:New Zealand|Service:[]|File:[]|API:[]
            // when the URLs are unset.
            try
            {
                return string.Format("ID:{0}|Code:{1}|Name:{2}|Service:[{3}]|File:[{4}]|API:[{5}]",
                    CountryIdx,
                    CountryCode,
                    CountryName,
                    ServiceURL,
                    FileURL,
                    APIURL);
            }
            catch { return string.Empty; }
        }
    }
}
