/*
 * Represents one SAP product with its stock and price figures, read from an IDataReader row and
 * writable as a pipe-separated text line. XML serialization renames several properties; e.g.
 * SAPProductID is written as ProductID and SAPProductPrice as Price. SAPKitProduct extends this
 * class with kit columns.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace renrara.ISpec.ObjectLibrary
{
	[Serializable()]
	public class SAPProduct
	{
		/// <summary>
		/// SAPProductID [SAPProductID] BIGINT
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("ProductID")]
		public long SAPProductID { get; set; }

		/// <summary>
		/// SAPProductCode [SAPProductCode] NVARCHAR(255)
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("ProductCode")]
		public String SAPProductCode { get; set; }

		/// <summary>
		/// SAPProductDescription [SAPProductDescription] NVARCHAR(255)
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("ProductDescription")]
		public String SAPProductDescription { get; set; }

		/// <summary>
		/// ImportDate [ImportDate] DATETIME
		/// </summary>
		[System.Xml.Serialization.XmlAttribute()]
		public DateTime ImportDate { get; set; }

		/// <summary>
		/// QuantityInStock [QuantityInStock] FLOAT
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("StockQuantity")]
		public double QuantityInStock { get; set; }

		/// <summary>
		/// SAPProductPrice [SAPProductPrice] FLOAT
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("Price")]
		public double SAPProductPrice { get; set; }

		/// <summary>
		/// Calculation based on time/    [AvgStock] [FLOAT] NULL
		/// </summary>
		[System.Xml.Serialization.XmlAttribute()]
		public double AvgStock { get; set; }


		/// <summary>
		/// Joins code, description, price and stock with pipes, with average stock in parentheses.
		/// E.g. "A1", "Box", 2.5, 10 and 4 give "A1|Box|2.5|10-(4)". Doubles are formatted with the
		/// current culture, so the decimal separator can vary.
		/// </summary>
		public string GetFlatFileString()
        {
	        return $"{SAPProductCode}|{SAPProductDescription}|{SAPProductPrice}|{QuantityInStock}-({AvgStock})";
        }


		#region Extractors
		/// <summary>
		/// Reads the current row for each column in availableColumns. An absent column leaves the
		/// default, and a null ImportDate becomes today. Errors are logged and the partly filled
		/// product is returned, never null.
		/// </summary>
		public static SAPProduct Extract(IDataReader reader, HashSet<String> availableColumns)
		{
			SAPProduct product = new SAPProduct();
			try
			{
				if (availableColumns.Contains("SAPProductCode")) product.SAPProductCode = Utility.ConvertNull(reader["SAPProductCode"], String.Empty);
				if (availableColumns.Contains("SAPProductDescription")) product.SAPProductDescription = Utility.ConvertNull(reader["SAPProductDescription"], String.Empty);
				if (availableColumns.Contains("SAPProductID")) product.SAPProductID = Utility.ConvertNull(reader["SAPProductID"], 0L);
				if (availableColumns.Contains("SAPProductPrice")) product.SAPProductPrice = Utility.ConvertNull(reader["SAPProductPrice"], .0);
				if (availableColumns.Contains("ImportDate")) product.ImportDate = Utility.ConvertNull(reader["ImportDate"], DateTime.Today);
				if (availableColumns.Contains("QuantityInStock")) product.QuantityInStock = Utility.ConvertNull(reader["QuantityInStock"], .0);
				if (availableColumns.Contains("AvgStock")) product.AvgStock = Utility.ConvertNull(reader["AvgStock"], .0);
			}
			catch (Exception ex)
			{
				ISpecLogger.Log("ExtractSAPProduct()", ex);
			}

			return product;
		}
		#endregion
	}
}
