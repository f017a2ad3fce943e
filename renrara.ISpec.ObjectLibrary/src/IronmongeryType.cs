/*
 * An ironmongery type within a project version, with a name, reference, quantity, sort order and
 * highlight colour, plus a list of items and a list of notes. Two factories fill the scalar fields
 * from the reader's current row, one probing each column and one checking a caller-built set, with
 * the same fields and fallbacks. Neither fills Items or Notes. Synced counts as true unless a
 * column explicitly says otherwise, while AssignedOffline and OfflineDelete are marked XmlIgnore,
 * so they are never written to XML and come only from reader columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public class IronmongeryType
    {
        /// <summary>
        /// Items starts as an empty list, but Notes stays null until something assigns it, so code
        /// that reads Notes must allow for null.
        /// </summary>
        public IronmongeryType()
        {
            Items = new List<IronmongeryItem>();
        }

        [XmlAttribute]
        public long IronmongeryTypeID { get; set; }

        [XmlAttribute]
        public long ProjectID { get; set; }

        [XmlAttribute]
        public long VersionID { get; set; }

        [XmlAttribute]
        public string IronmongeryTypeName { get; set; }

        /// <summary>
        /// An int here, whereas items on an inspection carry a double Quantity.
        /// </summary>
        [XmlAttribute]
        public int Quantity { get; set; }

        [XmlAttribute]
        public long BasedOnID { get; set; }

        [XmlAttribute]
        public long GenericIronmongeryTypeID { get; set; }

        [XmlAttribute]
        public string IronmongeryReference { get; set; }

        /// <summary>
        /// A double, so a value such as 1.5 can sort between 1 and 2.
        /// </summary>
        [XmlAttribute]
        public double SortOrder { get; set; }

        [XmlAttribute]
        public string HighlightColour { get; set; }

        /// <summary>
        /// Left out of XML serialization; it is set only from an OfflineDelete column.
        /// </summary>
        [XmlIgnore]
        public bool OfflineDelete { get; set; }

        [XmlArray]
        public List<IronmongeryItem> Items { get; set; }

        /// <summary>
        /// Written as a "Notes" element holding one "Note" element per entry.
        /// </summary>
        [XmlArray(ElementName = "Notes")]
        [XmlArrayItem("Note")]
        public List<ISpecNote> Notes { get; set; }

        [XmlAttribute]
        public bool Synced { get; set; }

        [XmlIgnore]
        public bool AssignedOffline { get; set; }

        /// <summary>
        /// Uses one HasColumn probe for each field, for every row; the set overload lets the caller
        /// compute the column list once.
        /// </summary>
        public static IronmongeryType Extract(IDataReader reader)
        {
            IronmongeryType item = new IronmongeryType();

            if (Utility.HasColumn(reader, "IronmongeryTypeID"))
            {
                item.IronmongeryTypeID = Utility.ConvertNull<long>(reader["IronmongeryTypeID"], 0);
            }
            if (Utility.HasColumn(reader, "ProjectID"))
            {
                item.ProjectID = Utility.ConvertNull<long>(reader["ProjectID"], 0);
            }
            if (Utility.HasColumn(reader, "VersionID"))
            {
                item.VersionID = Utility.ConvertNull<long>(reader["VersionID"], 0);
            }
            if (Utility.HasColumn(reader, "IronmongeryTypeName"))
            {
                // Missing columns leave the strings null, while present columns with null values
                // become string.Empty, so both cases can occur.
                item.IronmongeryTypeName = Utility.ConvertNull<string>(reader["IronmongeryTypeName"], string.Empty);
            }
            if (Utility.HasColumn(reader, "Quantity"))
            {
                item.Quantity = Utility.ConvertNull<int>(reader["Quantity"], 0);
            }
            if (Utility.HasColumn(reader, "BasedOnID"))
            {
                item.BasedOnID = Utility.ConvertNull<long>(reader["BasedOnID"], 0);
            }
            if (Utility.HasColumn(reader, "SortOrder"))
            {
                item.SortOrder = Utility.ConvertNull<double>(reader["SortOrder"], 0);
            }
            if (Utility.HasColumn(reader, "GenericIronmongeryTypeID"))
            {
                item.GenericIronmongeryTypeID = Utility.ConvertNull<long>(reader["GenericIronmongeryTypeID"], 0);
            }
            if (Utility.HasColumn(reader, "IronmongeryReference"))
            {
                item.IronmongeryReference = Utility.ConvertNull<string>(reader["IronmongeryReference"], string.Empty);
            }
            if (Utility.HasColumn(reader, "HighlightColour"))
            {
                item.HighlightColour = Utility.ConvertNull<string>(reader["HighlightColour"], string.Empty);
            }
            // Synced is true when the column is absent and also when it holds a null value; only
            // an explicit false gives false, unlike the other flags, which default to false.
            if (Utility.HasColumn(reader, "Synced"))
            {
                item.Synced = Utility.ConvertNull<bool>(reader["Synced"], true);
            }
            else
            {
                item.Synced = true;
            }

            // Both offline flags stay false unless the row supplies them.
            if (Utility.HasColumn(reader, "AssignedOffline"))
            {
                item.AssignedOffline = Utility.ConvertNull<bool>(reader["AssignedOffline"], false);
            }
            if (Utility.HasColumn(reader, "OfflineDelete"))
            {
                item.OfflineDelete = Utility.ConvertNull<bool>(reader["OfflineDelete"], false);
            }

            return item;
        }

        /// <summary>
        /// Sets the same fields in the same order with the same fallbacks as the probing overload;
        /// the two are not linked, so a change to one does not carry over to the other.
        /// </summary>
        public static IronmongeryType Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            IronmongeryType item = new IronmongeryType();

            if (availableColumns.Contains("IronmongeryTypeID"))
            {
                item.IronmongeryTypeID = Utility.ConvertNull<long>(reader["IronmongeryTypeID"], 0);
            }
            if (availableColumns.Contains("ProjectID"))
            {
                item.ProjectID = Utility.ConvertNull<long>(reader["ProjectID"], 0);
            }
            if (availableColumns.Contains("VersionID"))
            {
                item.VersionID = Utility.ConvertNull<long>(reader["VersionID"], 0);
            }
            if (availableColumns.Contains("IronmongeryTypeName"))
            {
                item.IronmongeryTypeName = Utility.ConvertNull<string>(reader["IronmongeryTypeName"], string.Empty);
            }
            if (availableColumns.Contains("Quantity"))
            {
                item.Quantity = Utility.ConvertNull<int>(reader["Quantity"], 0);
            }
            if (availableColumns.Contains("BasedOnID"))
            {
                item.BasedOnID = Utility.ConvertNull<long>(reader["BasedOnID"], 0);
            }
            if (availableColumns.Contains("SortOrder"))
            {
                item.SortOrder = Utility.ConvertNull<double>(reader["SortOrder"], 0);
            }
            if (availableColumns.Contains("GenericIronmongeryTypeID"))
            {
                item.GenericIronmongeryTypeID = Utility.ConvertNull<long>(reader["GenericIronmongeryTypeID"], 0);
            }
            if (availableColumns.Contains("IronmongeryReference"))
            {
                item.IronmongeryReference = Utility.ConvertNull<string>(reader["IronmongeryReference"], string.Empty);
            }
            if (availableColumns.Contains("HighlightColour"))
            {
                item.HighlightColour = Utility.ConvertNull<string>(reader["HighlightColour"], string.Empty);
            }
            // Same true-by-default rule for Synced as in the probing overload.
            if (availableColumns.Contains("Synced"))
            {
                item.Synced = Utility.ConvertNull<bool>(reader["Synced"], true);
            }
            else
            {
                item.Synced = true;
            }

            if (availableColumns.Contains("AssignedOffline"))
            {
                item.AssignedOffline = Utility.ConvertNull<bool>(reader["AssignedOffline"], false);
            }
            if (availableColumns.Contains("OfflineDelete"))
            {
                item.OfflineDelete = Utility.ConvertNull<bool>(reader["OfflineDelete"], false);
            }

            return item;
        }


        /// <summary>
        /// Leaves out the sort order, colour and flags.
        /// </summary>
        public override string ToString()
        {
            return $"ProjectID: {this.ProjectID}|VersionID: {this.VersionID}|IronmongeryTypeID: {this.IronmongeryTypeID}|IronmongeryTypeName: {this.IronmongeryTypeName}|IronmongeryReference: {this.IronmongeryReference}|Quantity: {this.Quantity}";
        }

    }
}
