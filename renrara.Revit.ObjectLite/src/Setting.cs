using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite
{
    /// <summary>
    /// Represents an model for the SETTINGS table.
    /// </summary>
    [Serializable]
    public sealed class Setting
    {
        /// <summary>
        /// The name of the setting.
        /// </summary>
        [XmlAttribute]
        public string SettingName { get; set; }

        /// <summary>
        /// The value of the setting.
        /// </summary>
        [XmlAttribute]
        public string SettingValue { get; set; }

        /// <summary>
        /// The date/time this setting was updated.
        /// </summary>
        [XmlAttribute]
        public DateTime Updated { get; set; }

        /// <summary>
        /// Extracts the information from the database reader object and into a structured object.
        /// </summary>
        /// <param name="reader">Database reader object.</param>
        /// <returns>Structured object containing the current records information.</returns>
        public static Setting Extract(IDataReader reader)
        {
            // Absent columns leave SettingName and SettingValue null. Updated stays at
            // default(DateTime), which equals DateTime.MinValue, so an absent Updated and the
            // fallback look the same. Reader exceptions are not caught.
            Setting s = new Setting();

            if (Helper.HasColumn(reader, "SettingName"))
            {
                s.SettingName = Helper.ConvertNull(reader["SettingName"], string.Empty);
            }

            if (Helper.HasColumn(reader, "SettingValue"))
            {
                s.SettingValue = Helper.ConvertNull(reader["SettingValue"], string.Empty);
            }

            if (Helper.HasColumn(reader, "Updated"))
            {
                s.Updated = Helper.ConvertNull(reader["Updated"], DateTime.MinValue);
            }

            return s;
        }

        /// <summary>
        /// Extracts the information from the database reader object and into a structured object.
        /// </summary>
        /// <param name="reader">Database reader object.</param>
        /// <returns>Structured object containing the current records information.</returns>
        public static Setting Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            // Same mapping as the single-argument overload, but presence comes from a set the
            // caller builds once per result set. A name in the set that the reader lacks throws
            // from the indexer. A null set throws NullReferenceException, and neither is caught.
            Setting s = new Setting();

            if (availableColumns.Contains("SettingName"))
            {
                s.SettingName = Helper.ConvertNull(reader["SettingName"], string.Empty);
            }

            if (availableColumns.Contains("SettingValue"))
            {
                s.SettingValue = Helper.ConvertNull(reader["SettingValue"], string.Empty);
            }

            if (availableColumns.Contains("Updated"))
            {
                s.Updated = Helper.ConvertNull(reader["Updated"], DateTime.MinValue);
            }

            return s;
        }
    }
}
