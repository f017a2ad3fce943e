/*
 * Door field definition (id, name, label, visibility and active flags) written as XML attributes
 * and built from one data reader row. Both Extract overloads set the same five properties and
 * leave a property at its default when its column is absent. They differ only in how presence is
 * decided: the first asks Helper.HasColumn for each column, the second checks a name list the
 * caller builds and passes in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite {
    [Serializable]
    public class DoorField {
        [XmlAttribute]
        public Int64 FieldID {
            get;
            set;
        }
        [XmlAttribute]
        public string FieldName {
            get;
            set;
        }
        [XmlAttribute]
        public string FieldLabel {
            get;
            set;
        }
        [XmlAttribute]
        public bool ShowField {
            get;
            set;
        }
        [XmlAttribute]
        public bool IsActive {
            get;
            set;
        }
        /// <summary>
        /// The fallbacks passed to Helper.ConvertNull are 0 for FieldID, an empty string for the
        /// texts and false for both flags.
        /// </summary>
        static public DoorField Extract(IDataReader reader) {
            DoorField d = new DoorField();
            if (Helper.HasColumn(reader, "FieldID")) {
                d.FieldID = Helper.ConvertNull<Int64>(reader["FieldID"], 0);
            }
            if (Helper.HasColumn(reader, "FieldLabel")) {
                d.FieldLabel = Helper.ConvertNull<string>(reader["FieldLabel"], String.Empty);
            }
            if (Helper.HasColumn(reader, "FieldName")) {
                d.FieldName = Helper.ConvertNull<string>(reader["FieldName"], String.Empty);
            }
            if (Helper.HasColumn(reader, "ShowField")) {
                d.ShowField = Helper.ConvertNull<bool>(reader["ShowField"], false);
            }
            if (Helper.HasColumn(reader, "IsActive")) {
                d.IsActive = Helper.ConvertNull<bool>(reader["IsActive"], false);
            }
            return d;
        }
        /// <summary>
        /// List.Contains matches names case-sensitively, so availableColumns must spell them
        /// exactly as here; a null list throws NullReferenceException.
        /// </summary>
        static public DoorField Extract(IDataReader reader, List<string> availableColumns) {
            DoorField d = new DoorField();
            if (availableColumns.Contains("FieldID")) {
                d.FieldID = Helper.ConvertNull<Int64>(reader["FieldID"], 0);
            }
            if (availableColumns.Contains("FieldLabel")) {
                d.FieldLabel = Helper.ConvertNull<string>(reader["FieldLabel"], String.Empty);
            }
            if (availableColumns.Contains("FieldName")) {
                d.FieldName = Helper.ConvertNull<string>(reader["FieldName"], String.Empty);
            }
            if (availableColumns.Contains("ShowField")) {
                d.ShowField = Helper.ConvertNull<bool>(reader["ShowField"], false);
            }
            if (availableColumns.Contains("IsActive")) {
                d.IsActive = Helper.ConvertNull<bool>(reader["IsActive"], false);
            }
            return d;
        }
    }
}
