/*
 * Maps a report option row from an IDataReader onto a ReportOption and formats it for display.
 * Extract fills each property only for columns that Utility.HasColumn reports on the current row,
 * so a query may return any subset of columns. It never fills the Language reference, and it
 * returns null instead of throwing when reading a row fails.
 */
using System;
using System.Data;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable()]
    public class ReportOption
    {
        #region Properties
        /// <summary>
        /// ReportOptionID [ReportOptionID] INT
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public int ReportOptionID { get; set; }
        /// <summary>
        /// ISpecLanguageID [ISpecLanguageID] INT
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public int ISpecLanguageID { get; set; }
        /// <summary>
        /// OptionCode [OptionCode] NVARCHAR(15)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public String OptionCode { get; set; }
        /// <summary>
        /// OptionName [OptionName] NVARCHAR(15)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public String OptionName { get; set; }
        /// <summary>
        /// OptionDescription [OptionDescription] NVARCHAR(15)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public String OptionDescription { get; set; }
        /// <summary>
        /// ISpecControlName [ISpecControlName] NVARCHAR(50)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public String ISpecControlName { get; set; }
        /// <summary>
        ///  Language [ISpecLanguageID]
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ISpecLanguage Language { get; set; }
        #endregion

        #region Extractors
        /// <summary>
        /// Reads the reader's current row only, so the caller must already have advanced it with
        /// Read(). A missing column leaves an int property at 0 and a string at null, while a
        /// present column passes 0 or String.Empty as the fallback to Utility.ConvertNull. Any
        /// exception is swallowed and null returned, so callers must check the result.
        /// </summary>
        public static ReportOption Extract(IDataReader reader)
        {
            try
            {
                ReportOption o = new ReportOption();

                if (Utility.HasColumn(reader, "ReportOptionID"))
                    o.ReportOptionID = Utility.ConvertNull(reader["ReportOptionID"], 0);
                if (Utility.HasColumn(reader, "ISpecLanguageID"))
                    o.ISpecLanguageID = Utility.ConvertNull(reader["ISpecLanguageID"], 0);
                if (Utility.HasColumn(reader, "OptionCode"))
                    o.OptionCode = Utility.ConvertNull(reader["OptionCode"], String.Empty);
                if (Utility.HasColumn(reader, "OptionName"))
                    o.OptionName = Utility.ConvertNull(reader["OptionName"], String.Empty);
                if (Utility.HasColumn(reader, "OptionDescription"))
                    o.OptionDescription = Utility.ConvertNull(reader["OptionDescription"], String.Empty);
                if (Utility.HasColumn(reader, "ISpecControlName"))
                    o.ISpecControlName = Utility.ConvertNull(reader["ISpecControlName"], String.Empty);

                return o;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Produces one pipe-separated line, e.g. ID 4 with code "PDF" gives "ReportOptionID:
        /// 4|Code: [PDF]|Name: [...]|...". ISpecLanguageID and Language are left out, so two
        /// options that differ only by language print the same.
        /// </summary>
        public override string ToString()
        {
            return String.Format("ReportOptionID: {0}|Code: [{1}]|Name: [{2}]|Desc: [{3}]|Control Name: [{4}]",
                new object[]{
                        ReportOptionID,
                        OptionCode,
                        OptionName,
                        OptionDescription,
                        ISpecControlName});
        }
        #endregion
    }
}
