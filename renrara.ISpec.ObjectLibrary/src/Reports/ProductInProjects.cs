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
    /// Class ProductInProjects.
    /// </summary>
    [Serializable]
    public class ProductInProjects
    {
        /// <summary>
        /// Gets or sets the product identifier.
        /// </summary>
        /// <value>The product identifier.</value>
        [XmlIgnore]
        public long ProductID
        {
            // Like the other product fields marked XmlIgnore, this never appears in the XML.
            // Neither Extract overload sets it, so it stays at its default unless a caller assigns
            // it.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the product code.
        /// </summary>
        /// <value>The product code.</value>
        [XmlIgnore]
        public string ProductCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the product description.
        /// </summary>
        /// <value>The product description.</value>
        [XmlIgnore]
        public string ProductDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the list price.
        /// </summary>
        /// <value>The list price.</value>
        [XmlIgnore]
        public double ListPrice
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the project identifier.
        /// </summary>
        /// <value>The project identifier.</value>
        [XmlAttribute]
        public long ProjectID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the version identifier.
        /// </summary>
        /// <value>The version identifier.</value>
        [XmlAttribute]
        public long VersionID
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
        /// Gets or sets the created date.
        /// </summary>
        /// <value>The created date.</value>
        [XmlAttribute]
        public DateTime CreatedDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        [XmlAttribute]
        public string Status
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the version.
        /// </summary>
        /// <value>The name of the version.</value>
        [XmlAttribute]
        public string VersionName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the user identifier.
        /// </summary>
        /// <value>The user identifier.</value>
        [XmlAttribute]
        public long UserID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the first names.
        /// </summary>
        /// <value>The first names.</value>
        [XmlAttribute]
        public string FirstNames
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>The email.</value>
        [XmlAttribute]
        public string Email
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the project version total.
        /// </summary>
        /// <value>The project version total.</value>
        [XmlAttribute]
        public Int32 ProjectVersionTotal
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the supply date.
        /// </summary>
        /// <value>The supply date.</value>
        [XmlAttribute]
        public DateTime SupplyDate
        {
            get;
            set;
        }

        /// <summary>
        /// Extracts the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns>ProductInProjects.</returns>
        public static ProductInProjects Extract(System.Data.IDataReader reader)
        {
            // Maps the current row only, and the caller advances the reader. Each column is
            // optional, and a missing one leaves its property at its default: null, 0 or
            // DateTime.MinValue.
            var result = new ProductInProjects();

            if (Utility.HasColumn(reader, "ProjectName"))
            {
                result.ProjectName = Utility.ConvertNull(reader["ProjectName"], string.Empty);
            }

            // The column is StatusName while the property is Status.
            if (Utility.HasColumn(reader, "StatusName"))
            {
                result.Status = Utility.ConvertNull(reader["StatusName"], string.Empty);
            }

            if (Utility.HasColumn(reader, "VersionName"))
            {
                result.VersionName = Utility.ConvertNull(reader["VersionName"], string.Empty);
            }

            // FirstNames and Email describe the user identified by UserID below.
            if (Utility.HasColumn(reader, "FirstNames"))
            {
                result.FirstNames = Utility.ConvertNull(reader["FirstNames"], string.Empty);
            }

            if (Utility.HasColumn(reader, "Email"))
            {
                result.Email = Utility.ConvertNull(reader["Email"], string.Empty);
            }

            if (Utility.HasColumn(reader, "UserID"))
            {
                result.UserID = Utility.ConvertNull(reader["UserID"], 0L);
            }

            if (Utility.HasColumn(reader, "ProjectID"))
            {
                result.ProjectID = Utility.ConvertNull(reader["ProjectID"], 0L);
            }

            if (Utility.HasColumn(reader, "VersionID"))
            {
                result.VersionID = Utility.ConvertNull(reader["VersionID"], 0L);
            }

            if (Utility.HasColumn(reader, "ProjectVersionTotal"))
            {
                // Read as an int to match the Int32 property. A null cell also gives 0.
                result.ProjectVersionTotal = Utility.ConvertNull(reader["ProjectVersionTotal"], 0);
            }

            if (Utility.HasColumn(reader, "CreatedDate"))
            {
                // A null cell and a missing column both give DateTime.MinValue, so MinValue is the
                // only marker of "no date".
                result.CreatedDate = Utility.ConvertNull(reader["CreatedDate"], DateTime.MinValue);
            }

            if (Utility.HasColumn(reader, "SupplyDate"))
            {
                // The same MinValue marker applies to SupplyDate.
                result.SupplyDate = Utility.ConvertNull(reader["SupplyDate"], DateTime.MinValue);
            }

            return result;
        }

        /// <summary>
        /// Extracts the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="availableColumns">The available columns.</param>
        /// <returns>ProductInProjects.</returns>
        public static ProductInProjects Extract(System.Data.IDataReader reader, HashSet<string> availableColumns)
        {
            // Same mapping as the overload above, but it checks a column set from the caller
            // instead of querying the reader each time. Every name in the set is read with
            // reader[name], so the set must hold only columns the reader has.
            var result = new ProductInProjects();

            // Field order, column names and defaults mirror the HasColumn overload, so the two
            // need changing together.
            if (availableColumns.Contains("ProjectName"))
            {
                result.ProjectName = Utility.ConvertNull(reader["ProjectName"], string.Empty);
            }

            // The same StatusName to Status mapping as above.
            if (availableColumns.Contains("StatusName"))
            {
                result.Status = Utility.ConvertNull(reader["StatusName"], string.Empty);
            }

            if (availableColumns.Contains("VersionName"))
            {
                result.VersionName = Utility.ConvertNull(reader["VersionName"], string.Empty);
            }

            if (availableColumns.Contains("FirstNames"))
            {
                result.FirstNames = Utility.ConvertNull(reader["FirstNames"], string.Empty);
            }

            if (availableColumns.Contains("Email"))
            {
                result.Email = Utility.ConvertNull(reader["Email"], string.Empty);
            }

            if (availableColumns.Contains("UserID"))
            {
                result.UserID = Utility.ConvertNull(reader["UserID"], 0L);
            }

            if (availableColumns.Contains("ProjectID"))
            {
                result.ProjectID = Utility.ConvertNull(reader["ProjectID"], 0L);
            }

            if (availableColumns.Contains("VersionID"))
            {
                result.VersionID = Utility.ConvertNull(reader["VersionID"], 0L);
            }

            if (availableColumns.Contains("ProjectVersionTotal"))
            {
                result.ProjectVersionTotal = Utility.ConvertNull(reader["ProjectVersionTotal"], 0);
            }

            if (availableColumns.Contains("CreatedDate"))
            {
                result.CreatedDate = Utility.ConvertNull(reader["CreatedDate"], DateTime.MinValue);
            }

            if (availableColumns.Contains("SupplyDate"))
            {
                result.SupplyDate = Utility.ConvertNull(reader["SupplyDate"], DateTime.MinValue);
            }

            return result;
        }
    }
}
