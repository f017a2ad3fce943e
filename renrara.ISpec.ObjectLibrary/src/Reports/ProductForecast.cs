using renrara.ISpec.ObjectLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

/// <summary>
/// Namespace renrara.ISpec.ObjectLibrary.Reports.
/// </summary>
namespace renrara.ISpec.ObjectLibrary.Reports
{
    /// <summary>
    /// Class MonthlyValue.
    /// </summary>
    [Serializable]
    public class MonthlyValue
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MonthlyValue"/> class.
        /// </summary>
        public MonthlyValue()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonthlyValue"/> class.
        /// </summary>
        /// <param name="month">The month.</param>
        /// <param name="year">The year.</param>
        /// <param name="value">The value.</param>
        public MonthlyValue(string month, int year, double value)
        {
            // Nothing is validated; the month text and year are stored as given.
            this.Month = month;
            this.Year = year;
            this.Value = value;
        }

        /// <summary>
        /// Gets or sets the month.
        /// </summary>
        /// <value>The month.</value>
        [XmlAttribute]
        public string Month
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the year.
        /// </summary>
        /// <value>The year.</value>
        [XmlAttribute]
        public int Year
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        [XmlAttribute]
        public double Value
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Class ProductForecast.
    /// </summary>
    [Serializable]
    public class ProductForecast
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductForecast"/> class.
        /// </summary>
        public ProductForecast()
        {
            // Created here so Extract can add to it without a null check. When reading XML,
            // XmlSerializer appends items to this same list.
            this.MonthlyValues = new List<MonthlyValue>();
        }

        /// <summary>
        /// Gets or sets the division.
        /// </summary>
        /// <value>The division.</value>
        [XmlAttribute]
        public string Division
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the product code.
        /// </summary>
        /// <value>The product code.</value>
        [XmlAttribute]
        public string ProductCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the product description.
        /// </summary>
        /// <value>The product description.</value>
        [XmlAttribute]
        public string ProductDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the avg stock.
        /// </summary>
        /// <value>The avg stock.</value>
        [XmlAttribute]
        public double AvgStock
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the monthly values.
        /// </summary>
        /// <value>The monthly values.</value>
        [XmlArray]
        public List<MonthlyValue> MonthlyValues
        {
            get;
            set;
        }

        /// <summary>
        /// Extracts the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="availableColumns">The available columns.</param>
        /// <returns>ProductForecast.</returns>
        public static ProductForecast Extract(System.Data.IDataReader reader, HashSet<string> availableColumns)
        {
            // Maps one row, and the caller advances the reader. Missing text columns leave null,
            // and a missing AvgStock leaves 0.
            var result = new ProductForecast();

            if (availableColumns.Contains("ReportDivision"))
            {
                result.Division = Utility.ConvertNull(reader["ReportDivision"], string.Empty);
            }

            if (availableColumns.Contains("ProductCode"))
            {
                result.ProductCode = Utility.ConvertNull(reader["ProductCode"], string.Empty);
            }

            if (availableColumns.Contains("ProductDescription"))
            {
                result.ProductDescription = Utility.ConvertNull(reader["ProductDescription"], string.Empty);
            }

            if (availableColumns.Contains("AvgStock"))
            {
                // A null cell gives 0.0, the same as a missing column.
                result.AvgStock = Utility.ConvertNull(reader["AvgStock"], 0.0);
            }

            // Months are added in calendar order, and only when their column exists. With gaps,
            // the list index is not the month number minus one; without February, for example,
            // March sits at index 1. The row carries no year, so every entry gets 0.
            if (availableColumns.Contains("January"))
            {
                // Column names must be the English month names exactly. A null cell stores 0.0, so
                // a null and a real zero look the same in the list.
                result.MonthlyValues.Add(new MonthlyValue("January", 0, Utility.ConvertNull(reader["January"], 0.0)));
            }

            if (availableColumns.Contains("February"))
            {
                result.MonthlyValues.Add(new MonthlyValue("February", 0, Utility.ConvertNull(reader["February"], 0.0)));
            }

            if (availableColumns.Contains("March"))
            {
                result.MonthlyValues.Add(new MonthlyValue("March", 0, Utility.ConvertNull(reader["March"], 0.0)));
            }

            if (availableColumns.Contains("April"))
            {
                result.MonthlyValues.Add(new MonthlyValue("April", 0, Utility.ConvertNull(reader["April"], 0.0)));
            }

            if (availableColumns.Contains("May"))
            {
                result.MonthlyValues.Add(new MonthlyValue("May", 0, Utility.ConvertNull(reader["May"], 0.0)));
            }

            if (availableColumns.Contains("June"))
            {
                result.MonthlyValues.Add(new MonthlyValue("June", 0, Utility.ConvertNull(reader["June"], 0.0)));
            }

            if (availableColumns.Contains("July"))
            {
                result.MonthlyValues.Add(new MonthlyValue("July", 0, Utility.ConvertNull(reader["July"], 0.0)));
            }

            if (availableColumns.Contains("August"))
            {
                result.MonthlyValues.Add(new MonthlyValue("August", 0, Utility.ConvertNull(reader["August"], 0.0)));
            }

            if (availableColumns.Contains("September"))
            {
                result.MonthlyValues.Add(new MonthlyValue("September", 0, Utility.ConvertNull(reader["September"], 0.0)));
            }

            if (availableColumns.Contains("October"))
            {
                result.MonthlyValues.Add(new MonthlyValue("October", 0, Utility.ConvertNull(reader["October"], 0.0)));
            }

            if (availableColumns.Contains("November"))
            {
                result.MonthlyValues.Add(new MonthlyValue("November", 0, Utility.ConvertNull(reader["November"], 0.0)));
            }

            if (availableColumns.Contains("December"))
            {
                result.MonthlyValues.Add(new MonthlyValue("December", 0, Utility.ConvertNull(reader["December"], 0.0)));
            }

            return result;
        }
    }
}
