/*
 * Represents one product record, and fills it from ADO.NET data: a single DataRow, a whole
 * DataTable, or the current record of an IDataReader. It also serializes to XML through
 * attributes, compares two instances field by field, and makes copies. Every loader starts from
 * the parameterless constructor, so the nested tracking, category, language and kit objects and
 * the four lists are never null. Each loader then overwrites only the members whose source column
 * is present and hands the category columns to ProductCategory. Any exception is logged and
 * swallowed, and the loader returns whatever it has filled so far. The reader-based loaders read
 * whichever record the reader is positioned on, so the caller must advance it with Read() first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    /// <summary>
    /// The attributes on each property decide the XmlSerializer layout: scalar values become XML
    /// attributes on the product element, nested objects become child elements, and lists become
    /// wrapper elements holding one child per item. XmlSerializer also needs the public
    /// parameterless constructor below.
    /// </summary>
    [Serializable]
    public class Product : ICloneable, IProduct, IBaseProduct, IEmbeddable
    {
        /// <summary>
        /// Gives every reference-typed member a fresh empty instance, so code that reads
        /// Created.ChangeDate, Category or Notes after construction does not hit a null. The
        /// extractors rely on this when a column is missing and they leave the default object in
        /// place. Scalar and string properties keep their CLR defaults, so strings start as null
        /// rather than empty.
        /// </summary>
        public Product()
        {
            // Product.Extract(DataTable) later writes into these two objects rather than replacing
            // them, so they must exist before that method runs.
            Created = new ChangeTracking();
            Modified = new ChangeTracking();
            Category = new ProductCategory();
            Language = new ISpecLanguage();
            Images = new List<ProductImage>();
            URLs = new List<ProductURL>();
            Prices = new List<ProductPrice>();
            SAPKit = new SAPKit();
            Notes = new List<ProductNote>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the nested objects and lists already
        /// exist before the helper copies values from the given product.
        /// </summary>
        public Product(IProduct product)
            : this()
        {
            // Runs after this() has created the defaults, so any property the helper leaves alone
            // keeps the empty instance or CLR default from the parameterless constructor.
            Utility.CopyProperties(product, this);
        }

        #region Properties

        /// <summary>
        /// Excluded from XML output, so the flag stays in memory only. The extractors still load it
        /// from an IsQueued column when one is present.
        /// </summary>
        [XmlIgnore]
        public bool IsQueued { get; set; }

        [XmlAttribute]
        public string ProductHierarchy { get; set; }

        [XmlAttribute]
        public long ProductID { get; set; }

        [XmlAttribute]
        public int ISpecLanguageID { get; set; }

        [XmlAttribute]
        public int CategoryID { get; set; }

        [XmlAttribute]
        public string ProductGUID { get; set; }

        [XmlAttribute]
        public double DefaultQty { get; set; }

        [XmlAttribute]
        public double ListPrice { get; set; }
                       
        [XmlAttribute]
        public string ProductCode { get; set; }

        [XmlAttribute]
        public string ProductDescription { get; set; }

        [XmlAttribute]
        public string Unit { get; set; }

        [XmlAttribute]
        public string Finish { get; set; }

        [XmlAttribute]
        public string Make { get; set; }

        [XmlAttribute]
        public double SortOrder { get; set; }

        [XmlAttribute]
        public string SAPKitCode { get; set; }

        /// <summary>
        /// A complex type, so it is written as a child element, unlike the SAPKitCode string above,
        /// which is an attribute.
        /// </summary>
        [XmlElement]
        public SAPKit SAPKit { get; set; }

        [XmlAttribute]
        public string ProductItem { get; set; }

        [XmlAttribute]
        public string ProductType { get; set; }

        [XmlAttribute]
        public string ProductSource { get; set; }

        [XmlAttribute]
        public bool IsCustom { get; set; }

        /// <summary>
        /// A single free-text attribute. It is separate from the Notes list below, which is the
        /// source of AdditionalNotes.
        /// </summary>
        [XmlAttribute]
        public string ProductNote { get; set; }

        [XmlAttribute]
        public string OppositionProductCodes { get; set; }

        [XmlAttribute]
        public string Supplier { get; set; }

        /// <summary>
        /// Serializes as a URLs element containing one URL element per entry. The other three lists
        /// follow the same wrapper-and-item pattern with their own names.
        /// </summary>
        [XmlArray(ElementName = "URLs"), XmlArrayItem("URL")]
        public List<ProductURL> URLs { get; set; }

        [XmlArray(ElementName = "Images"), XmlArrayItem("Image")]
        public List<ProductImage> Images { get; set; }

        /// <summary>
        /// The item element is named PriceEntry, not Price, so XML produced or read elsewhere must
        /// use that name.
        /// </summary>
        [XmlArray(ElementName = "Prices"), XmlArrayItem("PriceEntry")]
        public List<ProductPrice> Prices { get; set; }

        [XmlArray(ElementName = "Notes"), XmlArrayItem("Note")]
        public List<ProductNote> Notes { get; set; }

        [XmlAttribute]
        public string CategoryHierarchy { get; set; }

        /// <summary>
        /// A computed, read-only view with no setter. XML serialization ignores it, the reflection
        /// copy in Clone and in Extract(DataTable) skips it because CanWrite is false, but
        /// GetDifferences compares it because its type is string.
        /// </summary>
        [XmlIgnore]
        public string AdditionalNotes
        {
            get
            {
                // A null list gives an empty string. An empty list also gives an empty string,
                // because the builder is never appended to.
                if (Notes == null) return string.Empty;

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // The foreach casts each ProductNote element to ISpecNote as it iterates, so an
                // element that cannot be cast throws InvalidCastException here.
                foreach (ISpecNote note in Notes)
                {
                    // Each note becomes its own line. For example, NoteNo 3 with text "Paint"
                    // yields "[3] - Paint" followed by Environment.NewLine, so the result always
                    // ends with a line break when there is at least one note.
                    sb.AppendLine("[" + note.NoteNo + "] - " + note.NoteText);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Written as a nested element. The extractors replace this object only when both the date
        /// column and the user column are present; otherwise the empty instance from the
        /// constructor remains.
        /// </summary>
        [XmlElement]
        public ChangeTracking Created { get; set; }

        [XmlElement]
        public ChangeTracking Modified { get; set; }

        [XmlElement]
        public ProductCategory Category { get; set; }

        [XmlElement]
        public ISpecLanguage Language { get; set; }

        [XmlAttribute]
        public bool Synced { get; set; }

        [XmlAttribute]
        public bool IsActive { get; set; }

        [XmlAttribute]
        public long SAPProductID { get; set; }

        [XmlAttribute]
        public bool Cylinder { get; set; }

        [XmlAttribute]
        public bool SystemLibrary { get; set; }

        [XmlAttribute]
        public bool DeleteFlag { get; set; }

        [XmlAttribute]
        public bool Discontinued { get; set; }

        [XmlAttribute]
        public string BIMObjectName { get; set; }

        [XmlAttribute]
        public string BIMObjectURL { get; set; }
        #endregion

        /// <summary>
        /// Builds a display label such as "[AB-100] - Door handle". A null code or description is
        /// concatenated as an empty string, which gives "[] - " when both are unset.
        /// </summary>
        public override string ToString()
        {
            return "[" + ProductCode + "] - " + ProductDescription;
        }

        /// <summary>
        /// Packs the identifying fields into one pipe-delimited string. For example, ID 42, code
        /// "AB-100", language 1, GUID "g" and hierarchy "H" produce
        /// "ID:42|Code:AB-100|LangID:1|GUID:g|ProductHierarchy:H". Null strings format as empty,
        /// and values containing "|" or ":" are not escaped.
        /// </summary>
        public string ToEmbeddedString()
        {
            return string.Format("ID:{0}|Code:{1}|LangID:{2}|GUID:{3}|ProductHierarchy:{4}",
                    ProductID, ProductCode, ISpecLanguageID, ProductGUID, ProductHierarchy);
        }

        /// <summary>
        /// Maps the columns of one DataRow onto a new Product. It asks the row's own table for each
        /// column name, so it suits one-off rows; the overload that takes a precomputed name set
        /// avoids repeating that lookup for every field when many rows share a table. A null row
        /// throws inside the try, is logged, and the method returns a product with default values.
        /// </summary>
        public static Product ExtractFromRow(DataRow row)
        {
            Product product = new Product();

            try
            {
                // Every field follows the same pattern: skip it when the column is absent, so the
                // value from the constructor stays, and otherwise pass the cell to ConvertNull
                // together with the fallback for that field's type. The fallback is 0 for numbers,
                // an empty string for text and false for most flags.
                if (row.Table.Columns.Contains("ProductID"))
                {
                    product.ProductID = Utility.ConvertNull(row["ProductID"], 0L);
                }
                if (row.Table.Columns.Contains("ISpecLanguageID"))
                {
                    product.ISpecLanguageID = Utility.ConvertNull(row["ISpecLanguageID"], 0);
                }
                if (row.Table.Columns.Contains("CategoryID"))
                {
                    product.CategoryID = Utility.ConvertNull(row["CategoryID"], 0);
                }
                if (row.Table.Columns.Contains("ProductGUID"))
                {
                    product.ProductGUID = Utility.ConvertNull(row["ProductGUID"], string.Empty);
                }
                if (row.Table.Columns.Contains("DefaultQty"))
                {
                    product.DefaultQty = Utility.ConvertNull(row["DefaultQty"], 0.0);
                }
                if (row.Table.Columns.Contains("ListPrice"))
                {
                    product.ListPrice = Utility.ConvertNull(row["ListPrice"], 0.0);
                }
                if (row.Table.Columns.Contains("ProductCode"))
                {
                    product.ProductCode = Utility.ConvertNull(row["ProductCode"], string.Empty);
                }
                if (row.Table.Columns.Contains("ProductHierarchy"))
                {
                    product.ProductHierarchy = Utility.ConvertNull(row["ProductHierarchy"], string.Empty);
                }
                if (row.Table.Columns.Contains("CategoryHierarchy"))
                {
                    product.CategoryHierarchy = Utility.ConvertNull(row["CategoryHierarchy"], string.Empty);
                }
                if (row.Table.Columns.Contains("ProductDescription"))
                {
                    product.ProductDescription = Utility.ConvertNull(row["ProductDescription"], string.Empty);
                }
                if (row.Table.Columns.Contains("ProductNote"))
                {
                    product.ProductNote = Utility.ConvertNull(row["ProductNote"], string.Empty);
                }
                if (row.Table.Columns.Contains("Unit"))
                {
                    product.Unit = Utility.ConvertNull(row["Unit"], string.Empty);
                }
                if (row.Table.Columns.Contains("Finish"))
                {
                    product.Finish = Utility.ConvertNull(row["Finish"], string.Empty);
                }
                if (row.Table.Columns.Contains("Make"))
                {
                    product.Make = Utility.ConvertNull(row["Make"], string.Empty);
                }
                if (row.Table.Columns.Contains("SortOrder"))
                {
                    product.SortOrder = Utility.ConvertNull(row["SortOrder"], 0);
                }
                if (row.Table.Columns.Contains("SAPKitCode"))
                {
                    product.SAPKitCode = Utility.ConvertNull(row["SAPKitCode"], string.Empty);
                }
                if (row.Table.Columns.Contains("ProductItem"))
                {
                    product.ProductItem = Utility.ConvertNull(row["ProductItem"], string.Empty);
                }
                if (row.Table.Columns.Contains("ProductType"))
                {
                    product.ProductType = Utility.ConvertNull(row["ProductType"], string.Empty);
                }
                if (row.Table.Columns.Contains("ProductSource"))
                {
                    product.ProductSource = Utility.ConvertNull(row["ProductSource"], string.Empty);
                }
                if (row.Table.Columns.Contains("IsCustom"))
                {
                    product.IsCustom = Utility.ConvertNull(row["IsCustom"], false);
                }
                // IsActive is the one flag that uses true as its fallback, so a present but null
                // IsActive cell yields an active product.
                if (row.Table.Columns.Contains("IsActive"))
                {
                    product.IsActive = Utility.ConvertNull(row["IsActive"], true);
                }
                if (row.Table.Columns.Contains("IsQueued"))
                {
                    product.IsQueued = Utility.ConvertNull(row["IsQueued"], false);
                }
                if (row.Table.Columns.Contains("SAPProductID"))
                {
                    product.SAPProductID = Utility.ConvertNull(row["SAPProductID"], 0L);
                }
                // Created is replaced only when both columns exist. If either is missing, the
                // empty ChangeTracking from the constructor stays. A null CreateDate falls back to
                // today's date, and a null CreatedBy falls back to user 0.
                if (row.Table.Columns.Contains("CreateDate") && row.Table.Columns.Contains("CreatedBy"))
                {
                    product.Created = new ChangeTracking
                    {
                        ChangeDate = Utility.ConvertNull(row["CreateDate"], DateTime.Today),
                        ResponsibleUser = new ISpecUser
                        {
                            UserID = Utility.ConvertNull(row["CreatedBy"], 0L)
                        }
                    };
                }
                // The two column checks are joined with AND, so Modified is replaced only when
                // both the ModifiedBy and ModifiedDate columns exist.
                if (row.Table.Columns.Contains("ModifiedBy") && row.Table.Columns.Contains("ModifiedDate"))
                {
                    // -1 is used as a sentinel. Passing -1 as the fallback means a null ModifiedBy
                    // comes back as -1, and the double Equals call reads as "not -1". For example,
                    // ModifiedBy 42 builds a Modified record for user 42, while a DBNull cell
                    // leaves the constructor default in place. A stored value of exactly -1 is
                    // treated the same as null.
                    if (Utility.ConvertNull(row["ModifiedBy"], -1L).Equals(-1L).Equals(false))
                    {
                        product.Modified = new ChangeTracking
                        {
                            ChangeDate = Utility.ConvertNull(row["ModifiedDate"], DateTime.Today),
                            ResponsibleUser = new ISpecUser
                            {
                                UserID = Utility.ConvertNull(row["ModifiedBy"], 0L)
                            }
                        };
                    }
                }
                if (row.Table.Columns.Contains("OppositionProductCodes"))
                {
                    product.OppositionProductCodes = Utility.ConvertNull(row["OppositionProductCodes"], string.Empty);
                }
                if (row.Table.Columns.Contains("Supplier"))
                {
                    product.Supplier = Utility.ConvertNull(row["Supplier"], string.Empty);
                }
                if (row.Table.Columns.Contains("Cylinder"))
                {
                    product.Cylinder = Utility.ConvertNull(row["Cylinder"], false);
                }
                if (row.Table.Columns.Contains("SystemLibrary"))
                {
                    product.SystemLibrary = Utility.ConvertNull(row["SystemLibrary"], false);
                }
                if (row.Table.Columns.Contains("DeleteFlag"))
                {
                    product.DeleteFlag = Utility.ConvertNull(row["DeleteFlag"], false);
                }
                if (row.Table.Columns.Contains("Discontinued"))
                {
                    product.Discontinued = Utility.ConvertNull(row["Discontinued"], false);
                }
                if (row.Table.Columns.Contains("BIMObjectName"))
                {
                    product.BIMObjectName = Utility.ConvertNull(row["BIMObjectName"], string.Empty);
                }
                if (row.Table.Columns.Contains("BIMObjectURL"))
                {
                    product.BIMObjectURL = Utility.ConvertNull(row["BIMObjectURL"], string.Empty);
                }
                // Runs last and replaces the constructor's default category. If an earlier line
                // throws, control jumps to the catch and this line is never reached, so the
                // default category remains.
                product.Category = ProductCategory.ExtractFromRow(row);
            }
            catch (Exception exc)
            {
                // Swallows the error, so callers get no exception and only a partly filled
                // product. The fields set before the failing column keep their values, and the
                // rest keep their defaults.
                ISpecLogger.Log("ExtractProduct()", exc);
            }

            return product;
        }

        /// <summary>
        /// Same mapping as the overload above, but column presence is checked against a set the
        /// caller builds once per table. The set must reflect the row's actual columns: a name that
        /// is in the set but not in the table makes row[name] throw, and the method then returns
        /// the partial product. Whether names match case-sensitively depends on the comparer the
        /// caller gave the HashSet. A null set throws on the first Contains, which is caught and
        /// logged.
        /// </summary>
        public static Product ExtractFromRow(DataRow row, HashSet<string> availableColumns)
        {
            Product product = new Product();

            try
            {
                if (availableColumns.Contains("ProductID"))
                {
                    product.ProductID = Utility.ConvertNull(row["ProductID"], 0L);
                }
                if (availableColumns.Contains("ISpecLanguageID"))
                {
                    product.ISpecLanguageID = Utility.ConvertNull(row["ISpecLanguageID"], 0);
                }
                if (availableColumns.Contains("CategoryID"))
                {
                    product.CategoryID = Utility.ConvertNull(row["CategoryID"], 0);
                }
                if (availableColumns.Contains("ProductGUID"))
                {
                    product.ProductGUID = Utility.ConvertNull(row["ProductGUID"], string.Empty);
                }
                if (availableColumns.Contains("DefaultQty"))
                {
                    product.DefaultQty = Utility.ConvertNull(row["DefaultQty"], 0.0);
                }
                if (availableColumns.Contains("ListPrice"))
                {
                    product.ListPrice = Utility.ConvertNull(row["ListPrice"], 0.0);
                }
                if (availableColumns.Contains("ProductCode"))
                {
                    product.ProductCode = Utility.ConvertNull(row["ProductCode"], string.Empty);
                }
                if (availableColumns.Contains("ProductHierarchy"))
                {
                    product.ProductHierarchy = Utility.ConvertNull(row["ProductHierarchy"], string.Empty);
                }
                if (availableColumns.Contains("CategoryHierarchy"))
                {
                    product.CategoryHierarchy = Utility.ConvertNull(row["CategoryHierarchy"], string.Empty);
                }
                if (availableColumns.Contains("ProductDescription"))
                {
                    product.ProductDescription = Utility.ConvertNull(row["ProductDescription"], string.Empty);
                }
                if (availableColumns.Contains("ProductNote"))
                {
                    product.ProductNote = Utility.ConvertNull(row["ProductNote"], string.Empty);
                }
                if (availableColumns.Contains("Unit"))
                {
                    product.Unit = Utility.ConvertNull(row["Unit"], string.Empty);
                }
                if (availableColumns.Contains("Finish"))
                {
                    product.Finish = Utility.ConvertNull(row["Finish"], string.Empty);
                }
                if (availableColumns.Contains("Make"))
                {
                    product.Make = Utility.ConvertNull(row["Make"], string.Empty);
                }
                if (availableColumns.Contains("SortOrder"))
                {
                    product.SortOrder = Utility.ConvertNull(row["SortOrder"], 0);
                }
                if (availableColumns.Contains("SAPKitCode"))
                {
                    product.SAPKitCode = Utility.ConvertNull(row["SAPKitCode"], string.Empty);
                }
                if (availableColumns.Contains("ProductItem"))
                {
                    product.ProductItem = Utility.ConvertNull(row["ProductItem"], string.Empty);
                }
                if (availableColumns.Contains("ProductType"))
                {
                    product.ProductType = Utility.ConvertNull(row["ProductType"], string.Empty);
                }
                if (availableColumns.Contains("ProductSource"))
                {
                    product.ProductSource = Utility.ConvertNull(row["ProductSource"], string.Empty);
                }
                if (availableColumns.Contains("IsCustom"))
                {
                    product.IsCustom = Utility.ConvertNull(row["IsCustom"], false);
                }
                if (availableColumns.Contains("IsActive"))
                {
                    product.IsActive = Utility.ConvertNull(row["IsActive"], true);
                }
                if (availableColumns.Contains("IsQueued"))
                {
                    product.IsQueued = Utility.ConvertNull(row["IsQueued"], false);
                }
                // This overload, like both reader overloads, also reads the Synced flag with a
                // false fallback.
                if (availableColumns.Contains("Synced"))
                {
                    product.Synced = Utility.ConvertNull(row["Synced"], false);
                }
                if (availableColumns.Contains("SAPProductID"))
                {
                    product.SAPProductID = Utility.ConvertNull(row["SAPProductID"], 0L);
                }
                if (availableColumns.Contains("CreateDate") && availableColumns.Contains("CreatedBy"))
                {
                    product.Created = new ChangeTracking
                    {
                        ChangeDate = Utility.ConvertNull(row["CreateDate"], DateTime.Today),
                        ResponsibleUser = new ISpecUser
                        {
                            UserID = Utility.ConvertNull(row["CreatedBy"], 0L)
                        }
                    };
                }
                // The rules match the other overloads: both columns must be in the set, and a
                // ModifiedBy that comes back as -1, including a null cell, leaves Modified at its
                // constructor default.
                if (availableColumns.Contains("ModifiedBy") && availableColumns.Contains("ModifiedDate"))
                {
                    if (Utility.ConvertNull(row["ModifiedBy"], -1L).Equals(-1L).Equals(false))
                    {
                        product.Modified = new ChangeTracking
                        {
                            ChangeDate = Utility.ConvertNull(row["ModifiedDate"], DateTime.Today),
                            ResponsibleUser = new ISpecUser
                            {
                                UserID = Utility.ConvertNull(row["ModifiedBy"], 0L)
                            }
                        };
                    }
                }
                if (availableColumns.Contains("OppositionProductCodes"))
                {
                    product.OppositionProductCodes = Utility.ConvertNull(row["OppositionProductCodes"], string.Empty);
                }
                if (availableColumns.Contains("Supplier"))
                {
                    product.Supplier = Utility.ConvertNull(row["Supplier"], string.Empty);
                }
                if (availableColumns.Contains("Cylinder"))
                {
                    product.Cylinder = Utility.ConvertNull(row["Cylinder"], false);
                }
                if (availableColumns.Contains("SystemLibrary"))
                {
                    product.SystemLibrary = Utility.ConvertNull(row["SystemLibrary"], false);
                }
                if (availableColumns.Contains("DeleteFlag"))
                {
                    product.DeleteFlag = Utility.ConvertNull(row["DeleteFlag"], false);
                }
                if (availableColumns.Contains("Discontinued"))
                {
                    product.Discontinued = Utility.ConvertNull(row["Discontinued"], false);
                }
                if (availableColumns.Contains("BIMObjectName"))
                {
                    product.BIMObjectName = Utility.ConvertNull(row["BIMObjectName"], string.Empty);
                }
                if (availableColumns.Contains("BIMObjectURL"))
                {
                    product.BIMObjectURL = Utility.ConvertNull(row["BIMObjectURL"], string.Empty);
                }
                // ProductCategory is given only the row, not the column set, so the category
                // lookup does its own column detection.
                product.Category = ProductCategory.ExtractFromRow(row);
            }
            catch (Exception exc)
            {
                ISpecLogger.Log("ExtractProduct()", exc);
            }

            return product;
        }

        /// <summary>
        /// Maps the reader's current record onto a new Product. The reader must already be
        /// positioned on a row with Read(). Each field first asks Utility.HasColumn whether the
        /// result set has that column, so the schema is probed once per field for every record
        /// read.
        /// </summary>
        public static Product Extract(System.Data.IDataReader reader)
        {
            Product product = new Product();

            try
            {
                // Columns are tested by name through the helper rather than by ordinal, so the
                // order of columns in the query does not matter. Only their names do.
                if (Utility.HasColumn(reader, "ProductID"))
                {
                    product.ProductID = Utility.ConvertNull(reader["ProductID"], 0L);
                }
                if (Utility.HasColumn(reader, "ISpecLanguageID"))
                {
                    product.ISpecLanguageID = Utility.ConvertNull(reader["ISpecLanguageID"], 0);
                }
                if (Utility.HasColumn(reader, "CategoryID"))
                {
                    product.CategoryID = Utility.ConvertNull(reader["CategoryID"], 0);
                }
                if (Utility.HasColumn(reader, "ProductGUID"))
                {
                    product.ProductGUID = Utility.ConvertNull(reader["ProductGUID"], string.Empty);
                }
                if (Utility.HasColumn(reader, "ProductHierarchy"))
                {
                    product.ProductHierarchy = Utility.ConvertNull(reader["ProductHierarchy"], string.Empty);
                }
                if (Utility.HasColumn(reader, "CategoryHierarchy"))
                {
                    product.CategoryHierarchy = Utility.ConvertNull(reader["CategoryHierarchy"], string.Empty);
                }
                if (Utility.HasColumn(reader, "DefaultQty"))
                {
                    product.DefaultQty = Utility.ConvertNull(reader["DefaultQty"], 0.0);
                }
                if (Utility.HasColumn(reader, "ListPrice"))
                {
                    product.ListPrice = Utility.ConvertNull(reader["ListPrice"], 0.0);
                }
                if (Utility.HasColumn(reader, "ProductCode"))
                {
                    product.ProductCode = Utility.ConvertNull(reader["ProductCode"], string.Empty);
                }
                if (Utility.HasColumn(reader, "ProductDescription"))
                {
                    product.ProductDescription = Utility.ConvertNull(reader["ProductDescription"], string.Empty);
                }
                if (Utility.HasColumn(reader, "ProductNote"))
                {
                    product.ProductNote = Utility.ConvertNull(reader["ProductNote"], string.Empty);
                }
                if (Utility.HasColumn(reader, "Unit"))
                {
                    product.Unit = Utility.ConvertNull(reader["Unit"], string.Empty);
                }
                if (Utility.HasColumn(reader, "Finish"))
                {
                    product.Finish = Utility.ConvertNull(reader["Finish"], string.Empty);
                }
                if (Utility.HasColumn(reader, "Make"))
                {
                    product.Make = Utility.ConvertNull(reader["Make"], string.Empty);
                }
                if (Utility.HasColumn(reader, "SortOrder"))
                {
                    product.SortOrder = Utility.ConvertNull(reader["SortOrder"], 0);
                }
                if (Utility.HasColumn(reader, "SAPKitCode"))
                {
                    product.SAPKitCode = Utility.ConvertNull(reader["SAPKitCode"], string.Empty);
                }
                if (Utility.HasColumn(reader, "ProductItem"))
                {
                    product.ProductItem = Utility.ConvertNull(reader["ProductItem"], string.Empty);
                }
                if (Utility.HasColumn(reader, "ProductType"))
                {
                    product.ProductType = Utility.ConvertNull(reader["ProductType"], string.Empty);
                }
                if (Utility.HasColumn(reader, "ProductSource"))
                {
                    product.ProductSource = Utility.ConvertNull(reader["ProductSource"], string.Empty);
                }
                if (Utility.HasColumn(reader, "IsCustom"))
                {
                    product.IsCustom = Utility.ConvertNull(reader["IsCustom"], false);
                }
                if (Utility.HasColumn(reader, "IsActive"))
                {
                    product.IsActive = Utility.ConvertNull(reader["IsActive"], true);
                }
                if (Utility.HasColumn(reader, "IsQueued"))
                {
                    product.IsQueued = Utility.ConvertNull(reader["IsQueued"], false);
                }
                // When the Synced column is present it is loaded here, with false as the fallback
                // for null.
                if (Utility.HasColumn(reader, "Synced"))
                {
                    product.Synced = Utility.ConvertNull(reader["Synced"], false);
                }
                if (Utility.HasColumn(reader, "SAPProductID"))
                {
                    product.SAPProductID = Utility.ConvertNull(reader["SAPProductID"], 0L);
                }
                if (Utility.HasColumn(reader, "CreateDate") && Utility.HasColumn(reader, "CreatedBy"))
                {
                    product.Created = new ChangeTracking
                    {
                        ChangeDate = Utility.ConvertNull(reader["CreateDate"], DateTime.Today),
                        ResponsibleUser = new ISpecUser
                        {
                            UserID = Utility.ConvertNull(reader["CreatedBy"], 0L)
                        }
                    };
                }
                if (Utility.HasColumn(reader, "ModifiedBy") && Utility.HasColumn(reader, "ModifiedDate"))
                {
                    // A ModifiedBy of -1, or a null cell that falls back to -1, skips the Modified
                    // record, as in the DataRow overloads.
                    if (Utility.ConvertNull(reader["ModifiedBy"], -1L).Equals(-1L).Equals(false))
                    {
                        product.Modified = new ChangeTracking
                        {
                            ChangeDate = Utility.ConvertNull(reader["ModifiedDate"], DateTime.Today),
                            ResponsibleUser = new ISpecUser
                            {
                                UserID = Utility.ConvertNull(reader["ModifiedBy"], 0L)
                            }
                        };
                    }
                }
                if (Utility.HasColumn(reader, "OppositionProductCodes"))
                {
                    product.OppositionProductCodes = Utility.ConvertNull(reader["OppositionProductCodes"], string.Empty);
                }
                if (Utility.HasColumn(reader, "Supplier"))
                {
                    product.Supplier = Utility.ConvertNull(reader["Supplier"], string.Empty);
                }
                if (Utility.HasColumn(reader, "Cylinder"))
                {
                    product.Cylinder = Utility.ConvertNull(reader["Cylinder"], false);
                }
                if (Utility.HasColumn(reader, "SystemLibrary"))
                {
                    product.SystemLibrary = Utility.ConvertNull(reader["SystemLibrary"], false);
                }
                if (Utility.HasColumn(reader, "DeleteFlag"))
                {
                    product.DeleteFlag = Utility.ConvertNull(reader["DeleteFlag"], false);
                }
                if (Utility.HasColumn(reader, "Discontinued"))
                {
                    product.Discontinued = Utility.ConvertNull(reader["Discontinued"], false);
                }
                if (Utility.HasColumn(reader, "BIMObjectName"))
                {
                    product.BIMObjectName = Utility.ConvertNull(reader["BIMObjectName"], string.Empty);
                }
                if (Utility.HasColumn(reader, "BIMObjectURL"))
                {
                    product.BIMObjectURL = Utility.ConvertNull(reader["BIMObjectURL"], string.Empty);
                }
                // The category is read from the same current record, so the reader must not be
                // advanced between the product fields and this call.
                product.Category = ProductCategory.Extract(reader);
            }
            catch (Exception exc)
            {
                // A failure, including a reader with no current row, is logged and the partly
                // filled product is returned. A caller looping over the reader therefore gets one
                // object per Read() even when a record fails.
                ISpecLogger.Log("ExtractProduct()", exc);
            }

            return product;
        }

        /// <summary>
        /// Preferred when reading many records from one reader: the caller computes the column set
        /// once from the reader's schema and reuses it for every record. A name that is in the set
        /// but not in the result set makes reader[name] throw; the exception is logged and the
        /// product is returned with the fields set up to that point.
        /// </summary>
        public static Product Extract(System.Data.IDataReader reader, HashSet<string> availableColumns)
        {
            Product product = new Product();

            try
            {
                if (availableColumns.Contains("ProductID"))
                {
                    product.ProductID = Utility.ConvertNull(reader["ProductID"], 0L);
                }
                if (availableColumns.Contains("ISpecLanguageID"))
                {
                    product.ISpecLanguageID = Utility.ConvertNull(reader["ISpecLanguageID"], 0);
                }
                if (availableColumns.Contains("CategoryID"))
                {
                    product.CategoryID = Utility.ConvertNull(reader["CategoryID"], 0);
                }
                if (availableColumns.Contains("ProductGUID"))
                {
                    product.ProductGUID = Utility.ConvertNull(reader["ProductGUID"], string.Empty);
                }
                if (availableColumns.Contains("DefaultQty"))
                {
                    product.DefaultQty = Utility.ConvertNull(reader["DefaultQty"], 0.0);
                }
                if (availableColumns.Contains("ListPrice"))
                {
                    product.ListPrice = Utility.ConvertNull(reader["ListPrice"], 0.0);
                }
                if (availableColumns.Contains("ProductCode"))
                {
                    product.ProductCode = Utility.ConvertNull(reader["ProductCode"], string.Empty);
                }
                if (availableColumns.Contains("ProductDescription"))
                {
                    product.ProductDescription = Utility.ConvertNull(reader["ProductDescription"], string.Empty);
                }
                if (availableColumns.Contains("ProductHierarchy"))
                {
                    product.ProductHierarchy = Utility.ConvertNull(reader["ProductHierarchy"], string.Empty);
                }
                if (availableColumns.Contains("CategoryHierarchy"))
                {
                    product.CategoryHierarchy = Utility.ConvertNull(reader["CategoryHierarchy"], string.Empty);
                }
                if (availableColumns.Contains("ProductNote"))
                {
                    product.ProductNote = Utility.ConvertNull(reader["ProductNote"], string.Empty);
                }
                if (availableColumns.Contains("Unit"))
                {
                    product.Unit = Utility.ConvertNull(reader["Unit"], string.Empty);
                }
                if (availableColumns.Contains("Finish"))
                {
                    product.Finish = Utility.ConvertNull(reader["Finish"], string.Empty);
                }
                if (availableColumns.Contains("Make"))
                {
                    product.Make = Utility.ConvertNull(reader["Make"], string.Empty);
                }
                if (availableColumns.Contains("SortOrder"))
                {
                    product.SortOrder = Utility.ConvertNull(reader["SortOrder"], 0);
                }
                if (availableColumns.Contains("SAPKitCode"))
                {
                    product.SAPKitCode = Utility.ConvertNull(reader["SAPKitCode"], string.Empty);
                }
                if (availableColumns.Contains("ProductItem"))
                {
                    product.ProductItem = Utility.ConvertNull(reader["ProductItem"], string.Empty);
                }
                if (availableColumns.Contains("ProductType"))
                {
                    product.ProductType = Utility.ConvertNull(reader["ProductType"], string.Empty);
                }
                if (availableColumns.Contains("ProductSource"))
                {
                    product.ProductSource = Utility.ConvertNull(reader["ProductSource"], string.Empty);
                }
                if (availableColumns.Contains("IsCustom"))
                {
                    product.IsCustom = Utility.ConvertNull(reader["IsCustom"], false);
                }
                if (availableColumns.Contains("IsActive"))
                {
                    product.IsActive = Utility.ConvertNull(reader["IsActive"], true);
                }
                if (availableColumns.Contains("IsQueued"))
                {
                    product.IsQueued = Utility.ConvertNull(reader["IsQueued"], false);
                }
                if (availableColumns.Contains("Synced"))
                {
                    product.Synced = Utility.ConvertNull(reader["Synced"], false);
                }
                if (availableColumns.Contains("SAPProductID"))
                {
                    product.SAPProductID = Utility.ConvertNull(reader["SAPProductID"], 0L);
                }
                if (availableColumns.Contains("CreateDate") && availableColumns.Contains("CreatedBy"))
                {
                    product.Created = new ChangeTracking
                    {
                        ChangeDate = Utility.ConvertNull(reader["CreateDate"], DateTime.Today),
                        ResponsibleUser = new ISpecUser
                        {
                            UserID = Utility.ConvertNull(reader["CreatedBy"], 0L)
                        }
                    };
                }
                if (availableColumns.Contains("ModifiedBy") && availableColumns.Contains("ModifiedDate"))
                {
                    if (Utility.ConvertNull(reader["ModifiedBy"], -1L).Equals(-1L).Equals(false))
                    {
                        product.Modified = new ChangeTracking
                        {
                            ChangeDate = Utility.ConvertNull(reader["ModifiedDate"], DateTime.Today),
                            ResponsibleUser = new ISpecUser
                            {
                                UserID = Utility.ConvertNull(reader["ModifiedBy"], 0L)
                            }
                        };
                    }
                }
                if (availableColumns.Contains("OppositionProductCodes"))
                {
                    product.OppositionProductCodes = Utility.ConvertNull(reader["OppositionProductCodes"], string.Empty);
                }
                if (availableColumns.Contains("Supplier"))
                {
                    product.Supplier = Utility.ConvertNull(reader["Supplier"], string.Empty);
                }
                if (availableColumns.Contains("Cylinder"))
                {
                    product.Cylinder = Utility.ConvertNull(reader["Cylinder"], false);
                }
                if (availableColumns.Contains("SystemLibrary"))
                {
                    product.SystemLibrary = Utility.ConvertNull(reader["SystemLibrary"], false);
                }
                if (availableColumns.Contains("DeleteFlag"))
                {
                    product.DeleteFlag = Utility.ConvertNull(reader["DeleteFlag"], false);
                }
                if (availableColumns.Contains("Discontinued"))
                {
                    product.Discontinued = Utility.ConvertNull(reader["Discontinued"], false);
                }
                if (availableColumns.Contains("BIMObjectName"))
                {
                    product.BIMObjectName = Utility.ConvertNull(reader["BIMObjectName"], string.Empty);
                }
                if (availableColumns.Contains("BIMObjectURL"))
                {
                    product.BIMObjectURL = Utility.ConvertNull(reader["BIMObjectURL"], string.Empty);
                }
                // Passes the same column set on, so the category extraction also skips per-record
                // schema checks.
                product.Category = ProductCategory.Extract(reader, availableColumns);
            }
            catch (Exception exc)
            {
                ISpecLogger.Log("ExtractProduct()", exc);
            }

            return product;
        }

        /// <summary>
        /// Converts every row of a table by reflection over Product's public properties rather than
        /// by listing fields one by one. A writable property is filled whenever a column has
        /// exactly its name. An empty table returns an empty list.
        /// </summary>
        public static List<Product> Extract(DataTable dtProducts)
        {
            List<Product> products = new List<Product>();

            try
            {
                // Reflection is done once per table, and the same PropertyInfo list is reused for
                // every row.
                List<System.Reflection.PropertyInfo> properties = new List<System.Reflection.PropertyInfo>(typeof(Product).GetProperties());
                // Maps each property name to whether the table has a column with that name. The
                // same dictionary later tells ProductCategory which columns exist.
                Dictionary<string, bool> availableColumns = new Dictionary<string, bool>();
                properties.ForEach(prop =>
                {
                    // Dictionary.Add would throw on a repeated key, so a property name that
                    // GetProperties returns more than once is registered only the first time.
                    if (!availableColumns.ContainsKey(prop.Name))
                        availableColumns.Add(prop.Name, dtProducts.Columns.Contains(prop.Name));
                });

                // Rows are processed in table order, and each row gets a new Product, so every one
                // starts from the constructor defaults.
                for (int i = 0; i < dtProducts.Rows.Count; i++)
                {
                    Product product = new Product();
                    foreach (var property in properties)
                    {
                        // Read-only properties such as AdditionalNotes fail CanWrite and are
                        // skipped. Properties with no matching column keep their defaults.
                        if (property.CanWrite && availableColumns[property.Name].Equals(true))
                        {
                            // Numeric properties go through ConvertNull with a zero fallback for
                            // their exact type. Every other type, including strings, bools and
                            // nested objects, receives the raw cell value, and only when the cell
                            // is not DBNull. So a null bool cell leaves the flag at false,
                            // including IsActive. A cell whose runtime type does not match the
                            // property makes SetValue throw, which ends the whole loop.
                            if (property.PropertyType == typeof(double))
                                property.SetValue(product, Utility.ConvertNull(dtProducts.Rows[i][property.Name], 0.0));
                            else if (property.PropertyType == typeof(decimal))
                                property.SetValue(product, Utility.ConvertNull(dtProducts.Rows[i][property.Name], decimal.Zero));
                            else if (property.PropertyType == typeof(int))
                                property.SetValue(product, Utility.ConvertNull(dtProducts.Rows[i][property.Name], 0));
                            else if (property.PropertyType == typeof(long))
                                property.SetValue(product, Utility.ConvertNull(dtProducts.Rows[i][property.Name], 0L));
                            else if (property.PropertyType == typeof(byte))
                                property.SetValue(product, Utility.ConvertNull<byte>(dtProducts.Rows[i][property.Name], 0));
                            else if (!(dtProducts.Rows[i][property.Name] is DBNull))
                                property.SetValue(product, dtProducts.Rows[i][property.Name]);
                        }
                    }
                    // Unlike the single-row extractors, this writes into the Created object made
                    // by the constructor instead of replacing it. A missing column or a null cell
                    // gives today's date.
                    product.Created.ChangeDate = dtProducts.Columns.Contains("CreateDate") ? Utility.ConvertNull(dtProducts.Rows[i]["CreateDate"], DateTime.Today) : DateTime.Today;
                    // The user is always replaced. It is 0 when the CreatedBy column is missing or
                    // the cell is null.
                    product.Created.ResponsibleUser = new ISpecUser(dtProducts.Columns.Contains("CreatedBy") ? Utility.ConvertNull(dtProducts.Rows[i]["CreatedBy"], 0L) : 0L);
                    // The modification date is always set, falling back to today, even when no
                    // ModifiedBy is present. So every product from this method carries a Modified
                    // date.
                    product.Modified.ChangeDate = dtProducts.Columns.Contains("ModifiedDate") ? Utility.ConvertNull(dtProducts.Rows[i]["ModifiedDate"], DateTime.Today) : DateTime.Today;
                    if (dtProducts.Columns.Contains("ModifiedBy"))
                    {
                        // -1 is the fallback for a null cell. Only values other than -1 assign a
                        // user, so a null ModifiedBy leaves Modified.ResponsibleUser as it came
                        // from the constructor.
                        long ModifiedBy = Utility.ConvertNull(dtProducts.Rows[i]["ModifiedBy"], -1L);
                        if (ModifiedBy != -1)
                        {
                            product.Modified.ResponsibleUser = new ISpecUser(ModifiedBy);
                        }
                    }
                    // Hands the row and the name-to-presence map to ProductCategory, so the
                    // category is built from the same row without probing the columns again.
                    product.Category = ProductCategory.ExtractFromRow(dtProducts.Rows[i], availableColumns);
                    products.Add(product);
                }

                // Normal exit. The list holds one product for every row of the table.
                return products;

            }
            catch (Exception exc)
            {
                // On failure, the products finished before the failing row are kept. The failing
                // row and every later row are dropped, and the list is returned below in place of
                // an exception.
                ISpecLogger.Log("ExtractProduct()", exc);
            }

            return products;
        }

        /// <summary>
        /// Compares two products on every value-typed or string property and returns a
        /// pipe-separated list of the changes. For example, codes "A1" and "A2" with list prices 10
        /// and 12 give "ProductCode: [A1 =&gt; A2]|ListPrice: [10 =&gt; 12]". The entries follow
        /// the order reflection returns the properties in. Passing null for either product makes
        /// GetValue throw, and this method does not catch it.
        /// </summary>
        public static string GetDifferences(Product prodA, Product prodB)
        {
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            List<System.Reflection.PropertyInfo> properties = new List<System.Reflection.PropertyInfo>(typeof(Product).GetProperties());
            foreach (System.Reflection.PropertyInfo property in properties)
            {
                // Lists and nested objects are skipped, because object.Equals would only compare
                // their references. Differences inside Notes still surface through
                // AdditionalNotes, which is a string.
                if (property.PropertyType.IsClass && property.PropertyType != typeof(string))
                    continue;
                // Value-type properties come back boxed. The static object.Equals call below then
                // compares them by value, and two nulls count as equal.
                object valueA = property.GetValue(prodA);
                object valueB = property.GetValue(prodB);
                if (Equals(valueA, valueB) == false)
                {
                    // Values are formatted with the current culture, so doubles and dates may
                    // print differently on other machines. Each entry ends with a pipe, and the
                    // final one is trimmed below.
                    strBuilder.Append(string.Format("{0}: [{1} => {2}]|",
                            property.Name, valueA, valueB));
                }
            }

            string diffs = strBuilder.ToString();

            // Identical products give an empty string, which lets callers test for "no changes" by
            // checking the length.
            if (diffs.Length == 0)
                return string.Empty;
            else
            {
                // Removes the single trailing "|" left by the last appended entry.
                diffs = diffs.Remove(diffs.Length - 1, 1);

                return diffs;
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // The constructor creates fresh nested objects and lists, but the loop below
            // overwrites them with the source's values.
            Product newProduct = new Product();

            try
            {
                // The properties are copied one by one with reflection. Reference-typed properties
                // such as Notes, Prices, Category and Created get the same instances as the
                // original, so changing a list or a nested object through the copy also changes
                // the source. Only scalar and string values are independent after the copy.
                List<System.Reflection.PropertyInfo> properties = new List<System.Reflection.PropertyInfo>(typeof(Product).GetProperties());
                foreach (var property in properties)
                {
                    // Read-only properties such as AdditionalNotes are skipped. They recompute
                    // from the copied lists anyway.
                    if (property.CanWrite)
                        property.SetValue(newProduct, property.GetValue(this));
                }
            }
            catch (Exception exc)
            {
                // A failure partway through is logged, and the copy is returned with only the
                // properties set before the error.
                ISpecLogger.Log("Product.Clone()", exc);
            }


            // Always returns a non-null Product, even when the copy loop fails.
            return newProduct;
        }
    }
}
