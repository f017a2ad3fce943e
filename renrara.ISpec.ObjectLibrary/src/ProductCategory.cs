/*
 * Builds product category objects from DataRow and IDataReader records and defines how they are
 * written to XML. Each extractor starts from a fresh ProductCategory and fills only the fields
 * whose columns it finds. The constructor supplies empty Products and SubCategories lists and
 * blank Created and LastUpdated records. ExtractFromRow either checks the row's table for each
 * column or relies on a caller-supplied column map, and the two reader overloads of Extract either
 * probe with Utility.HasColumn or use a caller-supplied name set. ProductCategoryUser runs these
 * extractors, copies the result into itself and adds two user-specific fields.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Data;
using renrara.ISpec.ObjectLibrary.Interfaces;

namespace renrara.ISpec.ObjectLibrary
{
    #region ProductCategory

    /// <summary>
    /// Represents a single product category.
    /// </summary>
    [Serializable()]
    public class ProductCategory : ICategory
    {
        /// <summary>
        /// Creates both collections and both tracking records up front, so callers can add products
        /// or subcategories without null checks. The column-map branch of ExtractFromRow writes
        /// straight into Created.ChangeDate and LastUpdated.ChangeDate, so it depends on these two
        /// objects already existing.
        /// </summary>
        public ProductCategory()
        {

            this.Created = new ChangeTracking();
            this.LastUpdated = new ChangeTracking();

            this.Products = new List<Product>();
            this.SubCategories = new List<ProductCategory>();

        }

        #region Properties

        /// <summary>
        /// Gets / sets the CategoryID of this category.
        /// </summary>
        [XmlAttribute]
        public int CategoryID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets / sets the ParentCategoryID of this category.
        /// </summary>
        [XmlAttribute]
        public int ParentCategoryID
        {
            // Holds the parent only as an identifier. It is the only parent information the
            // extractors below read, and it stays 0 when no ParentCategoryID column is present.
            get;
            set;
        }

        /// <summary>
        /// Gets / sets this category's parent category.
        /// </summary>
        [XmlIgnore]
        public ProductCategory ParentCategory
        {
            // Left out of XML output, and none of the extractors in this file set it, so it stays
            // null until other code links the parent object.
            get;
            set;
        }

        /// <summary>
        /// Gets / sets the CategoryName of this category.
        /// </summary>
        [XmlAttribute]
        public string CategoryName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets / sets the ReportDivision
        /// </summary>
        [XmlAttribute]
        public string ReportDivision
        {
            get;
            set;
        }

        /// <summary>
        /// Gets / sets HideCategory
        /// </summary>
        [XmlAttribute]
        public bool HideCategory
        {
            get;
            set;
        }

        /// <summary>
        /// Gets / sets SortOrder
        /// </summary>
        [XmlAttribute]
        public int SortOrder
        {
            // Filled from either a SortOrder or a CatSortOrder column. When a record has both, the
            // CatSortOrder value is read second and is the one kept.
            get;
            set;
        }

        [XmlAttribute]
        public int IronMongerySortOrder
        {
            get;
            set;
        }

        /// <summary>
        /// Gets / sets ChangeTracking
        /// </summary>
        [XmlElement]
        public ChangeTracking Created
        {
            // Written as a child element because it is an object rather than a simple value. The
            // extractors either replace it or fill it from the CreateDate and CreatedBy columns.
            get;
            set;
        }

        /// <summary>
        /// Gets / sets ChangeTracking
        /// </summary>
        [XmlElement]
        public ChangeTracking LastUpdated
        {
            get;
            set;
        }

        /// <summary>
        /// Gets / sets IsActive
        /// </summary>
        [XmlAttribute]
        public bool IsActive
        {
            // Stays false when no IsActive column exists. An existing column, however, is
            // converted with true passed as the ConvertNull fallback, so the two cases can give
            // opposite results.
            get;
            set;
        }

        /// <summary>
        /// Gets / sets DivisionID
        /// </summary>
        [XmlAttribute]
        public string DivisionID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets / sets IsSystem
        /// </summary>
        [XmlAttribute]
        public bool IsSystem
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Gets / sets list of products in the category.
        /// </summary>
        [XmlArray]
        public List<Product> Products
        {
            // None of the extractors here fill this list, so it remains the empty list created by
            // the constructor.
            get;
            set;
        }

        /// <summary>
        /// Gets / sets list of subcategories of this category.
        /// </summary>
        [XmlArray]
        [XmlArrayItem("SubCategory")]
        public List<ProductCategory> SubCategories
        {
            // Each entry is written as a SubCategory element inside the array element. Each entry
            // is itself a full ProductCategory with its own SubCategories, so the serialized tree
            // can nest to any depth.
            get;
            set;
        }

        /// <summary>
        /// Returns the name of this category.
        /// </summary>
        public override string ToString()
        {
            // A null name yields an empty string, so display code always receives a string rather
            // than null.
            return CategoryName ?? "";
        }

        /// <summary>
        /// Builds a category from a DataRow. Without a map, it checks the row's table for each
        /// column, then catches and logs any exception and returns the partly filled object. With a
        /// map, a missing key leaves the field untouched, a true key reads the column, and a false
        /// key writes the same fallback used for null values. That branch has no try block, so a
        /// true key naming a column the table lacks makes the DataRow indexer throw to the caller.
        /// </summary>
        public static ProductCategory ExtractFromRow(DataRow row, Dictionary<string, bool> availableColumns = null)
        {
            ProductCategory productCategory = new ProductCategory();

            if (availableColumns == null)
            {
                try
                {
                    // Each field is guarded on its own, so a row from a query that returns only
                    // some columns still maps what it has and leaves the rest at constructor or
                    // type defaults.
                    if (row.Table.Columns.Contains("CategoryID"))
                        productCategory.CategoryID = Utility.ConvertNull<int>(row["CategoryID"], 0);

                    if (row.Table.Columns.Contains("ParentCategoryID"))
                        productCategory.ParentCategoryID = Utility.ConvertNull<int>(row["ParentCategoryID"], 0);

                    if (row.Table.Columns.Contains("CategoryName"))
                        productCategory.CategoryName = Utility.ConvertNull<string>(row["CategoryName"], String.Empty);

                    if (row.Table.Columns.Contains("ReportDivision"))
                        productCategory.ReportDivision = Utility.ConvertNull<string>(row["ReportDivision"], String.Empty);

                    if (row.Table.Columns.Contains("DivisionID"))
                        productCategory.DivisionID = Utility.ConvertNull<string>(row["DivisionID"], String.Empty);

                    if (row.Table.Columns.Contains("HideCategory"))
                        productCategory.HideCategory = Utility.ConvertNull<bool>(row["HideCategory"], false);

                    if (row.Table.Columns.Contains("SortOrder"))
                        productCategory.SortOrder = Utility.ConvertNull<int>(row["SortOrder"], 0);

                    // Because this check follows the SortOrder one, a row carrying both columns
                    // ends with the CatSortOrder value. For example, SortOrder 3 and CatSortOrder
                    // 7 give SortOrder 7.
                    if (row.Table.Columns.Contains("CatSortOrder"))
                        productCategory.SortOrder = Utility.ConvertNull<int>(row["CatSortOrder"], 0);

                    if (row.Table.Columns.Contains("IronMongerySortOrder"))
                        productCategory.IronMongerySortOrder = Utility.ConvertNull<int>(row["IronMongerySortOrder"], 0);

                    // Replaces the constructor's tracking object with a new one holding only the
                    // date. The CreatedBy block below must therefore run after this one; in the
                    // reverse order, the user would be attached to an object that is then
                    // discarded.
                    if (row.Table.Columns.Contains("CreateDate"))
                        productCategory.Created = new ChangeTracking() { ChangeDate = Utility.ConvertNull<DateTime>(row["CreateDate"], DateTime.MinValue) };

                    if (row.Table.Columns.Contains("CreatedBy"))
                    {
                        if (productCategory.Created == null)
                            productCategory.Created = new ChangeTracking();
                        // Only the user identifier is set on the new ISpecUser; no other user
                        // details are read from the row.
                        productCategory.Created.ResponsibleUser = new ISpecUser() { UserID = Utility.ConvertNull<long>(row["CreatedBy"], 0) };
                    }
                    if (row.Table.Columns.Contains("LastUpdateDate"))
                        productCategory.LastUpdated = new ChangeTracking() { ChangeDate = Utility.ConvertNull<DateTime>(row["LastUpdateDate"], DateTime.MinValue) };

                    if (row.Table.Columns.Contains("LastUpdatedBy"))
                    {
                        if (productCategory.LastUpdated == null)
                            productCategory.LastUpdated = new ChangeTracking();
                        productCategory.LastUpdated.ResponsibleUser = new ISpecUser() { UserID = Utility.ConvertNull<long>(row["LastUpdatedBy"], 0) };
                    }
                    // The fallback passed for IsActive and IsSystem is true, whereas
                    // HideCategory's fallback is false.
                    if (row.Table.Columns.Contains("IsActive"))
                        productCategory.IsActive = Utility.ConvertNull<bool>(row["IsActive"], true);

                    if (row.Table.Columns.Contains("IsSystem"))
                        productCategory.IsSystem = Utility.ConvertNull<bool>(row["IsSystem"], true);
                }
                catch (Exception ex)
                {
                    // Fields assigned before the failure keep their values, and the caller
                    // receives this partly filled object rather than null.
                    ISpecLogger.Log("ExtractProductCategory()", ex);
                }
            }
            else
            {
                // A key mapped to false still resets the field. For example, a map holding
                // CategoryID set to false makes CategoryID 0 without reading the row.
                if (availableColumns.ContainsKey("CategoryID"))
                    productCategory.CategoryID = availableColumns["CategoryID"] ? Utility.ConvertNull<int>(row["CategoryID"], 0) : 0;

                if (availableColumns.ContainsKey("ParentCategoryID"))
                    productCategory.ParentCategoryID = availableColumns["ParentCategoryID"] ? Utility.ConvertNull<int>(row["ParentCategoryID"], 0) : 0;

                if (availableColumns.ContainsKey("CategoryName"))
                    productCategory.CategoryName = availableColumns["CategoryName"] ? Utility.ConvertNull<string>(row["CategoryName"], String.Empty) : String.Empty;

                if (availableColumns.ContainsKey("ReportDivision"))
                    productCategory.ReportDivision = availableColumns["ReportDivision"] ? Utility.ConvertNull<string>(row["ReportDivision"], String.Empty) : String.Empty;

                if (availableColumns.ContainsKey("DivisionID"))
                    productCategory.DivisionID = availableColumns["DivisionID"] ? Utility.ConvertNull<string>(row["DivisionID"], String.Empty) : String.Empty;

                if (availableColumns.ContainsKey("HideCategory"))
                    productCategory.HideCategory = availableColumns["HideCategory"] ? Utility.ConvertNull<bool>(row["HideCategory"], false) : false;

                if (availableColumns.ContainsKey("SortOrder"))
                    productCategory.SortOrder = availableColumns["SortOrder"] ? Utility.ConvertNull<int>(row["SortOrder"], 0) : 0;

                // Checked after SortOrder, so when both keys are present the CatSortOrder entry
                // decides the final SortOrder. This holds even when that entry is false, which
                // writes 0.
                if (availableColumns.ContainsKey("CatSortOrder"))
                    productCategory.SortOrder = availableColumns["CatSortOrder"] ? Utility.ConvertNull<int>(row["CatSortOrder"], 0) : 0;

                if (availableColumns.ContainsKey("IronMongerySortOrder"))
                    productCategory.IronMongerySortOrder = availableColumns["IronMongerySortOrder"] ? Utility.ConvertNull<int>(row["IronMongerySortOrder"], 0) : 0;

                // Writes into the Created object built by the constructor instead of replacing it,
                // unlike the first branch.
                if (availableColumns.ContainsKey("CreateDate"))
                    productCategory.Created.ChangeDate = availableColumns["CreateDate"] ? Utility.ConvertNull<DateTime>(row["CreateDate"], DateTime.MinValue) : DateTime.MinValue;

                // Sets the user only when the key maps to true; a false or absent key leaves
                // ResponsibleUser as the constructor left it.
                if (availableColumns.ContainsKey("CreatedBy") && availableColumns["CreatedBy"])
                    productCategory.Created.ResponsibleUser = new ISpecUser(Utility.ConvertNull<long>(row["CreatedBy"], 0));

                if (availableColumns.ContainsKey("LastUpdateDate"))
                    productCategory.LastUpdated.ChangeDate = availableColumns["LastUpdateDate"] ? Utility.ConvertNull<DateTime>(row["LastUpdateDate"], DateTime.MinValue) : DateTime.MinValue;

                if (availableColumns.ContainsKey("LastUpdatedBy") && availableColumns["LastUpdatedBy"])
                    productCategory.LastUpdated.ResponsibleUser = new ISpecUser(Utility.ConvertNull<long>(row["LastUpdatedBy"], 0));

                if (availableColumns.ContainsKey("IsActive"))
                    productCategory.IsActive = availableColumns["IsActive"] ? Utility.ConvertNull<bool>(row["IsActive"], true) : true;

                // A false IsSystem or IsActive key yields true, matching the null fallback rather
                // than the property's type default of false.
                if (availableColumns.ContainsKey("IsSystem"))
                    productCategory.IsSystem = availableColumns["IsSystem"] ? Utility.ConvertNull<bool>(row["IsSystem"], true) : true;
            }

            return productCategory;
        }
        /// <summary>
        /// Applies the same field mapping as the first branch of ExtractFromRow, but to the current
        /// record of a reader. The reader must already be positioned on a record, because this
        /// method does not advance it. Utility.HasColumn is called once per guarded column, fifteen
        /// times for each record.
        /// </summary>
        public static ProductCategory Extract(System.Data.IDataReader reader)
        {
            ProductCategory productCategory = new ProductCategory();

            try
            {
                if (Utility.HasColumn(reader, "CategoryID"))
                    productCategory.CategoryID = Utility.ConvertNull<int>(reader["CategoryID"], 0);

                if (Utility.HasColumn(reader, "ParentCategoryID"))
                    productCategory.ParentCategoryID = Utility.ConvertNull<int>(reader["ParentCategoryID"], 0);

                if (Utility.HasColumn(reader, "CategoryName"))
                    productCategory.CategoryName = Utility.ConvertNull<string>(reader["CategoryName"], String.Empty);

                if (Utility.HasColumn(reader, "ReportDivision"))
                    productCategory.ReportDivision = Utility.ConvertNull<string>(reader["ReportDivision"], String.Empty);

                if (Utility.HasColumn(reader, "DivisionID"))
                    productCategory.DivisionID = Utility.ConvertNull<string>(reader["DivisionID"], String.Empty);

                if (Utility.HasColumn(reader, "HideCategory"))
                    productCategory.HideCategory = Utility.ConvertNull<bool>(reader["HideCategory"], false);

                if (Utility.HasColumn(reader, "SortOrder"))
                    productCategory.SortOrder = Utility.ConvertNull<int>(reader["SortOrder"], 0);

                // Runs after the SortOrder check, so CatSortOrder takes precedence when a record
                // carries both columns.
                if (Utility.HasColumn(reader, "CatSortOrder"))
                    productCategory.SortOrder = Utility.ConvertNull<int>(reader["CatSortOrder"], 0);

                if (Utility.HasColumn(reader, "IronMongerySortOrder"))
                    productCategory.IronMongerySortOrder = Utility.ConvertNull<int>(reader["IronMongerySortOrder"], 0);

                // Must stay ahead of the CreatedBy block, which attaches the user to whichever
                // Created object exists at that point.
                if (Utility.HasColumn(reader, "CreateDate"))
                    productCategory.Created = new ChangeTracking() { ChangeDate = Utility.ConvertNull<DateTime>(reader["CreateDate"], DateTime.MinValue) };

                if (Utility.HasColumn(reader, "CreatedBy"))
                {
                    if (productCategory.Created == null)
                        productCategory.Created = new ChangeTracking();
                    productCategory.Created.ResponsibleUser = new ISpecUser() { UserID = Utility.ConvertNull<long>(reader["CreatedBy"], 0) };
                }
                if (Utility.HasColumn(reader, "LastUpdateDate"))
                    productCategory.LastUpdated = new ChangeTracking() { ChangeDate = Utility.ConvertNull<DateTime>(reader["LastUpdateDate"], DateTime.MinValue) };

                if (Utility.HasColumn(reader, "LastUpdatedBy"))
                {
                    if (productCategory.LastUpdated == null)
                        productCategory.LastUpdated = new ChangeTracking();
                    productCategory.LastUpdated.ResponsibleUser = new ISpecUser() { UserID = Utility.ConvertNull<long>(reader["LastUpdatedBy"], 0) };
                }
                if (Utility.HasColumn(reader, "IsActive"))
                    productCategory.IsActive = Utility.ConvertNull<bool>(reader["IsActive"], true);

                if (Utility.HasColumn(reader, "IsSystem"))
                    productCategory.IsSystem = Utility.ConvertNull<bool>(reader["IsSystem"], true);

            }
            catch (Exception ex)
            {
                // Logs under the same tag as ExtractFromRow and returns whatever was filled before
                // the failure.
                ISpecLogger.Log("ExtractProductCategory()", ex);
            }
            return productCategory;
        }

        /// <summary>
        /// Lets the caller work out the reader's column names once and reuse them across many
        /// records, instead of probing for each field. The set is trusted as given: a listed name
        /// that the reader lacks makes the reader indexer throw. That exception is caught and
        /// logged, and all later fields stay at their defaults. Name matching follows whatever
        /// comparer the caller used to build the set.
        /// </summary>
        public static ProductCategory Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            ProductCategory productCategory = new ProductCategory();

            try
            {
                if (availableColumns.Contains("CategoryID"))
                    productCategory.CategoryID = Utility.ConvertNull<int>(reader["CategoryID"], 0);

                if (availableColumns.Contains("ParentCategoryID"))
                    productCategory.ParentCategoryID = Utility.ConvertNull<int>(reader["ParentCategoryID"], 0);

                if (availableColumns.Contains("CategoryName"))
                    productCategory.CategoryName = Utility.ConvertNull<string>(reader["CategoryName"], String.Empty);

                if (availableColumns.Contains("ReportDivision"))
                    productCategory.ReportDivision = Utility.ConvertNull<string>(reader["ReportDivision"], String.Empty);

                if (availableColumns.Contains("DivisionID"))
                    productCategory.DivisionID = Utility.ConvertNull<string>(reader["DivisionID"], String.Empty);

                if (availableColumns.Contains("HideCategory"))
                    productCategory.HideCategory = Utility.ConvertNull<bool>(reader["HideCategory"], false);

                if (availableColumns.Contains("SortOrder"))
                    productCategory.SortOrder = Utility.ConvertNull<int>(reader["SortOrder"], 0);

                // As in the other extractors, CatSortOrder overrides SortOrder when both names are
                // in the set.
                if (availableColumns.Contains("CatSortOrder"))
                    productCategory.SortOrder = Utility.ConvertNull<int>(reader["CatSortOrder"], 0);

                if (availableColumns.Contains("IronMongerySortOrder"))
                    productCategory.IronMongerySortOrder = Utility.ConvertNull<int>(reader["IronMongerySortOrder"], 0);

                if (availableColumns.Contains("CreateDate"))
                    productCategory.Created = new ChangeTracking() { ChangeDate = Utility.ConvertNull<DateTime>(reader["CreateDate"], DateTime.MinValue) };

                if (availableColumns.Contains("CreatedBy"))
                {
                    if (productCategory.Created == null)
                        productCategory.Created = new ChangeTracking();
                    productCategory.Created.ResponsibleUser = new ISpecUser() { UserID = Utility.ConvertNull<long>(reader["CreatedBy"], 0) };
                }
                if (availableColumns.Contains("LastUpdateDate"))
                    productCategory.LastUpdated = new ChangeTracking() { ChangeDate = Utility.ConvertNull<DateTime>(reader["LastUpdateDate"], DateTime.MinValue) };

                if (availableColumns.Contains("LastUpdatedBy"))
                {
                    if (productCategory.LastUpdated == null)
                        productCategory.LastUpdated = new ChangeTracking();
                    productCategory.LastUpdated.ResponsibleUser = new ISpecUser() { UserID = Utility.ConvertNull<long>(reader["LastUpdatedBy"], 0) };
                }
                if (availableColumns.Contains("IsActive"))
                    productCategory.IsActive = Utility.ConvertNull<bool>(reader["IsActive"], true);

                if (availableColumns.Contains("IsSystem"))
                    productCategory.IsSystem = Utility.ConvertNull<bool>(reader["IsSystem"], true);

            }
            catch (Exception ex)
            {
                // The partly filled category is still returned, so callers see no difference
                // between a complete read and an interrupted one except in the log.
                ISpecLogger.Log("ExtractProductCategory()", ex);
            }
            return productCategory;
        }
    }

    /// <summary>
    /// Custom product category, specific to a user.
    /// </summary>
    [Serializable()]
    public class ProductCategoryUser : ProductCategory
    {
        /// <summary>
        /// Gets / sets the UserId that this category is custom to. 
        /// </summary>
        [XmlAttribute]
        public long UserID
        {
            // The user this copy belongs to; left at 0 when no UserID column is read.
            get;
            set;
        }

        /// <summary>
        /// Gets / sets if the specific category is Active or Not
        /// </summary>
        [XmlAttribute]
        public bool UserCategoryActive
        {
            // Separate from the inherited IsActive. Its ConvertNull fallback is false, whereas
            // IsActive falls back to true.
            get;
            set;
        }



        /// <summary>
        /// Makes a user-specific copy of an existing category. A new object receives pc's
        /// properties through Utility.CopyProperties and then the given user identifier and flag;
        /// pc itself is not modified.
        /// </summary>
        public static ProductCategoryUser SetProductCategoryDetails(ProductCategory pc, long userID, bool active)
        {
            ProductCategoryUser userPc = new ProductCategoryUser();

            Utility.CopyProperties(pc, userPc);

            userPc.UserID = userID;
            userPc.UserCategoryActive = active;

            return userPc;
        }

        /// <summary>
        /// Runs the base reader extraction first and copies its result into a new
        /// ProductCategoryUser, so only the two user columns are read here. The base call logs its
        /// own failures and still returns an object, but a failure while reading the user columns
        /// returns null instead. CopyProperties sits outside the try, so an exception from it
        /// reaches the caller.
        /// </summary>
        public static ProductCategoryUser Extract(System.Data.IDataReader reader)
        {
            ProductCategory productCategory = ProductCategory.Extract(reader);
            ProductCategoryUser pcu = new ProductCategoryUser();


            Utility.CopyProperties(productCategory, pcu);



            try
            {
                if (Utility.HasColumn(reader, "UserID"))
                    pcu.UserID = Utility.ConvertNull<long>(reader["UserID"], 0);

                if (Utility.HasColumn(reader, "UserCategoryActive"))
                    pcu.UserCategoryActive = Utility.ConvertNull<bool>(reader["UserCategoryActive"], false);



                return pcu;
            }
            catch (Exception ex)
            {
                ISpecLogger.Log("ExtractUserProductCategory()", ex);
                return null;
            }
        }
        /// <summary>
        /// Column-set version of the method above, with the same null-on-failure behavior. The same
        /// set is passed to the base extraction, so it should list both the category and the user
        /// columns that the reader actually provides.
        /// </summary>
        public static ProductCategoryUser Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            ProductCategory productCategory = ProductCategory.Extract(reader, availableColumns);
            ProductCategoryUser pcu = new ProductCategoryUser();


            Utility.CopyProperties(productCategory, pcu);



            try
            {
                if (availableColumns.Contains("UserID"))
                    pcu.UserID = Utility.ConvertNull<long>(reader["UserID"], 0);

                if (availableColumns.Contains("UserCategoryActive"))
                    pcu.UserCategoryActive = Utility.ConvertNull<bool>(reader["UserCategoryActive"], false);



                return pcu;
            }
            catch (Exception ex)
            {
                ISpecLogger.Log("ExtractUserProductCategory()", ex);
                return null;
            }
        }
    }

    #endregion
}
