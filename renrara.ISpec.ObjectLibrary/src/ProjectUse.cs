/*
 * Represents one user's session on a project, with open and close times and an IsOpen flag. It is
 * filled from a reader row whose column names the caller supplies as a set, and columns missing
 * from the set leave their property at the type default.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace renrara.ISpec.ObjectLibrary
{
    /// <summary>
    /// Data transfer object for project usage info
    /// </summary>
    [Serializable()]
    public sealed class ProjectUse : IBaseProject
    {
        #region [XML fields]
        [System.Xml.Serialization.XmlAttribute]
        public long ProjectID
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public long UserID
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public DateTime OpenDateTime
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public DateTime CloseDateTime
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public bool IsOpen
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Extracts a object from IDataReader
        /// </summary>
        /// <param name="reader">IDataReader with data in it</param>
        /// <returns>Object</returns>
        public static ProjectUse Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            // Only the set overload exists here, and there is no try/catch, so a reader or
            // conversion error reaches the caller.
            var pu = new ProjectUse();

            if (availableColumns.Contains("ProjectID"))
            {
                // The (long) cast makes ConvertNull's generic argument infer as long; a bare 0
                // would infer int.
                pu.ProjectID = Utility.ConvertNull(reader["ProjectID"], (long)0);
            }
            if (availableColumns.Contains("UserID"))
            {
                pu.UserID = Utility.ConvertNull(reader["UserID"], (long)0);
            }
            if (availableColumns.Contains("OpenDateTime"))
            {
                pu.OpenDateTime = Utility.ConvertNull(reader["OpenDateTime"], DateTime.MinValue);
            }
            if (availableColumns.Contains("CloseDateTime"))
            {
                // DateTime.MinValue equals default(DateTime), so a missing column and the fallback
                // give the same value.
                pu.CloseDateTime = Utility.ConvertNull(reader["CloseDateTime"], DateTime.MinValue);
            }
            if (availableColumns.Contains("IsOpen"))
            {
                // Fallback false matches the bool default, so a missing IsOpen column and the
                // fallback agree.
                pu.IsOpen = Utility.ConvertNull(reader["IsOpen"], false);
            }

            return pu;
        }
    }
}
