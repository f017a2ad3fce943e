/*
 * Represents one imported hardware schedule: project and version identifiers, revision and import
 * dates, and a list of HardwareSet groups. The two Extract overloads fill only the scalar fields
 * from a data row, one checking columns with Helper.HasColumn and one against a column list the
 * caller supplies. HardwareSets comes back empty from both and must be filled by the caller. XML
 * serialization writes the scalar fields as attributes and the sets as an array.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite.Hardware
{
    /// <summary>
    /// Encapsulates a Hardware Document (Hardware Schedule)
    /// </summary>
    [Serializable]
    public class HardwareDocument
    {
        #region Constructors
        public HardwareDocument()
        {
            // Starts with an empty set list; ToString reads HardwareSets.Count, so the property
            // must not be set to null.
            HardwareSets = new List<HardwareSet>();
        }
        #endregion

        #region Public Properties
        [XmlAttribute]
        public string Project { get; set; }

        [XmlAttribute]
        public int HardwareDocumentID { get; set; }

        /// <summary>
        /// The date the Hardware Document was Revised at Source.
        /// </summary>
        [XmlAttribute]
        public string RevisionDate { get; set; }

        /// <summary>
        /// The date the Hardware Document was Imported.
        /// </summary>
        [XmlAttribute]
        public DateTime ImportDate { get; set; }

        /// <summary>
        /// Gets the Project ID
        /// </summary>
        [XmlAttribute]
        public Int64 dkProjectID { get; set; }

        /// <summary>
        /// Gets the Project Version
        /// </summary>
        [XmlAttribute]
        public Int64 dkVersionID { get; set; }

        /// <summary>
        /// Gets the Version Name
        /// </summary>
        [XmlAttribute]
        public string VersionName { get; set; }
        #endregion

        #region Collections of Objects
        [XmlArray]
        public List<HardwareSet> HardwareSets { get; set; }
        #endregion

        #region Methods
        public override string ToString()
        {
            // Counts sets only, so a document straight from Extract reports 0 Hardware Sets.
            return $"Project: {Project} with Revision Date: {RevisionDate} and {HardwareSets.Count} Hardware Sets.";
        }
        #endregion Methods

        #region Database Interface
        /// <summary>
        /// Extracts a HardwareDocument From Database
        /// </summary>
        public static HardwareDocument Extract(IDataReader reader)
        {
            // A missing column leaves the default value: null strings, 0 for the IDs, and
            // DateTime.MinValue for ImportDate rather than today.
            HardwareDocument document = new HardwareDocument();

            //..1. Hardware Document ID
            if (Helper.HasColumn(reader, "HardwareDocumentID"))
            {
                document.HardwareDocumentID = Helper.ConvertNull<int>(reader["HardwareDocumentID"], 0);
            }

            if (Helper.HasColumn(reader, "dkProjectID"))
                document.dkProjectID = Helper.ConvertNull<Int64>(reader["dkProjectID"], 0);

            if (Helper.HasColumn(reader, "dkVersionID"))
                document.dkVersionID = Helper.ConvertNull<Int64>(reader["dkVersionID"], 0);

            if (Helper.HasColumn(reader, "VersionName"))
                document.VersionName = Helper.ConvertNull<string>(reader["VersionName"], string.Empty);

            if (Helper.HasColumn(reader, "Project"))
                document.Project = Helper.ConvertNull<string>(reader["Project"], string.Empty);

            if (Helper.HasColumn(reader, "ImportDate"))
                document.ImportDate = Helper.ConvertNull<DateTime>(reader["ImportDate"], DateTime.Today);

            //..2. Revision Date
            if (Helper.HasColumn(reader, "RevisionDate"))
            {
                // RevisionDate is kept as text, so its fallback is today's date turned into a
                // string in the current culture's default format, time part included.
                document.RevisionDate = Helper.ConvertNull<string>(reader["RevisionDate"], DateTime.Today.ToString());
            }

            return document;
        }

        /// <summary>
        /// Extracts a HardwareDocument From Database with cached available columns
        /// </summary>
        public static HardwareDocument Extract(IDataReader reader, List<string> availableColumns)
        {
            // Same field mapping as the overload above. The caller-built list replaces the per-row
            // Helper.HasColumn calls, and names are matched case-sensitively.
            HardwareDocument document = new HardwareDocument();

            //..1. Hardware Document ID
            if (availableColumns.Contains("HardwareDocumentID"))
            {
                document.HardwareDocumentID = Helper.ConvertNull<int>(reader["HardwareDocumentID"], 0);
            }

            if (availableColumns.Contains("dkProjectID"))
                document.dkProjectID = Helper.ConvertNull<Int64>(reader["dkProjectID"], 0);

            if (availableColumns.Contains("dkVersionID"))
                document.dkVersionID = Helper.ConvertNull<Int64>(reader["dkVersionID"], 0);

            if (availableColumns.Contains("VersionName"))
                document.VersionName = Helper.ConvertNull<string>(reader["VersionName"], string.Empty);

            if (availableColumns.Contains("Project"))
                document.Project = Helper.ConvertNull<string>(reader["Project"], string.Empty);

            if (availableColumns.Contains("ImportDate"))
                document.ImportDate = Helper.ConvertNull<DateTime>(reader["ImportDate"], DateTime.Today);

            //..2. Revision Date
            if (availableColumns.Contains("RevisionDate"))
            {
                document.RevisionDate = Helper.ConvertNull<string>(reader["RevisionDate"], DateTime.Today.ToString());
            }

            return document;
        }
        #endregion
    } 
}
