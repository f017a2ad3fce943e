/*
 * Holds one web link attached to a product for a given language, and maps it from the current
 * record of a data reader. The two Extract overloads set the same five fields and differ only in
 * how they decide whether a column exists. One probes each field through Utility.HasColumn; the
 * other uses a name set the caller built once for the result set.
 */
using System;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    /// <summary>
    /// Every property carries XmlAttribute, so XML serialization writes each URL as a single
    /// element with no child elements.
    /// </summary>
    [Serializable()]
    public class ProductURL
    {

        /// <summary>
        /// Gets / sets the product id with which this url is associated
        /// </summary>
        [XmlAttribute()]
        public long ProductID
        {
            get;
            set;
        }


        /// <summary>
        /// Gets / sets the URL identifier
        /// </summary>
        [XmlAttribute()]
        public long URLID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets / sets the URL
        /// </summary>
        [XmlAttribute()]
        public string URL
        {
            get;
            set;
        }

        /// <summary>
        /// Gets / sets the URL Title
        /// </summary>
        [XmlAttribute()]
        public string URLName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets / sets the unique id of the language with whom this URL is associated
        /// </summary>
        [XmlAttribute()]
        public int ISpecLanguageID
        {
            get;
            set;
        }

        /// <summary>
        /// Fields whose columns are absent keep their type defaults: 0 for the identifiers and null
        /// for the two strings. A present string column instead passes an empty string as its
        /// fallback. Neither overload catches exceptions, so reader or conversion errors go
        /// straight to the caller.
        /// </summary>
        public static ProductURL Extract(System.Data.IDataReader reader)
        {
            ProductURL url = new ProductURL();

            if (Utility.HasColumn(reader, "ProductID"))
                url.ProductID = Utility.ConvertNull<long>(reader["ProductID"], 0);

            if (Utility.HasColumn(reader, "URLID"))
                url.URLID = Utility.ConvertNull<long>(reader["URLID"], 0);

            if (Utility.HasColumn(reader, "URL"))
                url.URL = Utility.ConvertNull<string>(reader["URL"], string.Empty);

            if (Utility.HasColumn(reader, "URLName"))
                url.URLName = Utility.ConvertNull<string>(reader["URLName"], string.Empty);

            if (Utility.HasColumn(reader, "ISpecLanguageID"))
                url.ISpecLanguageID = Utility.ConvertNull<int>(reader["ISpecLanguageID"], 0);

            return url;
        }
        /// <summary>
        /// Trusts the set as given. A listed name missing from the reader makes the reader indexer
        /// throw to the caller, and an unlisted column is skipped even if the reader has it.
        /// </summary>
        public static ProductURL Extract(System.Data.IDataReader reader,System.Collections.Generic.HashSet<string> availableColumns)
        {

            ProductURL url = new ProductURL();

            if (availableColumns.Contains("ProductID"))
                url.ProductID = Utility.ConvertNull<long>(reader["ProductID"], 0);

            if (availableColumns.Contains("URLID"))
                url.URLID = Utility.ConvertNull<long>(reader["URLID"], 0);

            if (availableColumns.Contains("URL"))
                url.URL = Utility.ConvertNull<string>(reader["URL"], string.Empty);

            if (availableColumns.Contains("URLName"))
                url.URLName = Utility.ConvertNull<string>(reader["URLName"], string.Empty);

            if (availableColumns.Contains("ISpecLanguageID"))
                url.ISpecLanguageID = Utility.ConvertNull<int>(reader["ISpecLanguageID"], 0);

            return url;
        }
    }

}
