/*
 * Holds one field definition as a value type and fills it from a data-reader row. Both Extract
 * overloads set only the properties whose columns exist. The reader overload probes the row with
 * Utility.HasColumn on each call, while the other trusts a column-name set that the caller builds
 * once and can reuse across rows. An absent column leaves the struct default, which differs from a
 * column that is present but null: FieldName stays null in the first case and takes the
 * string.Empty fallback in the second.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public struct Field : IField
    {
        // Properties
        #region "Properties"
        [XmlAttribute]
        public long FieldID { get; set; }
        [XmlAttribute]
        public string FieldName { get; set; }
        [XmlAttribute]
        public string FieldLabel { get; set; }
        [XmlAttribute]
        public bool ShowField { get; set; }
        [XmlAttribute]
        public bool IsActive { get; set; }
        #endregion

        // Constructors
        #region Constructors
        public Field(long fieldID, string fieldName, string fieldLabel, bool showField, bool isActive)
        {
            // Assigning a zeroed instance to this makes every backing field definitely assigned,
            // which C# requires before property setters may run inside a struct constructor.
            this = new Field();
            FieldID = fieldID;
            FieldName = fieldName;
            FieldLabel = fieldLabel;
            IsActive = isActive;
            ShowField = showField;
        }

        /// <summary>
        /// Copies from any IField implementation; field must not be null, because each property is
        /// read through that reference.
        /// </summary>
        public Field(IField field)
        {
            this = new Field();
            FieldID = field.FieldID;
            FieldName = field.FieldName;
            FieldLabel = field.FieldLabel;
            IsActive = field.IsActive;
            ShowField = field.ShowField;
        }
        #endregion

        /// <summary>
        /// ShowField and IsActive are not checked, so a default Field, or one with only IsActive
        /// set, counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return FieldID == 0 && string.IsNullOrEmpty(FieldName) && string.IsNullOrEmpty(FieldLabel);
        }

        public static Field Extract(IDataReader reader)
        {
            Field field = new Field();
            if (Utility.HasColumn(reader, "FieldID")) field.FieldID = Utility.ConvertNull(reader["FieldID"], 0L);
            if (Utility.HasColumn(reader, "FieldLabel")) field.FieldLabel = Utility.ConvertNull(reader["FieldLabel"], string.Empty);
            if (Utility.HasColumn(reader, "FieldName")) field.FieldName = Utility.ConvertNull(reader["FieldName"], string.Empty);
            if (Utility.HasColumn(reader, "ShowField")) field.ShowField = Utility.ConvertNull(reader["ShowField"], false);
            if (Utility.HasColumn(reader, "IsActive")) field.IsActive = Utility.ConvertNull(reader["IsActive"], false);
            return field;
        }

        public static Field Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            Field field = new Field();
            if (availableColumns.Contains("FieldID")) field.FieldID = Utility.ConvertNull(reader["FieldID"], 0L);
            if (availableColumns.Contains("FieldLabel")) field.FieldLabel = Utility.ConvertNull(reader["FieldLabel"], string.Empty);
            if (availableColumns.Contains("FieldName")) field.FieldName = Utility.ConvertNull(reader["FieldName"], string.Empty);
            if (availableColumns.Contains("ShowField")) field.ShowField = Utility.ConvertNull(reader["ShowField"], false);
            if (availableColumns.Contains("IsActive")) field.IsActive = Utility.ConvertNull(reader["IsActive"], false);
            return field;
        }

        public override string ToString()
        {
            return string.Format("FieldID: {0}|FieldName: {1}|FieldLabel: {2}|ShowField: {3}|IsActive: {4}", FieldID, FieldName, FieldLabel, ShowField, IsActive);
        }
    }
}
