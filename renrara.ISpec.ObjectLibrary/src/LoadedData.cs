/*
 * Records whether a named data set has been loaded and when, read from a data-reader row in which
 * the flag column is named Loaded rather than IsLoaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public class LoadedData
    {
        // Properties
        #region "Properties"
        [XmlAttribute]
        public string DataName { get; set; }
        [XmlAttribute]
        public bool IsLoaded { get; set; }
        [XmlAttribute]
        public DateTime LoadTime { get; set; }
        #endregion

        public static LoadedData Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            LoadedData ld = new LoadedData();
            if (availableColumns.Contains("DataName")) ld.DataName = Utility.ConvertNull(reader["DataName"], string.Empty);
            if (availableColumns.Contains("Loaded")) ld.IsLoaded = Utility.ConvertNull(reader["Loaded"], false);
            // A missing LoadTime column and the MinValue fallback both leave DateTime.MinValue,
            // since that is also the default of DateTime.
            if (availableColumns.Contains("LoadTime")) ld.LoadTime = Utility.ConvertNull(reader["LoadTime"], DateTime.MinValue);
            return ld;
        }
    }
}
