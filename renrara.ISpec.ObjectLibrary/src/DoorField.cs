/*
 * Holds one door's value for one field. It combines the field's definition (ID, name, label,
 * visibility and active flag) with the door, project and version the value belongs to, plus a sync
 * flag and a GUID. Instances are built from an existing field definition through the chained
 * constructors, or row by row from an IDataReader by the two Extract overloads. DoorField is a
 * struct, so assigning it copies it, and the setters, SetSynced and SetGUID change only the copy
 * they are called on.
 */
using System;

using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public struct DoorField : IField, IBaseDoor, IBaseVersion, IBaseProject
    {
        /// <summary>
        /// Every other constructor chains to this one. It assigns all eleven properties, which
        /// leaves the struct fully assigned: it zeroes the door, project and version IDs, clears
        /// GUID and FieldValue, and copies only the definition fields from baseInfo. Passing a
        /// DoorField in here therefore drops its IDs, GUID and value.
        /// </summary>
        public DoorField(IField baseInfo)
        {

            DoorID = 0;
            ProjectID = 0;
            VersionID = 0;
            GUID = string.Empty;
            Synced = false;
            FieldValue = string.Empty;
            FieldID = baseInfo.FieldID;
            FieldName = baseInfo.FieldName;
            FieldLabel = baseInfo.FieldLabel;
            ShowField = baseInfo.ShowField;
            IsActive = baseInfo.IsActive;
        }

        /// <summary>
        /// Project and version come from the ProjectField, while the door ID, GUID and value come
        /// from the arguments. Synced stays false, as the base constructor left it.
        /// </summary>
        public DoorField(ProjectField field, long doorID, string guid, string fieldValue)
          : this((IField)field)
        {

            DoorID = doorID;
            ProjectID = field.ProjectID;
            VersionID = field.VersionID;
            GUID = guid;
            FieldValue = fieldValue;
        }

        /// <summary>
        /// Only the definition and the value are set here, and the three IDs stay 0. IsEmpty
        /// therefore returns true only if FieldID is also 0 and the value is null or empty.
        /// </summary>
        public DoorField(IField baseInfo, string fieldValue)
          : this(baseInfo)
        {

            FieldValue = fieldValue;
        }

        /// <summary>
        /// Clones another DoorField with a new value. The base call copies the definition and
        /// resets the IDs, GUID and Synced, so those are copied back from baseInfo afterwards.
        /// </summary>
        public DoorField(DoorField baseInfo, string fieldValue)
          : this((IField)baseInfo)
        {

            DoorID = baseInfo.DoorID;
            ProjectID = baseInfo.ProjectID;
            VersionID = baseInfo.VersionID;
            GUID = baseInfo.GUID;
            Synced = baseInfo.Synced;
            FieldValue = fieldValue;
        }

        /// <summary>
        /// Only the value and the three IDs are laid over the definition here. GUID stays empty and
        /// Synced stays false.
        /// </summary>
        public DoorField(IField baseInfo, string fieldValue, long doorID, long projectID, long versionID)
          : this(baseInfo)
        {

            FieldValue = fieldValue;
            DoorID = doorID;
            ProjectID = projectID;
            VersionID = versionID;
        }

        /// <summary>
        /// Returns true only when all three IDs and FieldID are 0 and the value is null or empty;
        /// name, label, GUID and flags are ignored. A default(DoorField) gives true, while a field
        /// with FieldID 4 and no value gives false.
        /// </summary>
        public bool IsEmpty()
        {

            return (DoorID == 0 && ProjectID == 0 && VersionID == 0
                    && FieldID == 0 && string.IsNullOrEmpty(FieldValue));
        }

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

        [XmlAttribute]
        public long DoorID { get; set; }

        [XmlAttribute]
        public long ProjectID { get; set; }

        [XmlAttribute]
        public long VersionID { get; set; }

        [XmlAttribute]
        public string FieldValue { get; set; }

        [XmlAttribute]
        public bool Synced { get; set; }

        [XmlAttribute]
        public string GUID { get; set; }

        /// <summary>
        /// On a struct, calling this on an element read from a list or property changes a temporary
        /// copy, so the stored element must be reassigned to keep the change.
        /// </summary>
        public void SetSynced(bool synced)
        {

            Synced = synced;
        }

        public void SetGUID(string guid)
        {

            GUID = guid;
        }

        /// <summary>
        /// Reads the current row. Each property is set only when Utility.HasColumn finds its
        /// column, with ConvertNull given 0, an empty string, or true for ShowField. A property
        /// whose column is missing keeps the struct default: FieldName and FieldLabel are then null
        /// and ShowField is false. IsActive is never read.
        /// </summary>
        public static DoorField Extract(IDataReader reader)
        {

            DoorField result = new DoorField();

            if (Utility.HasColumn(reader, "DoorID"))
            {
                result.DoorID = Utility.ConvertNull(reader["DoorID"], (long)0);
            }

            if (Utility.HasColumn(reader, "ProjectID"))
            {
                result.ProjectID = Utility.ConvertNull(reader["ProjectID"], (long)0);
            }

            if (Utility.HasColumn(reader, "VersionID"))
            {
                result.VersionID = Utility.ConvertNull(reader["VersionID"], (long)0);
            }

            if (Utility.HasColumn(reader, "FieldID"))
            {
                result.FieldID = Utility.ConvertNull(reader["FieldID"], (long)0);
            }

            if (Utility.HasColumn(reader, "FieldValue"))
            {
                result.FieldValue = Utility.ConvertNull(reader["FieldValue"], string.Empty);
            }

            if (Utility.HasColumn(reader, "FieldName"))
            {
                result.FieldName = Utility.ConvertNull(reader["FieldName"], string.Empty);
            }

            if (Utility.HasColumn(reader, "FieldLabel"))
            {
                result.FieldLabel = Utility.ConvertNull(reader["FieldLabel"], string.Empty);
            }

            if (Utility.HasColumn(reader, "ShowField"))
            {
                result.ShowField = Utility.ConvertNull(reader["ShowField"], true);
            }

            if (Utility.HasColumn(reader, "GUID"))
            {
                result.GUID = Utility.ConvertNull(reader["GUID"], string.Empty);
            }

            // Synced is set to true whatever the row holds, because this overload reads no sync
            // column.
            result.Synced = true;
            return result;
        }

        /// <summary>
        /// Uses the same mapping as the overload above, but tests column presence against a set the
        /// caller can build once for the whole result set. Names are matched by that set's
        /// comparer.
        /// </summary>
        public static DoorField Extract(IDataReader reader, HashSet<string> availableColumns)
        {

            DoorField result = new DoorField();

            if (availableColumns.Contains("DoorID"))
            {
                result.DoorID = Utility.ConvertNull(reader["DoorID"], (long)0);
            }

            if (availableColumns.Contains("ProjectID"))
            {
                result.ProjectID = Utility.ConvertNull(reader["ProjectID"], (long)0);
            }

            if (availableColumns.Contains("VersionID"))
            {
                result.VersionID = Utility.ConvertNull(reader["VersionID"], (long)0);
            }

            if (availableColumns.Contains("FieldID"))
            {
                result.FieldID = Utility.ConvertNull(reader["FieldID"], (long)0);
            }

            if (availableColumns.Contains("FieldValue"))
            {
                result.FieldValue = Utility.ConvertNull(reader["FieldValue"], string.Empty);
            }

            if (availableColumns.Contains("FieldName"))
            {
                result.FieldName = Utility.ConvertNull(reader["FieldName"], string.Empty);
            }

            if (availableColumns.Contains("FieldLabel"))
            {
                result.FieldLabel = Utility.ConvertNull(reader["FieldLabel"], string.Empty);
            }

            if (availableColumns.Contains("ShowField"))
            {
                result.ShowField = Utility.ConvertNull(reader["ShowField"], true);
            }

            if (availableColumns.Contains("GUID"))
            {
                result.GUID = Utility.ConvertNull(reader["GUID"], string.Empty);
            }

            // Unlike the other overload, sync state comes from the FieldSynced column, with a
            // fallback of true. If the column is absent, Synced stays false.
            if (availableColumns.Contains("FieldSynced"))
            {
                result.Synced = Utility.ConvertNull(reader["FieldSynced"], true);
            }

            return result;
        }

        /// <summary>
        /// Example: FieldID 5, label Width, name W and value 900 give "ID: 5|Label: Width|Name:
        /// W|Value: 900".
        /// </summary>
        public override string ToString()
        {

            return $"ID: {FieldID}|Label: {FieldLabel}|Name: {FieldName}|Value: {FieldValue}";
        }
    }
}
