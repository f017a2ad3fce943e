/*
 * An ironmongery item as recorded on an inspection, tied to a door, project, version and an
 * inspection option. ExtractFromRow fills a handful of ID columns from a DataRow and returns null
 * on any exception without logging. Extract copies the product fields read by Product.Extract onto
 * a new item, overlays the item-specific columns from the same reader row, marks it synced, and on
 * error logs and returns the partly filled item. Only OptionID is read from data; the Option
 * object stays the empty one made by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public sealed class IronmongeryItemInspection : IronmongeryItem
    {
        /// <summary>
        /// Option starts as an empty InspectionOption, and neither factory replaces it.
        /// </summary>
        public IronmongeryItemInspection() : base()
        {
            this.Option = new InspectionOption();
        }

        [XmlAttribute]
        public long DoorID { get; set; }

        [XmlAttribute]
        public long ProjectID { get; set; }

        [XmlAttribute]
        public long VersionID { get; set; }

        [XmlAttribute]
        public int OptionID { get; set; }

        [XmlElement]
        public InspectionOption Option { get; set; }

        /// <summary>
        /// Reads at most six ID columns, with every other field at its default; because it returns
        /// null on failure where Extract returns an object, callers must check for null.
        /// </summary>
        public static IronmongeryItemInspection ExtractFromRow(DataRow row)
        {
            try
            {
                IronmongeryItemInspection item = new IronmongeryItemInspection();

                // Checks the schema of the row's table rather than the row, so a column that
                // exists but holds a null value still goes through ConvertNull with the fallback
                // of 0.
                if (row.Table.Columns.Contains("DoorID"))
                {
                    item.DoorID = Utility.ConvertNull<long>(row["DoorID"], 0);
                }

                if (row.Table.Columns.Contains("ProjectID"))
                {
                    item.ProjectID = Utility.ConvertNull<long>(row["ProjectID"], 0);
                }

                if (row.Table.Columns.Contains("VersionID"))
                {
                    item.VersionID = Utility.ConvertNull<long>(row["VersionID"], 0);
                }

                if (row.Table.Columns.Contains("IronmongeryTypeID"))
                {
                    item.IronmongeryTypeID = Utility.ConvertNull<long>(row["IronmongeryTypeID"], 0);
                }

                if (row.Table.Columns.Contains("IronmongeryItemID"))
                {
                    item.IronmongeryItemID = Utility.ConvertNull<long>(row["IronmongeryItemID"], 0);
                }

                if (row.Table.Columns.Contains("OptionID"))
                {
                    item.OptionID = Utility.ConvertNull<int>(row["OptionID"], 0);
                }


                return item;
            }
            catch
            {
                return null;
            }
        }

        public static IronmongeryItemInspection Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            IronmongeryItemInspection ironmongeryItem = new IronmongeryItemInspection();
            try
            {
                // The overlay lines below run after this copy, so where both set a property, the
                // value read here wins.
                Utility.CopyProperties(Product.Extract(reader, availableColumns), ironmongeryItem);

                if (availableColumns.Contains("IronmongeryTypeID"))
                {
                    ironmongeryItem.IronmongeryTypeID = Utility.ConvertNull<long>(reader["IronmongeryTypeID"], 0);
                }
                if (availableColumns.Contains("ProjectID"))
                {
                    ironmongeryItem.ProjectID = Utility.ConvertNull<long>(reader["ProjectID"], 0);
                }
                if (availableColumns.Contains("VersionID"))
                {
                    ironmongeryItem.VersionID = Utility.ConvertNull<long>(reader["VersionID"], 0);
                }
                if (availableColumns.Contains("DoorID"))
                {
                    ironmongeryItem.DoorID = Utility.ConvertNull<long>(reader["DoorID"], 0);
                }
                if (availableColumns.Contains("OptionID"))
                {
                    ironmongeryItem.OptionID = Utility.ConvertNull<int>(reader["OptionID"], 0);
                }
                if (availableColumns.Contains("IronmongeryItemID"))
                {
                    ironmongeryItem.IronmongeryItemID = Utility.ConvertNull<long>(reader["IronmongeryItemID"], 0);
                }
                if (availableColumns.Contains("ISpecLanguageID"))
                {
                    // ISpecLanguageID, ProductID, Quantity and the later fields are read again
                    // directly, so their values do not depend on what Product.Extract set.
                    ironmongeryItem.ISpecLanguageID = Utility.ConvertNull<int>(reader["ISpecLanguageID"], 0);
                }

                if (availableColumns.Contains("ProductID"))
                {
                    ironmongeryItem.ProductID = Utility.ConvertNull<long>(reader["ProductID"], 0);
                }

                if (availableColumns.Contains("Quantity"))
                {
                    // Quantity and SortOrder are read as double with a fallback of 0.
                    ironmongeryItem.Quantity = Utility.ConvertNull<double>(reader["Quantity"], 0);
                }

                if (availableColumns.Contains("IsCustom"))
                {
                    ironmongeryItem.IsCustom = Utility.ConvertNull<bool>(reader["IsCustom"], false);
                }

                if (availableColumns.Contains("BasedOnID"))
                {
                    ironmongeryItem.BasedOnID = Utility.ConvertNull<long>(reader["BasedOnID"], 0);
                }
                if (availableColumns.Contains("SortOrder"))
                {
                    ironmongeryItem.SortOrder = Utility.ConvertNull<double>(reader["SortOrder"], 0);
                }
                // Set only after every read succeeded; if a read throws, Synced keeps its default.
                ironmongeryItem.Synced = true;
            }
            catch (Exception ex)
            {
                // Logging runs without waiting, and the item is still returned with whatever the
                // copy and reads had already set.
                ISpecLogger.Log("IronmongeryItemInspection.Extract", ex);
            }
            return ironmongeryItem;
        }


        /// <summary>
        /// Identifies the inspection record by its project, version, door and option, and leaves
        /// out the product fields.
        /// </summary>
        public override string ToString()
        {
            return string.Format("ProjectID: [{0}]; VersionID: [{1}]; DoorID: [{2}]; OptionID: [{3}]",
                this.ProjectID,
                this.VersionID,
                this.DoorID,
                this.OptionID
                );
        }

    }
}
