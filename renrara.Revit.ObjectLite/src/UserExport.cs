using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite
{
    /// <summary>
    /// Represents a structured object for the USEREXPORTS table
    /// </summary>
    [Serializable]
    public class UserExport
    {
        /// <summary>
        /// The UserID of the user who made this export entry.
        /// </summary>
        [XmlAttribute]
        public long UserID { get; set; }

        /// <summary>
        /// The machine identifier for the computer that made this export entry.
        /// </summary>
        [XmlAttribute]
        public string MachineIdentifier { get; set; }

        /// <summary>
        /// The project identifier that was exported.
        /// </summary>
        [XmlAttribute]
        public string ProjectIdentifier { get; set; }

        /// <summary>
        /// The GUID of the project that was exported, as found within Revit.
        /// </summary>
        [XmlAttribute]
        public string ProjectGUID { get; set; }

        /// <summary>
        /// The name of the project that was exported.
        /// </summary>
        [XmlAttribute]
        public string ProjectName { get; set; }

        /// <summary>
        /// The date/time of the export.
        /// </summary>
        [XmlAttribute]
        public DateTime ExportDate { get; set; }

        /// <summary>
        /// The file location of the export.
        /// </summary>
        [XmlAttribute]
        public string FileLocation { get; set; }

        /// <summary>
        /// Extracts a model from the data reader provided.
        /// </summary>
        /// <param name="reader">Database connection reader object.</param>
        /// <returns>Populated object.</returns>
        public static UserExport Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            // No try/catch, so a null set throws NullReferenceException to the caller. A name in
            // the set that the reader lacks makes the indexer throw. Absent columns leave the
            // strings null, UserID 0 and ExportDate at default(DateTime).
            UserExport e = new UserExport();
            if (availableColumns.Contains("UserID"))
            {
                e.UserID = Helper.ConvertNull(reader["UserID"], (long)0);
            }
            if (availableColumns.Contains("MachineIdentifier"))
            {
                e.MachineIdentifier = Helper.ConvertNull(reader["MachineIdentifier"], string.Empty);
            }
            if (availableColumns.Contains("ProjectIdentifier"))
            {
                e.ProjectIdentifier = Helper.ConvertNull(reader["ProjectIdentifier"], string.Empty);
            }
            if (availableColumns.Contains("ProjectGUID"))
            {
                e.ProjectGUID = Helper.ConvertNull(reader["ProjectGUID"], string.Empty);
            }
            if (availableColumns.Contains("ProjectName"))
            {
                e.ProjectName = Helper.ConvertNull(reader["ProjectName"], string.Empty);
            }
            if (availableColumns.Contains("ExportDate"))
            {
                // The fallback equals default(DateTime), so a null ExportDate and an absent column
                // give the same value.
                e.ExportDate = Helper.ConvertNull(reader["ExportDate"], DateTime.MinValue);
            }
            if (availableColumns.Contains("FileLocation"))
            {
                e.FileLocation = Helper.ConvertNull(reader["FileLocation"], string.Empty);
            }
            return e;
        }
    }
}
