/*
 * Maps database rows and XML to a solution made of products: Solution.Extract and
 * SolutionProduct.Extract fill objects column by column through Utility.ConvertNull, which swaps
 * DB nulls for per-field defaults, and a Solution holds its products in SolutionProducts.
 * SolutionProduct builds on a Product by copying its matching properties and then adding the
 * solution keys and a quantity. CreateTable and AddRow go the other way, turning a SolutionProduct
 * into a DataRow with a fixed six-column layout. SolutionPerSet is a separate record read the same
 * way, but it yields null instead of throwing when a read fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
  [Serializable]
  public class Solution 
  {
    #region constructor
    /// <summary>
    /// SolutionProducts starts as an empty list so callers and the XML serializer can add to it
    /// without a null check.
    /// </summary>
    public Solution()
    {
      SolutionProducts = new List<SolutionProduct>();
    }

    #endregion

    #region properties
    [XmlAttribute] public int SolutionCategoryID { get; set; }
    [XmlAttribute] public int SolutionID { get; set; }
    [XmlAttribute] public string SolutionCode { get; set; }
    [XmlAttribute] public string SolutionDescription { get; set; }
    [XmlAttribute] public long CreatedBy { get; set; }
    [XmlAttribute] public DateTime CreateDate { get; set; }
    [XmlAttribute] public long ModifiedBy { get; set; }
    [XmlAttribute] public DateTime ModifiedDate { get; set; }
    [XmlAttribute] public bool IsActive { get; set; }
    [XmlAttribute] public bool IsCustom { get; set; }
    [XmlAttribute] public string Image { get; set; }

    [XmlArray]
    public List<SolutionProduct> SolutionProducts { get; set; }
    #endregion

    #region Serializations

    /// <summary>
    /// Each HasColumn call scans all of the reader's field names case-insensitively, and an absent
    /// column leaves the property at its default; a value that Convert.ChangeType cannot turn into
    /// the target type throws to the caller.
    /// </summary>
    public static Solution Extract(IDataReader reader)
    {
      Solution result = new Solution();

      if (reader.HasColumn("SolutionCategoryID"))
        result.SolutionCategoryID = Utility.ConvertNull<Int32>(reader["SolutionCategoryID"], 0);

      if (reader.HasColumn("SolutionID"))
        result.SolutionID = Utility.ConvertNull<Int32>(reader["SolutionID"], 0);

      if (reader.HasColumn("SolutionCode"))
        result.SolutionCode = Utility.ConvertNull<string>(reader["SolutionCode"], String.Empty);

      if (reader.HasColumn("SolutionDescription"))
        result.SolutionDescription = Utility.ConvertNull<string>(reader["SolutionDescription"], String.Empty);

      if (reader.HasColumn("CreatedBy"))
        result.CreatedBy = Utility.ConvertNull<long>(reader["CreatedBy"], 0);

      if (reader.HasColumn("CreateDate"))
        result.CreateDate = Utility.ConvertNull<DateTime>(reader["CreateDate"], DateTime.MinValue);

      if (reader.HasColumn("ModifiedBy"))
        result.ModifiedBy = Utility.ConvertNull<long>(reader["ModifiedBy"], 0);

      if (reader.HasColumn("ModifiedDate"))
        result.ModifiedDate = Utility.ConvertNull<DateTime>(reader["ModifiedDate"], DateTime.MinValue);

      // IsActive becomes true when the column holds DB null, but stays false when the column is
      // missing altogether.
      if (reader.HasColumn("IsActive"))
        result.IsActive = Utility.ConvertNull<Boolean>(reader["IsActive"], true);

      if (reader.HasColumn("IsCustom"))
        result.IsCustom = Utility.ConvertNull<Boolean>(reader["IsCustom"], false);

      if (reader.HasColumn("Image"))
        result.Image = Utility.ConvertNull<string>(reader["Image"], String.Empty);
      return result;
    }

    /// <summary>
    /// This is the same mapping, but the caller supplies the column names once, which avoids a
    /// field scan per property; matching follows the set's own comparer, so a set built without an
    /// ignore-case comparer needs exact names.
    /// </summary>
    public static Solution Extract(IDataReader reader, HashSet<string> availableColumns)
    {
      Solution result = new Solution();

      if (availableColumns.Contains("SolutionCategoryID"))
        result.SolutionCategoryID = Utility.ConvertNull<Int32>(reader["SolutionCategoryID"], 0);

      if (availableColumns.Contains("SolutionID"))
        result.SolutionID = Utility.ConvertNull<Int32>(reader["SolutionID"], 0);

      if (availableColumns.Contains("SolutionCode"))
        result.SolutionCode = Utility.ConvertNull<string>(reader["SolutionCode"], String.Empty);

      if (availableColumns.Contains("SolutionDescription"))
        result.SolutionDescription = Utility.ConvertNull<string>(reader["SolutionDescription"], String.Empty);

      if (availableColumns.Contains("CreatedBy"))
        result.CreatedBy = Utility.ConvertNull<long>(reader["CreatedBy"], 0);

      if (availableColumns.Contains("CreateDate"))
        result.CreateDate = Utility.ConvertNull<DateTime>(reader["CreateDate"], DateTime.MinValue);

      if (availableColumns.Contains("ModifiedBy"))
        result.ModifiedBy = Utility.ConvertNull<long>(reader["ModifiedBy"], 0);

      if (availableColumns.Contains("ModifiedDate"))
        result.ModifiedDate = Utility.ConvertNull<DateTime>(reader["ModifiedDate"], DateTime.MinValue);

      if (availableColumns.Contains("IsActive"))
        result.IsActive = Utility.ConvertNull<Boolean>(reader["IsActive"], true);

      if (availableColumns.Contains("IsCustom"))
        result.IsCustom = Utility.ConvertNull<Boolean>(reader["IsCustom"], false);

      if (availableColumns.Contains("Image"))
        result.Image = Utility.ConvertNull<string>(reader["Image"], String.Empty);
      return result;
    }

    #endregion
  }


  [Serializable]
  public class SolutionProduct : Product
  {
    #region constructor
    public SolutionProduct()
    {
    }

    /// <summary>
    /// Copies each readable public property of product that SolutionProduct also exposes with a
    /// non-private setter and a compatible type, then marks the copy active; if product is null,
    /// CopyProperties throws and the catch leaves an empty instance.
    /// </summary>
    public SolutionProduct(Product product)
    {
      try
      {
        Utility.CopyProperties(product, this);
        IsActive = true;
      }
      catch
      {
      }
    }
    #endregion

    #region properties

    [XmlAttribute] public int SolutionCategoryID { get; set; }
    [XmlAttribute] public int SolutionID { get; set; }
    [XmlAttribute] public double Quantity { get; set; }

    #endregion

    #region Serializations

    /// <summary>
    /// Any exception is caught and the partly filled result is returned rather than null, so fields
    /// after the failing one keep their defaults.
    /// </summary>
    public static new SolutionProduct Extract(IDataReader reader)
    {
      SolutionProduct result = new SolutionProduct();
      try
      {
        // The product fields must be copied first, because a null Quantity falls back to
        // DefaultQty taken from that copied data.
        Utility.CopyProperties(Product.Extract(reader), result);
        if (reader.HasColumn("SolutionCategoryID"))
          result.SolutionCategoryID = Utility.ConvertNull<Int32>(reader["SolutionCategoryID"], 0);

        if (reader.HasColumn("SolutionID"))
          result.SolutionID = Utility.ConvertNull<Int32>(reader["SolutionID"], 0);

        // For example, with Quantity null and a copied DefaultQty of 2, Quantity becomes 2.
        if (reader.HasColumn("Quantity"))
          result.Quantity = Utility.ConvertNull<double>(reader["Quantity"], result.DefaultQty);
      }
      catch
      {

      }
      return result;
    }

    /// <summary>
    /// Works like the overload above, except that column presence comes from availableColumns for
    /// both the product fields and the solution fields.
    /// </summary>
    public static new SolutionProduct Extract(IDataReader reader, HashSet<string> availableColumns)
    {
      SolutionProduct result = new SolutionProduct();
      try
      {
        Utility.CopyProperties(Product.Extract(reader, availableColumns), result);
        if (availableColumns.Contains("SolutionCategoryID"))
          result.SolutionCategoryID = Utility.ConvertNull<Int32>(reader["SolutionCategoryID"], 0);

        if (availableColumns.Contains("SolutionID"))
          result.SolutionID = Utility.ConvertNull<Int32>(reader["SolutionID"], 0);

        if (availableColumns.Contains("Quantity"))
          result.Quantity = Utility.ConvertNull<double>(reader["Quantity"], result.DefaultQty);
      }
      catch
      {

      }
      return result;
    }


    /// <summary>
    /// The column names and order match what AddRow writes; ProductID is Int64 while the other keys
    /// are Int32.
    /// </summary>
    public static DataTable CreateTable()
    {
      return new DataTable
      {
        Columns = {
          { "SolutionCategoryID", typeof( Int32) },
          { "SolutionID", typeof( Int32) },
          { "ProductID", typeof( Int64) },
          { "SortOrder", typeof( Int32) },
          { "Quantity", typeof( double ) },
          { "Delete", typeof( bool ) }
        }
      };
    }

    /// <summary>
    /// Builds a row shaped by table but leaves adding it to table.Rows to the caller; with a null
    /// table, the row belongs to a fresh table from CreateTable, reachable through row.Table.
    /// </summary>
    public static DataRow AddRow(SolutionProduct prod, DataTable table)
    {
      if (table == null)
        table = CreateTable();
      DataRow row = table.NewRow();

      row["SolutionCategoryID"] = prod.SolutionCategoryID;
      row["SolutionID"] = prod.SolutionID;
      row["ProductID"] = prod.ProductID;
      row["SortOrder"] = prod.SortOrder;
      row["Quantity"] = prod.Quantity;
      // Delete is the inverse of IsActive, so an inactive product produces a row with Delete true.
      row["Delete"] = !prod.IsActive;
      return row;
    }

    #endregion

  }

  [Serializable]
  public class SolutionPerSet
  {
    [XmlAttribute] public Int64 IronmongeryTypeID { get; set; }
    [XmlAttribute] public Int64 ProjectID { get; set; }
    [XmlAttribute] public Int64 VersionID { get; set; }
    [XmlAttribute] public Int64 ByteCode { get; set; }
    [XmlAttribute] public string ImageURL { get; set; }

    /// <summary>
    ///   Retrieve custom solution per set from input data
    /// </summary>
    /// <param name="reader"></param>
    /// <returns></returns>
    public static SolutionPerSet ExtractSolutionPerSet(IDataReader reader)
    {
      // Absent columns keep zero or null; any failure during the reads gives null rather than a
      // partial object, so callers must check for null.
      try
      {
        SolutionPerSet result = new SolutionPerSet();
        if (reader.HasColumn("IronmongeryTypeID"))
        {
          result.IronmongeryTypeID = Utility.ConvertNull<Int64>(reader["IronmongeryTypeID"], 0);
        }
        if (reader.HasColumn("ProjectID"))
        {
          result.ProjectID = Utility.ConvertNull<Int64>(reader["ProjectID"], 0);
        }
        if (reader.HasColumn("VersionID"))
        {
          result.VersionID = Utility.ConvertNull<Int64>(reader["VersionID"], 0);
        }
        if (reader.HasColumn("ByteCode"))
        {
          result.ByteCode = Utility.ConvertNull<Int64>(reader["ByteCode"], 0);
        }
        if (reader.HasColumn("ImageURL"))
        {
          result.ImageURL = Utility.ConvertNull<String>(reader["ImageURL"], string.Empty);
        }
        return result;
      }
      catch
      {
        return null;
      }
    }
  }
}
