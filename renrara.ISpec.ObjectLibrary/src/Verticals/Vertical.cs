/*
 * Holds a vertical's ID, label, type and mandatory flag, together with its list of VerticalItem
 * entries. Clone produces a copy whose Items list and items are separate objects. The two Extract
 * overloads fill only the scalar fields from a reader row and leave Items empty for the caller to
 * populate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary.Verticals
{
    [Serializable]
    public sealed class Vertical : ICloneable
    {
        /// <summary>
        /// Starting with an empty list lets callers add items to a newly extracted Vertical without
        /// a null check.
        /// </summary>
        public Vertical()
        {
            Items = new List<VerticalItem>();
        }

        /// <summary>
        /// MemberwiseClone copies the scalar fields, and the Items list is then rebuilt from clones
        /// of each item, so editing the copy's items leaves the original untouched. If Items was
        /// set to null, the copy keeps null.
        /// </summary>
        public object Clone()
        {
            var temp = (Vertical)MemberwiseClone();
            if (Items == null) return temp;
            temp.Items = new List<VerticalItem>();
            foreach (var item in Items)
            {
                temp.Items.Add((VerticalItem)item.Clone());
            }
            return temp;
        }

        [XmlAttribute]
        public int VerticalID { get; set; }

        [XmlAttribute]
        public string VerticalLabel { get; set; }

        /// <summary>
        /// XmlSerializer writes this enum attribute by member name.
        /// </summary>
        [XmlAttribute]
        public VerticalType VerticalType { get; set; }

        [XmlAttribute]
        public bool IsMandatory { get; set; }

        [XmlArray]
        public List<VerticalItem> Items { get; set; }

        /// <summary>
        /// Extract a vertical from a reader
        /// </summary>
        /// <param name="reader">Reader with vertical records</param>
        /// <returns>Vertical Item</returns>
        public static Vertical Extract(IDataReader reader)
        {
            // Reads each column only when HasColumn finds it. VerticalTypeID is cast to
            // VerticalType without a range check, and an empty IsMandatory value falls back to
            // true.
            Vertical vert = new Vertical();
            if (Utility.HasColumn(reader, "VerticalID"))
                vert.VerticalID = Utility.ConvertNull<int>(reader["VerticalID"], 0);

            if (Utility.HasColumn(reader, "VerticalTypeID"))
                vert.VerticalType = (VerticalType)Utility.ConvertNull<int>(reader["VerticalTypeID"], 0);

            if (Utility.HasColumn(reader, "VerticalLabel"))
                vert.VerticalLabel = Utility.ConvertNull<string>(reader["VerticalLabel"], string.Empty);

            if (Utility.HasColumn(reader, "IsMandatory"))
                vert.IsMandatory = Utility.ConvertNull<bool>(reader["IsMandatory"], true);

            return vert;
        }

        /// <summary>
        /// Extract a vertical from a reader
        /// </summary>
        /// <param name="reader">Reader with vertical records</param>
        /// <param name="availableColumns"></param>
        /// <returns>Vertical Item</returns>
        public static Vertical Extract(IDataReader reader, System.Collections.Generic.HashSet<string> availableColumns)
        {
            // Same mapping as the single-argument overload, with presence decided by the caller's
            // HashSet instead of probing the reader.
            Vertical vert = new Vertical();
            if (availableColumns.Contains("VerticalID"))
                vert.VerticalID = Utility.ConvertNull<int>(reader["VerticalID"], 0);

            if (availableColumns.Contains("VerticalTypeID"))
                vert.VerticalType = (VerticalType)Utility.ConvertNull<int>(reader["VerticalTypeID"], 0);

            if (availableColumns.Contains("VerticalLabel"))
                vert.VerticalLabel = Utility.ConvertNull<string>(reader["VerticalLabel"], string.Empty);

            if (availableColumns.Contains("IsMandatory"))
                vert.IsMandatory = Utility.ConvertNull<bool>(reader["IsMandatory"], true);

            return vert;
        }
    }
}
