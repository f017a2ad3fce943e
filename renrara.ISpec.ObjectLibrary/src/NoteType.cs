/*
 * Maps a database row onto a note type, holding an ID and a description. There are two ways in:
 * ExtractNoteType checks each column on the reader itself through Utility.HasColumn, while Extract
 * looks names up in a set of column names the caller builds beforehand. Neither catches
 * exceptions, so conversion failures reach the caller. ToString gives a short one-line form.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace renrara.ISpec.ObjectLibrary
{
	[System.Serializable]
	
	#region Public Class NoteType
	
	public class NoteType
	{
		#region Public Static Methods
		
		/// <summary>
		/// Asks the reader about each column on every call. A missing column leaves NoteTypeID at 0
		/// and NoteTypeDescription null.
		/// </summary>
		public static NoteType ExtractNoteType(IDataReader reader)
		{
			NoteType objNoteType = new NoteType();
			
			if (Utility.HasColumn(reader, "NoteTypeID"))
            {
                objNoteType.NoteTypeID = Utility.ConvertNull<int>(reader["NoteTypeID"], 0);
            }

			if (Utility.HasColumn(reader, "NoteTypeDescription"))
            {
                objNoteType.NoteTypeDescription = Utility.ConvertNull<string>(reader["NoteTypeDescription"], string.Empty);
            }

			return objNoteType;
		}

        /// <summary>
        /// Gives the same result as ExtractNoteType but checks names against the caller's set, so
        /// the set must match the reader's columns.
        /// </summary>
        public static NoteType Extract(System.Data.IDataReader reader, HashSet<string> availableColumns)
        {
            NoteType objNoteType = new NoteType();

            if (availableColumns.Contains("NoteTypeID"))
            {
                objNoteType.NoteTypeID = Utility.ConvertNull<int>(reader["NoteTypeID"], 0);
            }

            if (availableColumns.Contains("NoteTypeDescription"))
            {
                objNoteType.NoteTypeDescription = Utility.ConvertNull<string>(reader["NoteTypeDescription"], string.Empty);
            }
            return objNoteType;
        }

		#endregion	


        /// <summary>
        /// For ID 3 with description General this returns "ID: 3|Desc: General"; a null description
        /// prints as empty.
        /// </summary>
        public override string ToString()
        {
            return string.Format("ID: {0}|Desc: {1}", this.NoteTypeID, this.NoteTypeDescription);
        }


		#region Public Proprties

		[XmlAttribute]
		public int NoteTypeID { get; set; }

		[XmlAttribute]
		public string NoteTypeDescription { get; set; }

		#endregion Public Properties
	}
	#endregion Public Class NoteType
}
