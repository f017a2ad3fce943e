using renrara.ISpec.ObjectLibrary;
using System;
using System.Xml.Serialization;

/// <summary>
/// Namespace renrara.ISpec.ObjectLibrary.Reports.
/// </summary>
namespace renrara.ISpec.ObjectLibrary.Reports
{
    /// <summary>
    /// Class RegionReport.
    /// </summary>
    [Serializable]
    public class RegionReport
    {
        /// <summary>
        /// Gets or sets the specifier.
        /// </summary>
        /// <value>The specifier.</value>
        [XmlAttribute]
        public string Specifier
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the supply date.
        /// </summary>
        /// <value>The supply date.</value>
        [XmlAttribute]
        public string SupplyDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        /// <value>The name of the group.</value>
        [XmlAttribute]
        public string GroupName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the project.
        /// </summary>
        /// <value>The name of the project.</value>
        [XmlAttribute]
        public string ProjectName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the cost of the project.
        /// </summary>
        /// <value>The cost of the project.</value>
        [XmlAttribute]
        public double ProjectCost
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Professional.
        /// </summary>
        /// <value>The Professional.</value>
        [XmlAttribute]
        public string Professional
        {
            get;
            set;
        }

        /// <summary>
        /// Extracts the region report.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns>RegionReport.</returns>
        public static RegionReport ExtractRegionReport(System.Data.IDataReader reader)
        {
            // Maps one row, and the caller advances the reader. Missing columns leave the strings
            // null and ProjectCost at 0.
            var result = new RegionReport();

            if (Utility.HasColumn(reader, "CurrentOwnerName"))
            {
                // The CurrentOwnerName column is stored as Specifier.
                result.Specifier = Utility.ConvertNull(reader["CurrentOwnerName"], string.Empty);
            }

            if (Utility.HasColumn(reader, "ExpectedSupplyDate"))
            {
                // ExpectedSupplyDate is kept as text rather than a DateTime, so its format is
                // whatever ConvertNull produces for the cell. A null cell gives an empty string.
                result.SupplyDate = Utility.ConvertNull(reader["ExpectedSupplyDate"], string.Empty);
            }

            if (Utility.HasColumn(reader, "GroupName"))
            {
                result.GroupName = Utility.ConvertNull(reader["GroupName"], string.Empty);
            }

            if (Utility.HasColumn(reader, "ProjectName"))
            {
                result.ProjectName = Utility.ConvertNull(reader["ProjectName"], string.Empty);
            }

            if (Utility.HasColumn(reader, "ProjectCost"))
            {
                // A null cost also gives 0, which cannot be told apart from a real zero.
                result.ProjectCost = Utility.ConvertNull(reader["ProjectCost"], 0D);
            }

            if (Utility.HasColumn(reader, "Professional"))
            {
                result.Professional = Utility.ConvertNull(reader["Professional"], string.Empty);
            }

            return result;
        }
    }
}
