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
    /// Class MarketingReport.
    /// </summary>
    [Serializable]
    public class MarketingReport
    {
        /// <summary>
        /// Gets or sets the numb of projects mtd.
        /// </summary>
        /// <value>The numb of projects mtd.</value>
        [XmlAttribute]
        public double NumberProjectsMTD
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the numb of projects mtd_ previous year.
        /// </summary>
        /// <value>The numb of projects mtd_ previous year.</value>
        [XmlAttribute]
        public double NumberProjectsMTD_PreviousYear
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the numb of projects YTD.
        /// </summary>
        /// <value>The numb of projects YTD.</value>
        [XmlAttribute]
        public double NumberProjectsYTD
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the numb of projects YTD_ previous year.
        /// </summary>
        /// <value>The numb of projects YTD_ previous year.</value>
        [XmlAttribute]
        public double NumberProjectsYTD_PreviousYear
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the numb of products mtd.
        /// </summary>
        /// <value>The numb of products mtd.</value>
        [XmlAttribute]
        public double NumberProductsMTD
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the numb of products mtd_ previous year.
        /// </summary>
        /// <value>The numb of products mtd_ previous year.</value>
        [XmlAttribute]
        public double NumberProductsMTD_PreviousYear
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the numb of products YTD.
        /// </summary>
        /// <value>The numb of products YTD.</value>
        [XmlAttribute]
        public double NumberProductsYTD
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the numb of products YTD_ previous year.
        /// </summary>
        /// <value>The numb of products YTD_ previous year.</value>
        [XmlAttribute]
        public double NumberProductsYTD_PreviousYear
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the numb of doors mtd.
        /// </summary>
        /// <value>The numb of doors mtd.</value>
        [XmlAttribute]
        public double NumberDoorsMTD
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the numb of doors mtd_ previous year.
        /// </summary>
        /// <value>The numb of doors mtd_ previous year.</value>
        [XmlAttribute]
        public double NumberDoorsMTD_PreviousYear
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the numb of doors YTD.
        /// </summary>
        /// <value>The numb of doors YTD.</value>
        [XmlAttribute]
        public double NumberDoorsYTD
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the numb of doors YTD_ previous year.
        /// </summary>
        /// <value>The numb of doors YTD_ previous year.</value>
        [XmlAttribute]
        public double NumberDoorsYTD_PreviousYear
        {
            get;
            set;
        }

        /// <summary>
        /// Extracts the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="availableColumns">The available columns.</param>
        /// <returns>MarketingReport.</returns>
        public static MarketingReport Extract(System.Data.IDataReader reader, HashSet<string> availableColumns)
        {
            // One instance collects the whole result set; each row fills only the four fields of
            // the section it names.
            var result = new MarketingReport();

            // Reads the reader to its end, so the caller gets it back with no rows left. With no
            // rows at all, an instance with every field at zero is returned, even when the Section
            // column is absent.
            while (reader.Read())
            {
                // This check runs on every row but can only fail on the first one. A missing
                // Section column then returns null before any field has been set.
                if (!availableColumns.Contains("Section"))
                {
                    return null;
                }

                // A null Section becomes an empty string, which matches none of the three names
                // below, so that row is skipped.
                string section = Utility.ConvertNull(reader["Section"], string.Empty);

                // Names are compared exactly and case-sensitively, so "projects" or "Projects "
                // falls through and the row is ignored.
                if (section == "Projects")
                {
                    // Each column is optional, and a missing one leaves its field at zero. If two
                    // rows name the same section, the later row overwrites the earlier values.
                    if (availableColumns.Contains("Actual_MTD"))
                    {
                        // A database null in a present column also yields zero, so a zero here
                        // cannot tell a null from a real 0.
                        result.NumberProjectsMTD = Utility.ConvertNull(reader["Actual_MTD"], 0D);
                    }

                    if (availableColumns.Contains("PY_MTD"))
                    {
                        result.NumberProjectsMTD_PreviousYear = Utility.ConvertNull(reader["PY_MTD"], 0D);
                    }

                    if (availableColumns.Contains("Actual_YTD"))
                    {
                        result.NumberProjectsYTD = Utility.ConvertNull(reader["Actual_YTD"], 0D);
                    }

                    if (availableColumns.Contains("PY_YTD"))
                    {
                        result.NumberProjectsYTD_PreviousYear = Utility.ConvertNull(reader["PY_YTD"], 0D);
                    }
                }
                else if (section == "Products")
                {
                    // Same four columns as the Projects branch, mapped onto the product fields.
                    if (availableColumns.Contains("Actual_MTD"))
                    {
                        result.NumberProductsMTD = Utility.ConvertNull(reader["Actual_MTD"], 0D);
                    }

                    if (availableColumns.Contains("PY_MTD"))
                    {
                        result.NumberProductsMTD_PreviousYear = Utility.ConvertNull(reader["PY_MTD"], 0D);
                    }

                    if (availableColumns.Contains("Actual_YTD"))
                    {
                        result.NumberProductsYTD = Utility.ConvertNull(reader["Actual_YTD"], 0D);
                    }

                    if (availableColumns.Contains("PY_YTD"))
                    {
                        result.NumberProductsYTD_PreviousYear = Utility.ConvertNull(reader["PY_YTD"], 0D);
                    }
                }
                else if (section == "Doors")
                {
                    // Same column mapping again, for the door fields.
                    if (availableColumns.Contains("Actual_MTD"))
                    {
                        result.NumberDoorsMTD = Utility.ConvertNull(reader["Actual_MTD"], 0D);
                    }

                    if (availableColumns.Contains("PY_MTD"))
                    {
                        result.NumberDoorsMTD_PreviousYear = Utility.ConvertNull(reader["PY_MTD"], 0D);
                    }

                    if (availableColumns.Contains("Actual_YTD"))
                    {
                        result.NumberDoorsYTD = Utility.ConvertNull(reader["Actual_YTD"], 0D);
                    }

                    if (availableColumns.Contains("PY_YTD"))
                    {
                        result.NumberDoorsYTD_PreviousYear = Utility.ConvertNull(reader["PY_YTD"], 0D);
                    }
                }
            }

            // Rows with an unrecognised section leave no trace in the result.
            return result;
        }
    }
}
