/*
 * Defines a note tied to a product and a language, built either from another INote or from the
 * current record of a data reader. The reader methods let ISpecNote.Extract read the shared note
 * fields and copy them into a new ProductNote with Utility.CopyProperties. They then read
 * ProductID and ISpecLanguageID, either probing each column or consulting a caller-supplied name
 * set.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{

    /// <summary>
    /// Holds information about a note associated with a product
    /// </summary>
    [Serializable()]
    public class ProductNote : ISpecNote, IProductNote, INote
    {
        public ProductNote()
        {
        }

        /// <summary>
        /// Copies only the five shared note fields; ProductID and ISpecLanguageID stay 0 and must
        /// be set separately.
        /// </summary>
        public ProductNote(INote note)
        {
            NoteID = note.NoteID;

            NoteNo = note.NoteNo;

            NoteText = note.NoteText;

            NoteTypeID = note.NoteTypeID;

            NoteType = note.NoteType;

        }

        /// <summary>
        /// Gets / sets the product ID with which this note is asssociated
        /// </summary>
        [XmlAttribute()]
        public long ProductID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets / sets the language ID with which this note is asssociated
        /// </summary>
        [XmlAttribute()]
        public int ISpecLanguageID
        {
            get;
            set;
        }

        /// <summary>
        /// Any exception, whether from the base extraction, the copy or the column reads, is
        /// swallowed without logging. The method then returns a new ProductNote with default field
        /// values, never null.
        /// </summary>
        public static ProductNote ExtractProductNote(System.Data.IDataReader reader)
        {
            try
            {
                ProductNote note = new ProductNote();
                Utility.CopyProperties(ISpecNote.Extract(reader), note);

                if (Utility.HasColumn(reader, "ProductID"))
                    note.ProductID = Utility.ConvertNull<long>(reader["ProductID"], 0);

                if (Utility.HasColumn(reader, "ISpecLanguageID"))
                    note.ISpecLanguageID = Utility.ConvertNull<int>(reader["ISpecLanguageID"], 0);

                return note;

            }
            catch (Exception)
            {                
                return new ProductNote();
            }
        }
        /// <summary>
        /// Follows the same flow and passes the caller's column set to the base extraction as well.
        /// A listed name the reader lacks throws inside the try and also produces an empty note.
        /// </summary>
        public static ProductNote ExtractProductNote(System.Data.IDataReader reader,HashSet<string> availableColumns)
        {
            try
            {
                ProductNote note = new ProductNote();
                Utility.CopyProperties(ISpecNote.Extract(reader, availableColumns), note);

                if (availableColumns.Contains("ProductID"))
                    note.ProductID = Utility.ConvertNull<long>(reader["ProductID"], 0);

                if (availableColumns.Contains("ISpecLanguageID"))
                    note.ISpecLanguageID = Utility.ConvertNull<int>(reader["ISpecLanguageID"], 0);

                return note;

            }
            catch (Exception)
            {                
                return new ProductNote();
            }
        }
    }
}
