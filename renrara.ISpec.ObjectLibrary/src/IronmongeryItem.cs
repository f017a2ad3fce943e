/*
 * Represents a product placed as an ironmongery line, adding type and item ids, quantity, finish
 * and a based-on id to Product. An item can be built from a Product, from a SAP product, or from a
 * DataRow or IDataReader row. Each row extractor first builds a base Product and hands it with the
 * new item to Utility.CopyProperties, then re-reads the item's own columns so that those values
 * win. Extraction errors are logged rather than thrown, and the partly filled item is still
 * returned, with Synced set to true only when every step before it succeeded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public class IronmongeryItem : Product
    {
        // Constructors
        #region Constructors
        public IronmongeryItem() { }

        /// <summary>
        /// SortOrder is saved before the copy and restored afterwards, so the product's sort order
        /// does not replace the one this item already holds. Quantity always starts at the
        /// product's DefaultQty.
        /// </summary>
        public IronmongeryItem(Product product)
        {
            double sortOrder = SortOrder;
            Utility.CopyProperties(product, this);
            SortOrder = sortOrder;
            Quantity = product.DefaultQty;
        }

        /// <summary>
        /// Maps only the code, description, SAP id and price from the SAP product; the quantity is
        /// fixed at one and every other property keeps its default.
        /// </summary>
        public IronmongeryItem(SAPProduct product)
        {
            ProductCode = product.SAPProductCode;
            ProductDescription = product.SAPProductDescription;
            SAPProductID = product.SAPProductID;
            ListPrice = product.SAPProductPrice;
            Quantity = 1;
        }
        #endregion

        // Properties
        #region "Properties"
        [XmlAttribute]
        public Int64 IronmongeryTypeID { get; set; }
        [XmlAttribute]
        public Int64 IronmongeryItemID { get; set; }
        [XmlAttribute]
        public double Quantity { get; set; }
        [XmlAttribute]
        public string ItemFinish { get; set; }
        [XmlAttribute]
        public Int64 BasedOnID { get; set; }
        [XmlAttribute]
        public bool Selected { get; set; }
        #endregion

        /// <summary>
        /// Reapplies product data to an existing item while keeping its position and quantity.
        /// SortOrder is restored after the copy, and Quantity falls back to DefaultQty only when it
        /// is zero: an item with Quantity 3 keeps 3, while one with 0 takes a DefaultQty of, say,
        /// 2.
        /// </summary>
        public void ApplyProduct(Product product)
        {
            double sortOrder = SortOrder;
            Utility.CopyProperties(product, this);
            SortOrder = sortOrder;
            if (Quantity == 0) Quantity = product.DefaultQty;
        }

        /// <summary>
        /// Reads from a DataRow, testing each column against the row's table. Unlike the other row
        /// and reader overloads, it does not read SAPProductID, Synced or ItemFinish.
        /// </summary>
        public static IronmongeryItem ExtractFromRow(DataRow row)
        {
            IronmongeryItem ironmongeryItem = new IronmongeryItem();
            try
            {
                // The item columns below are read after the copy, so ISpecLanguageID, ProductID,
                // IsCustom and SortOrder from this row, when present, override the copied values.
                Utility.CopyProperties(Product.ExtractFromRow(row), ironmongeryItem);
                if (row.Table.Columns.Contains("IronmongeryTypeID")) ironmongeryItem.IronmongeryTypeID = Utility.ConvertNull(row["IronmongeryTypeID"], 0L);
                if (row.Table.Columns.Contains("IronmongeryItemID")) ironmongeryItem.IronmongeryItemID = Utility.ConvertNull(row["IronmongeryItemID"], 0L);
                if (row.Table.Columns.Contains("ISpecLanguageID")) ironmongeryItem.ISpecLanguageID = Utility.ConvertNull(row["ISpecLanguageID"], 0);
                if (row.Table.Columns.Contains("ProductID")) ironmongeryItem.ProductID = Utility.ConvertNull(row["ProductID"], 0L);
                if (row.Table.Columns.Contains("Quantity")) ironmongeryItem.Quantity = Utility.ConvertNull(row["Quantity"], 0.0);
                if (row.Table.Columns.Contains("IsCustom")) ironmongeryItem.IsCustom = Utility.ConvertNull(row["IsCustom"], false);
                if (row.Table.Columns.Contains("BasedOnID")) ironmongeryItem.BasedOnID = Utility.ConvertNull(row["BasedOnID"], 0L);
                if (row.Table.Columns.Contains("SortOrder")) ironmongeryItem.SortOrder = Utility.ConvertNull(row["SortOrder"], 0.0);
                // Reached only when no read threw; after an exception the catch returns the item
                // without this flag having been set here.
                ironmongeryItem.Synced = true;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so callers get a partly filled item
                // rather than an error.
                ISpecLogger.Log("IronmongeryItem.Extract", ex);
            }
            return ironmongeryItem;
        }

        /// <summary>
        /// Works like the row overload above, but trusts the caller's column set instead of the
        /// table's column list, and also reads SAPProductID.
        /// </summary>
        public static IronmongeryItem ExtractFromRow(DataRow row, HashSet<string> availableColumns)
        {
            IronmongeryItem ironmongeryItem = new IronmongeryItem();
            try
            {
                Utility.CopyProperties(Product.ExtractFromRow(row, availableColumns), ironmongeryItem);
                if (availableColumns.Contains("IronmongeryTypeID")) ironmongeryItem.IronmongeryTypeID = Utility.ConvertNull(row["IronmongeryTypeID"], 0L);
                if (availableColumns.Contains("IronmongeryItemID")) ironmongeryItem.IronmongeryItemID = Utility.ConvertNull(row["IronmongeryItemID"], 0L);
                if (availableColumns.Contains("ISpecLanguageID")) ironmongeryItem.ISpecLanguageID = Utility.ConvertNull(row["ISpecLanguageID"], 0);
                if (availableColumns.Contains("ProductID")) ironmongeryItem.ProductID = Utility.ConvertNull(row["ProductID"], 0L);
                if (availableColumns.Contains("SAPProductID")) ironmongeryItem.SAPProductID = Utility.ConvertNull(row["SAPProductID"], 0L);
                if (availableColumns.Contains("Quantity")) ironmongeryItem.Quantity = Utility.ConvertNull(row["Quantity"], 0.0);
                if (availableColumns.Contains("IsCustom")) ironmongeryItem.IsCustom = Utility.ConvertNull(row["IsCustom"], false);
                if (availableColumns.Contains("BasedOnID")) ironmongeryItem.BasedOnID = Utility.ConvertNull(row["BasedOnID"], 0L);
                if (availableColumns.Contains("SortOrder")) ironmongeryItem.SortOrder = Utility.ConvertNull(row["SortOrder"], 0.0);
                ironmongeryItem.Synced = true;
            }
            catch (Exception ex)
            {
                ISpecLogger.Log("IronmongeryItem.Extract", ex);
            }
            return ironmongeryItem;
        }

        /// <summary>
        /// Reader overload that probes each column with Utility.HasColumn on every call; it also
        /// reads the Synced flag and the item finish.
        /// </summary>
        public static IronmongeryItem Extract(IDataReader reader)
        {
            IronmongeryItem ironmongeryItem = new IronmongeryItem();
            try
            {
                Utility.CopyProperties(Product.Extract(reader), ironmongeryItem);
                if (Utility.HasColumn(reader, "IronmongeryTypeID")) ironmongeryItem.IronmongeryTypeID = Utility.ConvertNull(reader["IronmongeryTypeID"], 0L);
                if (Utility.HasColumn(reader, "IronmongeryItemID")) ironmongeryItem.IronmongeryItemID = Utility.ConvertNull(reader["IronmongeryItemID"], 0L);
                if (Utility.HasColumn(reader, "ISpecLanguageID")) ironmongeryItem.ISpecLanguageID = Utility.ConvertNull(reader["ISpecLanguageID"], 0);
                if (Utility.HasColumn(reader, "ProductID")) ironmongeryItem.ProductID = Utility.ConvertNull(reader["ProductID"], 0L);
                if (Utility.HasColumn(reader, "SAPProductID")) ironmongeryItem.SAPProductID = Utility.ConvertNull(reader["SAPProductID"], 0L);
                if (Utility.HasColumn(reader, "Quantity")) ironmongeryItem.Quantity = Utility.ConvertNull(reader["Quantity"], 0.0);
                if (Utility.HasColumn(reader, "IsCustom")) ironmongeryItem.IsCustom = Utility.ConvertNull(reader["IsCustom"], false);
                if (Utility.HasColumn(reader, "BasedOnID")) ironmongeryItem.BasedOnID = Utility.ConvertNull(reader["BasedOnID"], 0L);
                if (Utility.HasColumn(reader, "SortOrder")) ironmongeryItem.SortOrder = Utility.ConvertNull(reader["SortOrder"], 0.0);
                // A Synced column that is present is read with true as its fallback, and a missing
                // column also gives true, so only a stored false marks the item unsynced.
                if (Utility.HasColumn(reader, "Synced")) ironmongeryItem.Synced = Utility.ConvertNull(reader["Synced"], true);
                else ironmongeryItem.Synced = true;
                if (Utility.HasColumn(reader, "ItemFinish"))
                {
                    ironmongeryItem.ItemFinish = Utility.ConvertNull(reader["ItemFinish"], string.Empty);
                    // Finish is overwritten only by a non-empty ItemFinish, so an empty or null
                    // ItemFinish keeps the finish copied from the product.
                    if (!string.IsNullOrEmpty(ironmongeryItem.ItemFinish)) ironmongeryItem.Finish = ironmongeryItem.ItemFinish;
                }
            }
            catch (Exception ex)
            {
                ISpecLogger.Log("IronmongeryItem.Extract", ex);
            }
            return ironmongeryItem;
        }

        /// <summary>
        /// Hides Product.Extract(reader, columns) with new. Because both methods are static, a
        /// caller holding the Product type gets the base method and a plain Product.
        /// </summary>
        public static new IronmongeryItem Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            IronmongeryItem ironmongeryItem = new IronmongeryItem();
            try
            {
                Utility.CopyProperties(Product.Extract(reader, availableColumns), ironmongeryItem);
                if (availableColumns.Contains("IronmongeryTypeID")) ironmongeryItem.IronmongeryTypeID = Utility.ConvertNull(reader["IronmongeryTypeID"], 0L);
                if (availableColumns.Contains("IronmongeryItemID")) ironmongeryItem.IronmongeryItemID = Utility.ConvertNull(reader["IronmongeryItemID"], 0L);
                if (availableColumns.Contains("ISpecLanguageID")) ironmongeryItem.ISpecLanguageID = Utility.ConvertNull(reader["ISpecLanguageID"], 0);
                if (availableColumns.Contains("ProductID")) ironmongeryItem.ProductID = Utility.ConvertNull(reader["ProductID"], 0L);
                if (availableColumns.Contains("SAPProductID")) ironmongeryItem.SAPProductID = Utility.ConvertNull(reader["SAPProductID"], 0L);
                if (availableColumns.Contains("Quantity")) ironmongeryItem.Quantity = Utility.ConvertNull(reader["Quantity"], 0.0);
                if (availableColumns.Contains("IsCustom")) ironmongeryItem.IsCustom = Utility.ConvertNull(reader["IsCustom"], false);
                if (availableColumns.Contains("BasedOnID")) ironmongeryItem.BasedOnID = Utility.ConvertNull(reader["BasedOnID"], 0L);
                if (availableColumns.Contains("SortOrder")) ironmongeryItem.SortOrder = Utility.ConvertNull(reader["SortOrder"], 0.0);
                if (availableColumns.Contains("Synced")) ironmongeryItem.Synced = Utility.ConvertNull(reader["Synced"], true);
                else ironmongeryItem.Synced = true;
                if (availableColumns.Contains("ItemFinish"))
                {
                    ironmongeryItem.ItemFinish = Utility.ConvertNull(reader["ItemFinish"], string.Empty);
                    if (!string.IsNullOrEmpty(ironmongeryItem.ItemFinish)) ironmongeryItem.Finish = ironmongeryItem.ItemFinish;
                }
            }
            catch (Exception ex)
            {
                ISpecLogger.Log("IronmongeryItem.Extract", ex);
            }
            return ironmongeryItem;
        }

        /// <summary>
        /// Lists only the ids, quantity and product code; finish, sort order and sync state are not
        /// included.
        /// </summary>
        public override string ToString()
        {
            return string.Format("IronmongeryTypeID: {0}|IronmongeryItemID: {1}|Quantity: {2}|ProductID: {3}|Code: {4}", IronmongeryTypeID, IronmongeryItemID, Quantity, ProductID, ProductCode);
        }
    }
}
