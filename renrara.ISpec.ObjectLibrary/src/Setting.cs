/*
 * Holds one named setting value and its last-update time as a struct, read from a reader row by
 * either of two Extract overloads. One checks each column against the reader through
 * Utility.HasColumn. The other checks a column-name set that the caller builds once, which suits
 * reading many rows. Neither overload catches exceptions.
 */
using System;
using System.Data;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable()]
    public struct Setting
    {
        /// <summary>
        /// Copies the three properties. As this is a struct, a plain assignment copies them too,
        /// and the strings stay shared references.
        /// </summary>
        public Setting(Setting setting)
        {
            SettingName = setting.SettingName;
            SettingValue = setting.SettingValue;
            Updated = setting.Updated;
        }

        #region Properties
        /// <summary>
        /// SettingName [SettingName] NVARCHAR(256)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public String SettingName { get; set; }
        /// <summary>
        /// SettingValue [SettingValue] NVARCHAR(256)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public String SettingValue { get; set; }
        /// <summary>
        /// Updated [Updated] DATETIME
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public DateTime Updated { get; set; }
        #endregion

        #region Extractors
        /// <summary>
        /// Absent columns leave null strings. Updated is DateTime.MinValue whether its column is
        /// absent or null.
        /// </summary>
        public static Setting Extract(IDataReader reader)
        {
            Setting setting = new Setting();

            if (Utility.HasColumn(reader, "SettingName")) setting.SettingName = Utility.ConvertNull(reader["SettingName"], String.Empty);
            if (Utility.HasColumn(reader, "SettingValue")) setting.SettingValue = Utility.ConvertNull(reader["SettingValue"], String.Empty);
            if (Utility.HasColumn(reader, "Updated")) setting.Updated = Utility.ConvertNull(reader["Updated"], DateTime.MinValue);

            return setting;
        }

        /// <summary>
        /// Same result as the other overload, but column presence comes from availableColumns, so
        /// names must match as that set's comparer sees them.
        /// </summary>
        public static Setting Extract(IDataReader reader, System.Collections.Generic.HashSet<String> availableColumns)
        {
            Setting setting = new Setting();

            if (availableColumns.Contains("SettingName")) setting.SettingName = Utility.ConvertNull(reader["SettingName"], String.Empty);
            if (availableColumns.Contains("SettingValue")) setting.SettingValue = Utility.ConvertNull(reader["SettingValue"], String.Empty);
            if (availableColumns.Contains("Updated")) setting.Updated = Utility.ConvertNull(reader["Updated"], DateTime.MinValue);

            return setting;
        }
        #endregion
    }
}
