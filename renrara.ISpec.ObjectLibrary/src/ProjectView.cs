/*
 * Holds one user's flags for a project, filled from a database row and serialized with each
 * property as an XML attribute. Both extract methods build a fresh instance and set only the
 * columns that are present, either testing each with Utility.HasColumn or checking a
 * caller-supplied name set. Any exception during the reads makes them return null instead of
 * throwing, so callers must check the result for null.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public sealed class ProjectView : IBaseProject
    {
        #region Properties
        [XmlAttribute]
        public long ProjectID { get; set; }
        [XmlAttribute]
        public long UserID { get; set; }
        [XmlAttribute]
        public bool CanView { get; set; }
        [XmlAttribute]
        public bool ProjectNote { get; set; }
        [XmlAttribute]
        public bool DoorNote { get; set; }
        [XmlAttribute]
        public bool HWSetNote { get; set; }
        [XmlAttribute]
        public bool HWSetItemNote { get; set; }
        /// <summary>
        /// Neither extract method reads a CreateDate column, so after extraction it stays at
        /// default(DateTime) until a caller sets it.
        /// </summary>
        [XmlAttribute]
        public DateTime CreateDate { get; set; }

        #endregion

        #region Static Methods
        
        /// <summary>
        /// Checks each column with Utility.HasColumn. An absent flag stays false, and false is also
        /// the fallback handed to ConvertNull, so the two cases look alike.
        /// </summary>
        public static ProjectView ExtractProjectView(IDataReader reader)
        {
            // Any exception from the reads or conversions below is swallowed and turned into a
            // null result, and its details are discarded.
            try
            {
                ProjectView projectView = new ProjectView();
                if (Utility.HasColumn(reader, "ProjectID"))
                {
                    projectView.ProjectID = Utility.ConvertNull(reader["ProjectID"], 0L);
                }
                if (Utility.HasColumn(reader, "UserID"))
                {
                    projectView.UserID = Utility.ConvertNull(reader["UserID"], 0L);
                }
                if (Utility.HasColumn(reader, "CanView"))
                {
                    projectView.CanView = Utility.ConvertNull(reader["CanView"], false);
                }
                if (Utility.HasColumn(reader, "DoorNote"))
                {
                    projectView.DoorNote = Utility.ConvertNull(reader["DoorNote"], false);
                }
                if (Utility.HasColumn(reader, "HWSetItemNote"))
                {
                    projectView.HWSetItemNote = Utility.ConvertNull(reader["HWSetItemNote"], false);
                }
                if (Utility.HasColumn(reader, "HWSetNote"))
                {
                    projectView.HWSetNote = Utility.ConvertNull(reader["HWSetNote"], false);
                }
                if (Utility.HasColumn(reader, "ProjectNote"))
                {
                    projectView.ProjectNote = Utility.ConvertNull(reader["ProjectNote"], false);
                }
                return projectView;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Same mapping, driven by availableColumns. A null set, or a listed name the reader lacks,
        /// throws inside the try and so also comes back as null rather than as an exception.
        /// </summary>
        public static ProjectView Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            try
            {
                ProjectView projectView = new ProjectView();
                if (availableColumns.Contains("ProjectID"))
                {
                    projectView.ProjectID = Utility.ConvertNull(reader["ProjectID"], 0L);
                }
                if (availableColumns.Contains("UserID"))
                {
                    projectView.UserID = Utility.ConvertNull(reader["UserID"], 0L);
                }
                if (availableColumns.Contains("CanView"))
                {
                    projectView.CanView = Utility.ConvertNull(reader["CanView"], false);
                }
                if (availableColumns.Contains("DoorNote"))
                {
                    projectView.DoorNote = Utility.ConvertNull(reader["DoorNote"], false);
                }
                if (availableColumns.Contains("HWSetItemNote"))
                {
                    projectView.HWSetItemNote = Utility.ConvertNull(reader["HWSetItemNote"], false);
                }
                if (availableColumns.Contains("HWSetNote"))
                {
                    projectView.HWSetNote = Utility.ConvertNull(reader["HWSetNote"], false);
                }
                if (availableColumns.Contains("ProjectNote"))
                {
                    projectView.ProjectNote = Utility.ConvertNull(reader["ProjectNote"], false);
                }
                return projectView;
            }
            catch
            {
                return null;
            }
        }
        #endregion
    }
}
