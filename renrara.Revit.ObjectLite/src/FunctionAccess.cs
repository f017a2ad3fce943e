/*
 * Per-user access flag for a named function, written as XML attributes and built from one data
 * reader row. The two Extract overloads fill UserID, FunctionName and AllowAccess the same way.
 * The first checks each column through Helper.HasColumn, the second checks a caller-supplied name
 * list, and an absent column leaves the property at its default.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite {
    [Serializable]
    public class FunctionAccess {
        [XmlAttribute]
        public string FunctionName {
            get;
            set;
        }
        [XmlAttribute]
        public Int64 UserID {
            get;
            set;
        }
        [XmlAttribute]
        public bool AllowAccess {
            get;
            set;
        }

        static public FunctionAccess Extract(IDataReader reader) {
            FunctionAccess f = new FunctionAccess();
            if (Helper.HasColumn(reader, "UserID")) {
                f.UserID = Helper.ConvertNull<long>(reader["UserID"], 0);
            }
            if (Helper.HasColumn(reader, "FunctionName")) {
                f.FunctionName = Helper.ConvertNull<string>(reader["FunctionName"], String.Empty);
            }
            if (Helper.HasColumn(reader, "AllowAccess")) {
                // With no AllowAccess column, or the false fallback from ConvertNull, AllowAccess
                // ends false.
                f.AllowAccess = Helper.ConvertNull<bool>(reader["AllowAccess"], false);
            }
            return f;
        }
        /// <summary>
        /// availableColumns is matched case-sensitively and must not be null.
        /// </summary>
        static public FunctionAccess Extract(IDataReader reader, List<string> availableColumns) {
            FunctionAccess f = new FunctionAccess();
            if (availableColumns.Contains("UserID")) {
                f.UserID = Helper.ConvertNull<long>(reader["UserID"], 0);
            }
            if (availableColumns.Contains("FunctionName")) {
                f.FunctionName = Helper.ConvertNull<string>(reader["FunctionName"], String.Empty);
            }
            if (availableColumns.Contains("AllowAccess")) {
                f.AllowAccess = Helper.ConvertNull<bool>(reader["AllowAccess"], false);
            }
            return f;
        }
    }
}
