/*
 * Records one audit entry: the acting user, the time, a note, and the row it refers to, given as
 * an id plus a table-column string. Because this is a struct, every assignment or argument pass
 * makes a copy, and the copy constructor copies all seven properties explicitly. Entries come from
 * the note constructor, which shortens the note, from CreateAudit using a user object, or from
 * Extract reading a data reader row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable()]
    public struct Audit
    {
        public Audit(Audit info)
        {
            this.AuditID = info.AuditID;
            this.UserID = info.UserID;
            this.AuditDate = info.AuditDate;
            this.AuditNote = info.AuditNote;
            this.RefID = info.RefID;
            this.RefTableColumn = info.RefTableColumn;
            this.Synced = info.Synced;
        }

        /// <summary>
        /// Chains to this() so the struct's fields are assigned before its properties are set.
        /// Notes are capped at 4095 characters, so a 5000-character note keeps its first 4095. A
        /// null note throws at Length.
        /// </summary>
        public Audit(string note, string refTableCol, long refID, long userID, bool synced = true)
            : this()
        {
            AuditID = -1;
            UserID = userID;
            AuditDate = DateTime.Now;
            AuditNote = note.Length > 4095 ? note.Substring(0, 4095) : note;
            RefID = refID;
            RefTableColumn = refTableCol;
            Synced = synced;
        }

        [XmlAttribute()]
        public long AuditID { get; set; }

        [XmlAttribute()]
        public long UserID { get; set; }

        [XmlAttribute()]
        public DateTime AuditDate { get; set; }

        [XmlAttribute()]
        public string AuditNote { get; set; }

        [XmlAttribute()]
        public long RefID { get; set; }

        [XmlAttribute()]
        public string RefTableColumn { get; set; }

        [XmlAttribute()]
        public bool Synced { get; set; }

        /// <summary>
        /// Columns missing from availableColumns keep the defaults of new Audit(): zero ids, null
        /// strings, DateTime.MinValue for AuditDate, and false for Synced.
        /// </summary>
        public static Audit Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            Audit a = new Audit();
            if (availableColumns.Contains("AuditID"))
                a.AuditID = Utility.ConvertNull<long>(reader["AuditID"], 0);

            if (availableColumns.Contains("UserID"))
                a.UserID = Utility.ConvertNull<long>(reader["UserID"], 0);

            if (availableColumns.Contains("RefID"))
                a.RefID = Utility.ConvertNull<long>(reader["RefID"], 0);

            if (availableColumns.Contains("RefTableColumn"))
                a.RefTableColumn = Utility.ConvertNull<string>(reader["RefTableColumn"], string.Empty);

            if (availableColumns.Contains("AuditNote"))
                a.AuditNote = Utility.ConvertNull<string>(reader["AuditNote"], string.Empty);

            if (availableColumns.Contains("AuditDate"))
                a.AuditDate = Utility.ConvertNull<DateTime>(reader["AuditDate"], DateTime.MinValue);

            if (availableColumns.Contains("AuditDate"))
                a.AuditDate = Utility.ConvertNull<DateTime>(reader["AuditDate"], DateTime.MinValue);

            if (availableColumns.Contains("Synced"))
                a.Synced = Utility.ConvertNull<bool>(reader["Synced"], false);

            return a;
        }

        /// <summary>
        /// Unlike the note constructor, this keeps the note at full length and leaves Synced at its
        /// default of false. user must not be null, because UserID is read from it.
        /// </summary>
        public static Audit CreateAudit(ISpecUser user, string note, long refID, string refTableColumn)
        {
            Audit audit = new Audit();
            audit.UserID = user.UserID;
            audit.AuditDate = DateTime.Now;
            audit.AuditID = -1;
            audit.AuditNote = note;
            audit.RefID = refID;
            audit.RefTableColumn = refTableColumn;

            return audit;
        }
    }
}
