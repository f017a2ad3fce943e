/*
 * Maps one row of a project's additional name/value data into a ProjectAdditionalField. It reads
 * the row either by probing the reader for each column through Utility.HasColumn, or by checking a
 * column-name set the caller built once. An absent column leaves its property at the type default:
 * 0 for ProjectID and null for the strings. A present column hands its value and a fallback to
 * Utility.ConvertNull, and the object is serialized as XML attributes.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable()]
    public sealed class ProjectAdditionalField : IBaseProject
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor, and both Extract methods start
        /// from it too.
        /// </summary>
        public ProjectAdditionalField()
        {
        }

        public ProjectAdditionalField(long projectID, string fieldName, string fieldValue)
        {
            ProjectID = projectID;
            FieldName = fieldName;
            FieldValue = fieldValue;
        }

        #region [XML fields]
        [System.Xml.Serialization.XmlAttribute]
        public long ProjectID
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string FieldName
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string FieldValue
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
        public static ProjectAdditionalField Extract(IDataReader reader)
        {
            var pf = new ProjectAdditionalField();

            if (Utility.HasColumn(reader, "ProjectID"))
            {
                // ProjectID is converted as int with fallback -1 and then widened to long, while a
                // missing column leaves 0, so the two cases give different values.
                pf.ProjectID = Utility.ConvertNull<int>(reader["ProjectID"], -1);
            }
            if (Utility.HasColumn(reader, "FieldName"))
            {
                pf.FieldName = Utility.ConvertNull<string>(reader["FieldName"], string.Empty);
            }
            if (Utility.HasColumn(reader, "FieldValue"))
            {
                pf.FieldValue =Utility.ConvertNull<string>(reader["FieldValue"], string.Empty);
            }

            return pf;
        }

        /// <summary>
        /// Extracts a object from IDataReader
        /// </summary>
        /// <param name="reader">IDataReader with data in it</param>
        /// <returns>Object</returns>
        public static ProjectAdditionalField Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            // Same mapping as the overload above, but the caller's availableColumns set replaces a
            // HasColumn probe per column, so the set can be built once per result set and reused
            // for every row.
            var pu = new ProjectAdditionalField();

            if (availableColumns.Contains("ProjectID"))
            {
                pu.ProjectID = Utility.ConvertNull<int>(reader["ProjectID"], -1);
            }
            if (availableColumns.Contains("FieldName"))
            {
                pu.FieldName = Utility.ConvertNull<string>(reader["FieldName"], string.Empty);
            }
            if (availableColumns.Contains("FieldValue"))
            {
                pu.FieldValue = Utility.ConvertNull<string>(reader["FieldValue"], string.Empty);
            }

            return pu;
        }
    }
}
