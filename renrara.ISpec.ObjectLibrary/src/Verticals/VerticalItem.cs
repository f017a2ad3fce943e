/*
 * Defines a vertical item, plus ProjectVertical, which links such an item to a project ID. Both
 * VerticalItem.Extract overloads and ProjectVertical.Extract accept the description under either
 * the VerticalItemDesc or the VerticalItemDescription column. ProjectVertical can also be built
 * from an existing item by copying its four fields and, optionally, setting the project ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary.Verticals
{
    [Serializable]
    public class VerticalItem : ICloneable
    {
        /// <summary>
        /// A shallow copy is enough because the four properties are ints and strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        [XmlAttribute]
        public int VerticalID { get; set; }

        [XmlAttribute]
        public int VerticalItemID { get; set; }
        
        [XmlAttribute]
        public string VerticalItemName { get; set; }

        [XmlAttribute]
        public string VerticalItemDesc { get; set; }

        /// <summary>
        /// Extract a vertical item from a reader
        /// </summary>
        /// <param name="reader">Reader with vertical item records</param>
        /// <returns>Vertical Item</returns>
        public static VerticalItem Extract(IDataReader reader)
        {
            // The reader is probed column by column, and missing columns leave 0 or null.
            VerticalItem vert = new VerticalItem();
            if (Utility.HasColumn(reader, "VerticalID"))
                vert.VerticalID = Utility.ConvertNull<int>(reader["VerticalID"], 0);

            if (Utility.HasColumn(reader, "VerticalItemID"))
                vert.VerticalItemID = Utility.ConvertNull<int>(reader["VerticalItemID"], 0);

            if (Utility.HasColumn(reader, "VerticalItemName"))
                vert.VerticalItemName = Utility.ConvertNull<string>(reader["VerticalItemName"], string.Empty);

            if (Utility.HasColumn(reader, "VerticalItemDesc"))
                vert.VerticalItemDesc = Utility.ConvertNull<string>(reader["VerticalItemDesc"], string.Empty);

            // This check runs after VerticalItemDesc, so when both columns exist the
            // VerticalItemDescription value wins. That holds even when that value is empty and the
            // string.Empty fallback is used.
            if (Utility.HasColumn(reader, "VerticalItemDescription"))
                vert.VerticalItemDesc = Utility.ConvertNull<string>(reader["VerticalItemDescription"], string.Empty);
            return vert;
        }

        /// <summary>
        /// Extract a vertical item from a reader
        /// </summary>
        /// <param name="reader">Reader with vertical item records</param>
        /// <param name="availableColumns"></param>
        /// <returns>Vertical Item</returns>
        public static VerticalItem Extract(IDataReader reader, System.Collections.Generic.HashSet<string> availableColumns)
        {
            // Uses the caller's column set instead of reader probes and keeps the same precedence:
            // VerticalItemDescription overwrites VerticalItemDesc.
            VerticalItem vert = new VerticalItem();
            if (availableColumns.Contains("VerticalID"))
                vert.VerticalID = Utility.ConvertNull<int>(reader["VerticalID"], 0);

            if (availableColumns.Contains("VerticalItemID"))
                vert.VerticalItemID = Utility.ConvertNull<int>(reader["VerticalItemID"], 0);

            if (availableColumns.Contains("VerticalItemName"))
                vert.VerticalItemName = Utility.ConvertNull<string>(reader["VerticalItemName"], string.Empty);

            if (availableColumns.Contains("VerticalItemDesc"))
                vert.VerticalItemDesc = Utility.ConvertNull<string>(reader["VerticalItemDesc"], string.Empty);

            if (availableColumns.Contains("VerticalItemDescription"))
                vert.VerticalItemDesc = Utility.ConvertNull<string>(reader["VerticalItemDescription"], string.Empty);
            return vert;
        }
    }

    /// <summary>
    /// Adds a ProjectID to a vertical item, so an item can be stored against a specific project.
    /// </summary>
    [Serializable]
    public class ProjectVertical : VerticalItem, IBaseProject, ICloneable
    {
        /// <summary>
        /// Copies the four item fields and ProjectID. Listing ICloneable again routes ICloneable
        /// calls here.
        /// </summary>
        public new object Clone()
        {
            return MemberwiseClone();
        }

        public ProjectVertical() { }

        /// <summary>
        /// Copies the four item fields only, so ProjectID stays 0. A null item throws
        /// NullReferenceException.
        /// </summary>
        public ProjectVertical(VerticalItem item)
            : this()
        {
            VerticalID = item.VerticalID;
            VerticalItemID = item.VerticalItemID;
            VerticalItemName = item.VerticalItemName;
            VerticalItemDesc = item.VerticalItemDesc;
        }

        /// <summary>
        /// Chains to the single-item constructor first, then sets ProjectID.
        /// </summary>
        public ProjectVertical(VerticalItem item, long projectID)
            : this(item)
        {
            ProjectID = projectID;
        }

        [XmlAttribute]
        public long ProjectID { get; set; }

        /// <summary>
        /// Reads ProjectID as well as the item columns, with the same description precedence as
        /// VerticalItem.Extract. There is no HashSet overload here, so
        /// ProjectVertical.Extract(reader, set) resolves to the inherited VerticalItem version and
        /// returns a plain VerticalItem without ProjectID.
        /// </summary>
        public static new ProjectVertical Extract(IDataReader reader)
        {
            ProjectVertical vert = new ProjectVertical();
            if (Utility.HasColumn(reader, "ProjectID"))
                vert.ProjectID = Utility.ConvertNull<long>(reader["ProjectID"], 0L);

            if (Utility.HasColumn(reader, "VerticalID"))
                vert.VerticalID = Utility.ConvertNull<int>(reader["VerticalID"], 0);

            if (Utility.HasColumn(reader, "VerticalItemID"))
                vert.VerticalItemID = Utility.ConvertNull<int>(reader["VerticalItemID"], 0);

            if (Utility.HasColumn(reader, "VerticalItemName"))
                vert.VerticalItemName = Utility.ConvertNull<string>(reader["VerticalItemName"], string.Empty);

            if (Utility.HasColumn(reader, "VerticalItemDesc"))
                vert.VerticalItemDesc = Utility.ConvertNull<string>(reader["VerticalItemDesc"], string.Empty);

            if (Utility.HasColumn(reader, "VerticalItemDescription"))
                vert.VerticalItemDesc = Utility.ConvertNull<string>(reader["VerticalItemDescription"], string.Empty);
            return vert;
        }
    }
}
