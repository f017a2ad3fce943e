/*
 * Represents a solution category in a parent/child tree and exposes it through ICategory, so code
 * written against that interface can handle it. The ICategory properties read and write the
 * category-specific ones directly, so both names always show the same value. Two Extract overloads
 * build a category from the reader's current row and differ only in how column presence is
 * checked. Neither fills ParentSolutionCategory or Solutions, which stays the empty list from the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using renrara.ISpec.ObjectLibrary.Interfaces;

namespace renrara.ISpec.ObjectLibrary
{
    #region SolutionCategory
    [Serializable()]
    public class SolutionCategory : ICategory
    {
        #region ICategory switch for base class use
        /// <summary>
        /// CategoryID and SolutionCategoryID share storage, so setting either one changes both.
        /// </summary>
        public Int32 CategoryID { get => SolutionCategoryID; set => SolutionCategoryID = value; }
        /// <summary>
        /// ParentCategoryID likewise forwards to ParentSolutionCategoryID; 0 is what Extract gives
        /// a category whose parent column is null.
        /// </summary>
        public Int32 ParentCategoryID { get => ParentSolutionCategoryID; set => ParentSolutionCategoryID = value; }
        /// <summary>
        /// IsSystem forwards to IsCustom, so through ICategory a custom category reads as IsSystem
        /// true.
        /// </summary>
        public Boolean IsSystem { get => IsCustom; set => IsCustom = value; }
        #endregion

        #region Constructor
        /// <summary>
        /// Solutions starts empty, so code adding solutions needs no null check; the Extract
        /// methods leave it empty.
        /// </summary>
        public SolutionCategory()
        {
            Solutions = new List<Solution>();
        }
        #endregion

        #region Properties
        /// <summary>
        /// SolutionCategoryID [SolutionCategoryID] INT
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public Int32 SolutionCategoryID { get; set; }
        /// <summary>
        /// ParentSolutionCategoryID [ParentSolutionCategoryID] INT
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public Int32 ParentSolutionCategoryID { get; set; }
        /// <summary>
        /// CategoryName [CategoryName] NVARCHAR(255)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public String CategoryName { get; set; }
        /// <summary>
        /// SortOrder [SortOrder] INT
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public Int32 SortOrder { get; set; }
        /// <summary>
        /// CreatedBy [CreatedBy] BIGINT
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public Int64 CreatedBy { get; set; }
        /// <summary>
        /// CreateDate [CreateDate] DATETIME
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// ModifiedBy [ModifiedBy] BIGINT
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public Int64 ModifiedBy { get; set; }
        /// <summary>
        /// ModifiedDate [ModifiedDate] DATETIME
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public DateTime ModifiedDate { get; set; }
        /// <summary>
        /// IsActive [isActive] BIT
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public Boolean IsActive { get; set; }
        /// <summary>
        /// Custom [Custom] BIT CONSTRAINT [DF_SolutionCategory_Custom] DEFAULT 0
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public Boolean IsCustom { get; set; }
        /// <summary>
        /// ParentSolutionCategory [ParentSolutionCategoryID]
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public SolutionCategory ParentSolutionCategory { get; set; }
        /// <summary>
        /// Serialized as a nested array; the Extract methods do not fill it.
        /// </summary>
        [System.Xml.Serialization.XmlArray()]
        public List<Solution> Solutions { get; set; }
        #endregion

        #region Extract Methods
        /// <summary>
        /// Reads the current row, checking each column with Utility.HasColumn. Fallbacks for
        /// present but null columns are 0 for IDs and SortOrder, 0L for user IDs, DateTime.MinValue
        /// for dates, String.Empty for the name, true for IsActive and false for IsCustom. IsActive
        /// is false when its column is absent, since only the fallback is true. Exceptions are not
        /// caught.
        /// </summary>
        public static SolutionCategory Extract(IDataReader reader)
        {
            SolutionCategory cat = new SolutionCategory();

            if (Utility.HasColumn(reader, "SolutionCategoryID")) cat.SolutionCategoryID = Utility.ConvertNull(reader["SolutionCategoryID"], 0);
            if (Utility.HasColumn(reader, "ParentSolutionCategoryID")) cat.ParentSolutionCategoryID = Utility.ConvertNull(reader["ParentSolutionCategoryID"], 0);
            if (Utility.HasColumn(reader, "CategoryName")) cat.CategoryName = Utility.ConvertNull(reader["CategoryName"], String.Empty);
            if (Utility.HasColumn(reader, "SortOrder")) cat.SortOrder = Utility.ConvertNull(reader["SortOrder"], 0);
            if (Utility.HasColumn(reader, "CreatedBy")) cat.CreatedBy = Utility.ConvertNull(reader["CreatedBy"], 0L);
            if (Utility.HasColumn(reader, "CreateDate")) cat.CreateDate = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);
            if (Utility.HasColumn(reader, "ModifiedBy")) cat.ModifiedBy = Utility.ConvertNull(reader["ModifiedBy"], 0L);
            if (Utility.HasColumn(reader, "ModifiedDate")) cat.ModifiedDate = Utility.ConvertNull(reader["ModifiedDate"], DateTime.MinValue);
            if (Utility.HasColumn(reader, "IsActive")) cat.IsActive = Utility.ConvertNull(reader["IsActive"], true);
            // IsCustom also drives IsSystem through ICategory, so its false fallback makes the
            // category non-system.
            if (Utility.HasColumn(reader, "IsCustom")) cat.IsCustom = Utility.ConvertNull(reader["IsCustom"], false);

            return cat;
        }

        /// <summary>
        /// Same mapping and fallbacks as the other overload, with presence taken from
        /// availableColumns. This saves probing the reader for every column when many rows share
        /// one column set.
        /// </summary>
        public static SolutionCategory Extract(IDataReader reader, System.Collections.Generic.HashSet<String> availableColumns)
        {
            SolutionCategory cat = new SolutionCategory();

            if (availableColumns.Contains("SolutionCategoryID")) cat.SolutionCategoryID = Utility.ConvertNull(reader["SolutionCategoryID"], 0);
            if (availableColumns.Contains("ParentSolutionCategoryID")) cat.ParentSolutionCategoryID = Utility.ConvertNull(reader["ParentSolutionCategoryID"], 0);
            if (availableColumns.Contains("CategoryName")) cat.CategoryName = Utility.ConvertNull(reader["CategoryName"], String.Empty);
            if (availableColumns.Contains("SortOrder")) cat.SortOrder = Utility.ConvertNull(reader["SortOrder"], 0);
            if (availableColumns.Contains("CreatedBy")) cat.CreatedBy = Utility.ConvertNull(reader["CreatedBy"], 0L);
            if (availableColumns.Contains("CreateDate")) cat.CreateDate = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);
            if (availableColumns.Contains("ModifiedBy")) cat.ModifiedBy = Utility.ConvertNull(reader["ModifiedBy"], 0L);
            if (availableColumns.Contains("ModifiedDate")) cat.ModifiedDate = Utility.ConvertNull(reader["ModifiedDate"], DateTime.MinValue);
            if (availableColumns.Contains("IsActive")) cat.IsActive = Utility.ConvertNull(reader["IsActive"], true);
            if (availableColumns.Contains("IsCustom")) cat.IsCustom = Utility.ConvertNull(reader["IsCustom"], false);

            return cat;
        }
        #endregion
    }
    #endregion
}
