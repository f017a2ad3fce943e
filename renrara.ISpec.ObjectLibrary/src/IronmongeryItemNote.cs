/*
 * Links a note id to an ironmongery type, item, product and language, read from a data-reader row.
 * The two Extract overloads fill the same five properties. One probes the reader with
 * Utility.HasColumn for each column on every call; the other relies on a column-name set that the
 * caller builds once for the result set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public class IronmongeryItemNote
    {
        // Properties
        #region "Properties"
        [XmlAttribute]
        public Int64 IronmongeryTypeID { get; set; }
        [XmlAttribute]
        public Int64 IronmongeryItemID { get; set; }
        [XmlAttribute]
        public Int64 ProductID { get; set; }
        [XmlAttribute]
        public Int64 NoteID { get; set; }
        [XmlAttribute]
        public int ISpecLanguageID { get; set; }
        #endregion

        public static IronmongeryItemNote Extract(IDataReader reader)
        {
            IronmongeryItemNote itemNote = new IronmongeryItemNote();
            // Each property is set only when its column exists, so a missing column leaves 0, the
            // same value passed to ConvertNull as the fallback; the two cases cannot be told apart
            // afterwards.
            if (Utility.HasColumn(reader, "IronmongeryTypeID")) itemNote.IronmongeryTypeID = Utility.ConvertNull(reader["IronmongeryTypeID"], 0L);
            if (Utility.HasColumn(reader, "IronmongeryItemID")) itemNote.IronmongeryItemID = Utility.ConvertNull(reader["IronmongeryItemID"], 0L);
            if (Utility.HasColumn(reader, "ISpecLanguageID")) itemNote.ISpecLanguageID = Utility.ConvertNull(reader["ISpecLanguageID"], 0);
            if (Utility.HasColumn(reader, "ProductID")) itemNote.ProductID = Utility.ConvertNull(reader["ProductID"], 0L);
            if (Utility.HasColumn(reader, "NoteID")) itemNote.NoteID = Utility.ConvertNull(reader["NoteID"], 0L);
            return itemNote;
        }

        public static IronmongeryItemNote Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            IronmongeryItemNote itemNote = new IronmongeryItemNote();
            // availableColumns must match the reader's columns: a name that is listed but absent
            // makes the reader's indexer throw, and nothing here catches it.
            if (availableColumns.Contains("IronmongeryTypeID")) itemNote.IronmongeryTypeID = Utility.ConvertNull(reader["IronmongeryTypeID"], 0L);
            if (availableColumns.Contains("IronmongeryItemID")) itemNote.IronmongeryItemID = Utility.ConvertNull(reader["IronmongeryItemID"], 0L);
            if (availableColumns.Contains("ISpecLanguageID")) itemNote.ISpecLanguageID = Utility.ConvertNull(reader["ISpecLanguageID"], 0);
            if (availableColumns.Contains("ProductID")) itemNote.ProductID = Utility.ConvertNull(reader["ProductID"], 0L);
            if (availableColumns.Contains("NoteID")) itemNote.NoteID = Utility.ConvertNull(reader["NoteID"], 0L);
            return itemNote;
        }
    }
}
