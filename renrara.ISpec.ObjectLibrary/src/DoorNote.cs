/*
 * Adds a door ID to a note. Extract reads the shared note columns through ISpecNote.Extract,
 * copies them onto a new DoorNote with Utility.CopyProperties, and then sets DoorID when that
 * column is present.
 */
using System;

using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public class DoorNote : ISpecNote, IDoorNote, INote
    {
        [XmlAttribute]
        public long DoorID { get; set; }

        public static DoorNote Extract(IDataReader reader, HashSet<string> availableColumns)
        {

            DoorNote result = new DoorNote();
            Utility.CopyProperties(ISpecNote.Extract(reader, availableColumns), result);

            if (availableColumns.Contains("DoorID"))
            {
                result.DoorID = Utility.ConvertNull(reader["DoorID"], (long)0);
            }

            return result;
        }
    }
}
