/*
 * Holds the door, project, version and note identifiers that link one note to a door, read from a
 * data-reader row. Because this is a struct, each Extract returns a value and every assignment
 * copies it, so changes made to a copy do not reach the original. Columns that are absent or not
 * listed keep the default 0.
 */
using System;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public struct DoorNoteEx : IBaseDoor, IBaseVersion, IBaseProject
    {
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

        [System.Xml.Serialization.XmlAttribute]
        public long NoteID
        {
            get;
            set;
        }

        /// <summary>
        /// Checks the reader for each column before reading it, so a row from a query that omits a
        /// column still gives a value with that ID left at 0.
        /// </summary>
        public static DoorNoteEx Extract(System.Data.IDataReader reader)
        {
            // new DoorNoteEx() zeroes all four IDs before any column is read.
            DoorNoteEx dne = new DoorNoteEx();

            if (Utility.HasColumn(reader, "DoorID"))
            {
                dne.DoorID = Utility.ConvertNull(reader["DoorID"], 0L);
            }

            if (Utility.HasColumn(reader, "ProjectID"))
            {
                dne.ProjectID = Utility.ConvertNull(reader["ProjectID"], 0L);
            }

            if (Utility.HasColumn(reader, "VersionID"))
            {
                dne.VersionID = Utility.ConvertNull(reader["VersionID"], 0L);
            }

            if (Utility.HasColumn(reader, "NoteID"))
            {
                dne.NoteID = Utility.ConvertNull(reader["NoteID"], 0L);
            }
            return dne;
        }

        /// <summary>
        /// Reads only the columns named in availableColumns and does not ask the reader whether
        /// they exist, so the set must match the result's columns.
        /// </summary>
        public static DoorNoteEx Extract(System.Data.IDataReader reader, System.Collections.Generic.HashSet<String> availableColumns)
        {
            DoorNoteEx dne = new DoorNoteEx();

            if (availableColumns.Contains("DoorID"))
            {
                dne.DoorID = Utility.ConvertNull(reader["DoorID"], 0L);
            }

            if (availableColumns.Contains("ProjectID"))
            {
                dne.ProjectID = Utility.ConvertNull(reader["ProjectID"], 0L);
            }

            if (availableColumns.Contains("VersionID"))
            {
                dne.VersionID = Utility.ConvertNull(reader["VersionID"], 0L);
            }

            if (availableColumns.Contains("NoteID"))
            {
                dne.NoteID = Utility.ConvertNull(reader["NoteID"], 0L);
            }
            return dne;
        }
    }
}
