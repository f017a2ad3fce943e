/*
 * Holds one inspection option, an integer id with its description, read from a data-reader row. A
 * column missing from the caller's set leaves OptionID at 0 and OptionDescription null, while a
 * present column goes through ConvertNull with the fallbacks 0 and string.Empty.
 */
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [System.Serializable]
    public class InspectionOption
    {
        // Properties
        #region "Properties"
        [XmlAttribute]
        public int OptionID { get; set; }
        [XmlAttribute]
        public string OptionDescription { get; set; }
        #endregion

        public override string ToString()
        {
            return string.Format("OptionID: [{0}]; Desc: [{1}]", OptionID, OptionDescription);
        }

        public static InspectionOption Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            InspectionOption c = new InspectionOption();
            if (availableColumns.Contains("OptionID")) c.OptionID = Utility.ConvertNull(reader["OptionID"], 0);
            if (availableColumns.Contains("OptionDescription")) c.OptionDescription = Utility.ConvertNull(reader["OptionDescription"], string.Empty);
            return c;
        }
    }
}
