/*
 * A note record that can be serialized to XML, with scalar fields as attributes and a nested
 * NoteType element, and two factories that fill it from the reader's current row. One factory
 * probes the reader for each column with Utility.HasColumn; the other checks a column-name set
 * that the caller builds once and can reuse across rows. Both set the same fields in the same
 * order with the same fallbacks, and both build the nested NoteType from the same row only when a
 * NoteTypeDescription column exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public class ISpecNote : INote
    {
        /// <summary>
        /// New notes start active, so a note read from a row without an IsActive column stays
        /// active.
        /// </summary>
        public ISpecNote() : base()
        {
            this.IsActive = true;
        }

        [XmlAttribute]
        public long NoteID { get; set; }

        [XmlAttribute]
        public int NoteTypeID { get; set; }

        [XmlAttribute]
        public string NoteText { get; set; }

        [XmlAttribute]
        public string NoteNo { get; set; }

        /// <summary>
        /// Stays null unless a factory finds a NoteTypeDescription column; NoteTypeID can be set
        /// while this is null.
        /// </summary>
        [XmlElement]
        public NoteType NoteType { get; set; }

        [XmlAttribute]
        public bool Synced { get; set; }

        [XmlAttribute]
        public bool IsActive { get; set; }

        [XmlAttribute]
        public long CreatedBy { get; set; }

        [XmlAttribute]
        public bool IsSystem { get; set; }

        /// <summary>
        /// Makes nine HasColumn probes for each row it reads; to probe only once, use the overload
        /// that takes a set.
        /// </summary>
        public static ISpecNote Extract(IDataReader reader)
        {
            ISpecNote note = new ISpecNote();

            if (Utility.HasColumn(reader, "NoteID"))
            {
                note.NoteID = Utility.ConvertNull<long>(reader["NoteID"], 0);
            }
            if (Utility.HasColumn(reader, "CreatedBy"))
            {
                note.CreatedBy = Utility.ConvertNull<long>(reader["CreatedBy"], 0);
            }
            if (Utility.HasColumn(reader, "IsSystem"))
            {
                note.IsSystem = Utility.ConvertNull<bool>(reader["IsSystem"], false);
            }
            if (Utility.HasColumn(reader, "NoteTypeID"))
            {
                note.NoteTypeID = Utility.ConvertNull<int>(reader["NoteTypeID"], 0);
            }
            if (Utility.HasColumn(reader, "NoteNo"))
            {
                note.NoteNo = Utility.ConvertNull<string>(reader["NoteNo"], string.Empty);
            }
            if (Utility.HasColumn(reader, "NoteText"))
            {
                note.NoteText = Utility.ConvertNull<string>(reader["NoteText"], string.Empty);
            }
            // Only the description column triggers the nested read; a row with NoteTypeID alone
            // sets just the numeric ID.
            if (Utility.HasColumn(reader, "NoteTypeDescription"))
            {
                note.NoteType = NoteType.ExtractNoteType(reader);
            }
            if (Utility.HasColumn(reader, "Synced"))
            {
                note.Synced = Utility.ConvertNull<bool>(reader["Synced"], false);
            }
            if (Utility.HasColumn(reader, "IsActive"))
            {
                // If the column is absent, IsActive keeps the true set by the constructor, but if
                // the column is present with a fallback value, it becomes false, so the two cases
                // give opposite results.
                note.IsActive = Utility.ConvertNull<bool>(reader["IsActive"], false);
            }

            return note;
        }

        /// <summary>
        /// Column matching follows the comparer of the caller's set, so names must appear there in
        /// the form this code checks.
        /// </summary>
        public static ISpecNote Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            ISpecNote note = new ISpecNote();
            if (availableColumns.Contains("NoteID"))
            {
                note.NoteID = Utility.ConvertNull<long>(reader["NoteID"], 0);
            }
            if (availableColumns.Contains("CreatedBy"))
            {
                note.CreatedBy = Utility.ConvertNull<long>(reader["CreatedBy"], 0);
            }
            if (availableColumns.Contains("IsSystem"))
            {
                note.IsSystem = Utility.ConvertNull<bool>(reader["IsSystem"], false);
            }
            if (availableColumns.Contains("NoteTypeID"))
            {
                note.NoteTypeID = Utility.ConvertNull<int>(reader["NoteTypeID"], 0);
            }
            if (availableColumns.Contains("NoteNo"))
            {
                note.NoteNo = Utility.ConvertNull<string>(reader["NoteNo"], string.Empty);
            }
            if (availableColumns.Contains("NoteText"))
            {
                note.NoteText = Utility.ConvertNull<string>(reader["NoteText"], string.Empty);
            }
            if (availableColumns.Contains("NoteTypeDescription"))
            {
                // Passes the same set on, so the nested NoteType reads only columns that the
                // caller listed.
                note.NoteType = NoteType.Extract(reader, availableColumns);
            }
            if (availableColumns.Contains("Synced"))
            {
                note.Synced = Utility.ConvertNull<bool>(reader["Synced"], false);
            }
            if (availableColumns.Contains("IsActive"))
            {
                note.IsActive = Utility.ConvertNull<bool>(reader["IsActive"], false);
            }

            return note;
        }


        /// <summary>
        /// A short form for display; ToErrorString adds the type ID and the IsSystem and Synced
        /// flags for diagnostics.
        /// </summary>
        public override string ToString()
        {
            return $"ID: {this.NoteID}|No.: {this.NoteNo}|Text: {this.NoteText}";
        }
        public string ToErrorString()
        {
            return $"ID: {this.NoteID}|NoteTypeID: {this.NoteTypeID}|No.: {this.NoteNo}|Text: {this.NoteText}|IsSystem: {this.IsSystem}|Synced: {this.Synced}";
        }

    }
}
