/*
 * Records a change to one field of one door within a project version, as the field's previous and
 * new text values. It is built from a reader row using a caller-supplied set of column names.
 * Present values go through Utility.ConvertNull with 0 or empty-string fallbacks, absent columns
 * keep their defaults, and errors are not caught.
 */
using System.Collections.Generic;
using System.Data;

namespace renrara.ISpec.ObjectLibrary
{
    public class ProjectVersionDoorChange
    {

        #region [XML fields]
        [System.Xml.Serialization.XmlAttribute]
        public long DoorID
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlAttribute]
        public long ProjectID
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlAttribute]
        public long VersionID
        {
            get;
            set;
        }
        /// <summary>
        /// FieldID names which door field the PreviousValue and NewValue pair belongs to.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public long FieldID
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlAttribute]
        public string PreviousValue
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlAttribute]
        public string NewValue
        {
            get;
            set;
        }
        #endregion

        public static ProjectVersionDoorChange Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            var pv = new ProjectVersionDoorChange();

            // Values are fetched by column name, so reading DoorID and FieldID before ProjectID
            // has no effect on the result.
            if (availableColumns.Contains("DoorID"))
            {
                pv.DoorID = Utility.ConvertNull<long>(reader["DoorID"], 0);
            }
            if (availableColumns.Contains("FieldID"))
            {
                pv.FieldID = Utility.ConvertNull<long>(reader["FieldID"], 0);
            }
            if (availableColumns.Contains("ProjectID"))
            {
                pv.ProjectID = Utility.ConvertNull<long>(reader["ProjectID"], 0);
            }
            if (availableColumns.Contains("VersionID"))
            {
                pv.VersionID = Utility.ConvertNull<long>(reader["VersionID"], 0);
            }
            if (availableColumns.Contains("PreviousValue"))
            {
                pv.PreviousValue = Utility.ConvertNull<string>(reader["PreviousValue"], string.Empty);
            }
            if (availableColumns.Contains("NewValue"))
            {
                // The type argument is left out; it is inferred as string from string.Empty, the
                // same as the explicit form above.
                pv.NewValue = Utility.ConvertNull(reader["NewValue"], string.Empty);
            }

            return pv;
        }
    }
}
