/*
 * Builds SAP kits, each a kit header with its product rows, from reader rows where every row
 * carries one kit product plus its kit's ID, code and description. There are two routes. Extract
 * fills one kit from consecutive rows sharing a SAPKitID and stops on the first row of the next
 * kit. ExtractSAPKits reads every row into SAPKitProduct objects through SAPKitProduct.ExtractAll
 * and groups them by SAPKitID. Column presence is checked against a caller-supplied
 * availableColumns set, not against the reader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace renrara.ISpec.ObjectLibrary
{
	[Serializable()]
	public sealed class SAPKit
	{
		public SAPKit()
		{
			this.SAPKitProducts = new List<SAPKitProduct>();
		}
		#region Properties
		/// <summary>
		/// SAPKitID [SAPKitID] INT
		/// </summary>
		[System.Xml.Serialization.XmlAttribute()]
		public long SAPKitID { get; set; }

        /// <summary>
        /// SAPKitCode [SAPKitCode] NVARCHAR(255)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public String SAPKitCode { get; set; }

        /// <summary>
        /// SAPKitDescription [SAPKitDescription] NVARCHAR(255)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public String SAPKitDescription { get; set; }

        /// <summary>
        /// SAPKitProducts [ProductID]
        /// </summary>
        [System.Xml.Serialization.XmlArray()]
		public List<SAPKitProduct> SAPKitProducts { get; set; }
		#endregion

		#region Extractors
		/// <summary>
		/// Consumes the current row, then calls Read() until SAPKitID changes, breaking with the
		/// reader on the next kit's first row. Because the current row is read before any Read(), a
		/// caller can loop with a fresh kit each time without losing rows, but the reader must
		/// already be on a row before the first call. Without a SAPKitID column, every remaining
		/// row goes into one kit. Errors are logged and the kit is returned as filled so far.
		/// </summary>
		public static SAPKit Extract(ref SqlDataReader reader, ref SAPKit kit, HashSet<String> availableColumns)
		{
			try
			{
				long lngKitID = 0;

				if (!reader.IsClosed)
				{
					kit.SAPKitProducts.Add(SAPKitProduct.Extract(reader, availableColumns));

					if (availableColumns.Contains("SAPKitID"))
					{
						kit.SAPKitID = Utility.ConvertNull(reader["SAPKitID"], 0L);
						lngKitID = kit.SAPKitID;
					}
					if (availableColumns.Contains("SAPKitCode")) kit.SAPKitCode = Utility.ConvertNull(reader["SAPKitCode"], String.Empty);
					if (availableColumns.Contains("SAPKitDescription")) kit.SAPKitDescription = Utility.ConvertNull(reader["SAPKitDescription"], String.Empty);
				}

				// These flags reflect the header read from the first row. If the ID came back 0 or
				// the code came back empty, later rows refresh the header below.
				bool hasProductID = kit.SAPKitID != 0;
				bool hasProductCode = !String.IsNullOrEmpty(kit.SAPKitCode);

				// lngKitID is the value later rows are compared with. Here it is re-read from the
				// current row when the kit ID is 0.
				if (!hasProductID && availableColumns.Contains("SAPKitID"))
				{
					lngKitID = Utility.ConvertNull(reader["SAPKitID"], 0L);
				}


				while (reader.Read())
				{
					// Stop when the reader moves on to another kit
					if (availableColumns.Contains("SAPKitID"))
					{
						// E.g. rows with SAPKitID 5, 5, 7: starting on the first row, the second
						// is added and the loop breaks on 7, leaving the reader on it.
						if (Utility.ConvertNull(reader["SAPKitID"], 0L) != lngKitID)
							break;
					}

					kit.SAPKitProducts.Add(SAPKitProduct.Extract(reader, availableColumns));

					if ((!hasProductID) || (!hasProductCode))
					{
						if (availableColumns.Contains("SAPKitID")) kit.SAPKitID = Utility.ConvertNull(reader["SAPKitID"], 0L);
						if (availableColumns.Contains("SAPKitCode")) kit.SAPKitCode = Utility.ConvertNull(reader["SAPKitCode"], String.Empty);
						if (availableColumns.Contains("SAPKitDescription")) kit.SAPKitDescription = Utility.ConvertNull(reader["SAPKitDescription"], String.Empty);
					}



				}

				return kit;
			}
			catch (Exception ex)
			{
				ISpecLogger.Log("SAPKit.Extract()", ex);
				return kit;
			}
		}

        /// <summary>
        /// Groups all rows by SAPKitID, so a kit's rows need not be adjacent, and kits appear in
        /// the order of their first row. E.g. products with kit IDs 5, 7, 5 give kit 5 with two
        /// products and kit 7 with one. Each kit's header comes from its first product. FindIndex
        /// scans the kit list for every product, so time grows with products times kits. Without a
        /// SAPKitID column, all products land in one kit with ID 0.
        /// </summary>
        public static List<SAPKit> ExtractSAPKits(IDataReader reader, HashSet<String> availableColumns)
        {
            List<SAPKit> kits = new List<SAPKit>();
            List<SAPKitProduct> products = SAPKitProduct.ExtractAll(reader, availableColumns);
            Int32 kitIndex = -1;

            foreach (SAPKitProduct product in products)
            {
                kitIndex = kits.FindIndex(check => check.SAPKitID == product.SAPKitID);

                if (kitIndex > -1)
                {
                    kits[kitIndex].SAPKitProducts.Add(product);
                }
                else
                {
                    kits.Add(new SAPKit
                    {
                        SAPKitID = product.SAPKitID,
						SAPKitCode = product.SAPKitCode,
						SAPKitDescription = product.SAPKitDescription,
						SAPKitProducts = new List<SAPKitProduct> { product }
                    });
                }
            }

            return kits;
        }
		#endregion
	}

	#region SAPKitProduct
	/// <summary>
	/// A kit member row: the SAP product fields from SAPProduct plus its kit header and its
	/// quantity in the kit.
	/// </summary>
	[Serializable()]
	public class SAPKitProduct : SAPProduct
	{
		public SAPKitProduct() : base ()
		{
		}

		/// <summary>
		/// SAPKitID [SAPKitID] INT
		/// </summary>
		[System.Xml.Serialization.XmlAttribute()]
		public long SAPKitID { get; set; }

        /// <summary>
        /// SAPKitCode [SAPKitCode] NVARCHAR(255)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public String SAPKitCode { get; set; }

        /// <summary>
        /// SAPKitDescription [SAPKitDescription] NVARCHAR(255)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public String SAPKitDescription { get; set; }

        /// <summary>
        /// Quantity [Quantity] INT
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public int Quantity{ get; set; }

        /// <summary>
        /// Reads the current row for each column in availableColumns, and a null ImportDate becomes
        /// today. It never returns null: an exception is logged and the partly filled product is
        /// returned.
        /// </summary>
        public static SAPKitProduct Extract(IDataReader reader, HashSet<String> availableColumns)
		{
            SAPKitProduct product = new SAPKitProduct();
	        try
			{
                if (availableColumns.Contains("SAPProductCode")) product.SAPProductCode = Utility.ConvertNull(reader["SAPProductCode"], String.Empty);
                if (availableColumns.Contains("SAPProductDescription")) product.SAPProductDescription = Utility.ConvertNull(reader["SAPProductDescription"], String.Empty);
                if (availableColumns.Contains("SAPProductID")) product.SAPProductID = Utility.ConvertNull(reader["SAPProductID"], 0L);
				if (availableColumns.Contains("SAPProductPrice")) product.SAPProductPrice = Utility.ConvertNull(reader["SAPProductPrice"], .0);
				if (availableColumns.Contains("ImportDate")) product.ImportDate = Utility.ConvertNull(reader["ImportDate"], DateTime.Today);
				if (availableColumns.Contains("QuantityInStock")) product.QuantityInStock = Utility.ConvertNull(reader["QuantityInStock"], .0);
				if (availableColumns.Contains("SAPKitID")) product.SAPKitID = Utility.ConvertNull(reader["SAPKitID"], 0L);
                if (availableColumns.Contains("SAPKitCode")) product.SAPKitCode = Utility.ConvertNull(reader["SAPKitCode"], String.Empty);
                if (availableColumns.Contains("SAPKitDescription")) product.SAPKitDescription = Utility.ConvertNull(reader["SAPKitDescription"], String.Empty);
                if (availableColumns.Contains("Quantity")) product.Quantity = Utility.ConvertNull(reader["Quantity"], 0);
                if (availableColumns.Contains("AvgStock")) product.AvgStock = Utility.ConvertNull(reader["AvgStock"], .0);
            }
			catch (Exception ex)
			{
				ISpecLogger.Log("SAPKitProduct.Extract()", ex);
			}

            return product;
        }

		/// <summary>
		/// Takes the current row first, then every following row until Read() returns false. The
		/// reader must therefore already be on the first row, and it ends exhausted. A failing row
		/// is logged and skipped. Since Extract catches its own errors, most failures show up as a
		/// partly filled product instead.
		/// </summary>
		public static List<SAPKitProduct> ExtractAll(IDataReader reader, HashSet<String> availableColumns)
		{
			List<SAPKitProduct> products = new List<SAPKitProduct>();

			try
			{
				if (!reader.IsClosed)
					products.Add(Extract(reader, availableColumns));
			}
			catch (Exception ex)
			{
				ISpecLogger.Log("SAPKitProduct.ExtractAll()", ex);
			}

			while (reader.Read())
			{
				try
				{
					products.Add(Extract(reader, availableColumns));
				}
				catch (Exception ex)
				{
					ISpecLogger.Log("SAPKitProduct.ExtractAll()", ex);
				}
			}

			return products;
		}

	}
	#endregion
}
