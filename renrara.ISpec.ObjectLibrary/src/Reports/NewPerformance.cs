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
    /// Class NewPerformance.
    /// Implements the <see cref="renrara.ISpec.ObjectLibrary.Project" />
    /// </summary>
    /// <seealso cref="renrara.ISpec.ObjectLibrary.Project" />
    [Serializable]
    public class NewPerformance : Project
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NewPerformance"/> class.
        /// </summary>
        public NewPerformance()
        {
            // Chaining from the NewPerformance(Project) constructor runs this first, so the list
            // exists before the copy and Extract can add to it at once.
            this.Divisions = new ReportDivision<string, double>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NewPerformance"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public NewPerformance(Project project)
            : this()
        {
            // Copies the base values read by Project.Extract. Extract then sets fields such as
            // VersionID and Created afterwards, so its values replace the copied ones.
            Utility.CopyProperties(project, this);
        }

        /// <summary>
        /// Gets or sets the Consultant.
        /// </summary>
        /// <value>The Consultant.</value>
        [XmlAttribute]
        public string CONSULTANT
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Professional.
        /// </summary>
        /// <value>The Professional.</value>
        [XmlAttribute]
        public string PROFESSIONAL
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is current.
        /// </summary>
        /// <value><c>true</c> if this instance is current; otherwise, <c>false</c>.</value>
        [XmlAttribute]
        public bool IsCurrent
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is bim.
        /// </summary>
        /// <value><c>true</c> if this instance is bim; otherwise, <c>false</c>.</value>
        [XmlAttribute]
        public bool IsBIM
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the number doors.
        /// </summary>
        /// <value>The number doors.</value>
        [XmlAttribute]
        public int NumberDoors
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the divisions.
        /// </summary>
        /// <value>The divisions.</value>
        public ReportDivision<string, double> Divisions
        {
            get;
            set;
        }

        /// <summary>
        /// Extracts the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="divisions">The divisions.</param>
        /// <returns>NewPerformance.</returns>
        public static NewPerformance Extract(System.Data.IDataReader reader, List<Division> divisions = null)
        {
            // Reads the base project fields from the current row. The reader is not advanced here;
            // the caller moves it.
            var project = Project.Extract(reader);

            var result = new NewPerformance(project);

            if (divisions != null)
            {
                // A division is added only when its DivisionID is also a column name in the row,
                // and it is keyed by that ID. A null cell stores 0.0, and a null divisions list
                // adds nothing.
                divisions.ForEach(div =>
                {
                    if (Utility.HasColumn(reader, div.DivisionID))
                    {
                        result.Divisions.Add(div.DivisionID, Utility.ConvertNull(reader[div.DivisionID], 0.0));
                    }
                });
            }

            if (Utility.HasColumn(reader, "CurrentOwnerName"))
            {
                result.CONSULTANT = Utility.ConvertNull(reader["CurrentOwnerName"], string.Empty);
            }

            if (Utility.HasColumn(reader, "PROFESSIONAL"))
            {
                result.PROFESSIONAL = Utility.ConvertNull(reader["PROFESSIONAL"], string.Empty);
            }

            if (Utility.HasColumn(reader, "VersionID"))
            {
                // Set after the copy, so a VersionID column in the row wins over whatever
                // Project.Extract supplied.
                result.VersionID = Utility.ConvertNull(reader["VersionID"], 0L);
            }

            if (Utility.HasColumn(reader, "IsCurrent"))
            {
                result.IsCurrent = Utility.ConvertNull(reader["IsCurrent"], false);
            }

            if (Utility.HasColumn(reader, "IsBIM"))
            {
                result.IsBIM = Utility.ConvertNull(reader["IsBIM"], false);
            }

            if (Utility.HasColumn(reader, "NumberDoors"))
            {
                result.NumberDoors = Utility.ConvertNull(reader["NumberDoors"], 0);
            }

            // Replaces any Created value copied from the project, so the creation details come
            // only from the columns below.
            result.Created = new ChangeTracking();

            if (Utility.HasColumn(reader, "CreateDate"))
            {
                result.Created.ChangeDate = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);
            }

            // Unlike the overload that takes a column set, this one always assigns a
            // ResponsibleUser. It uses 0 and an empty name when the columns are missing.
            result.Created.ResponsibleUser = new ISpecUser()
            {
                UserID = Utility.HasColumn(reader, "CreatedByID") ? Utility.ConvertNull(reader["CreatedByID"], 0L) : 0L,
                FirstNames = Utility.HasColumn(reader, "CreatedByName") ? Utility.ConvertNull(reader["CreatedByName"], string.Empty) : string.Empty
            };

            return result;
        }

        /// <summary>
        /// Extracts the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="availableColumns">The available columns.</param>
        /// <param name="divisions">The divisions.</param>
        /// <param name="isServer">if set to <c>true</c> [is server].</param>
        /// <returns>NewPerformance.</returns>
        public static NewPerformance Extract(System.Data.IDataReader reader, HashSet<string> availableColumns, List<Division> divisions = null, bool isServer = false)
        {
            // Same mapping as the overload above, but it checks a column set from the caller
            // instead of querying the reader for each field. The set must match the reader's real
            // columns, because reader[name] is called for every name it contains. isServer is
            // passed on to Project.Extract.
            var project = Project.Extract(reader, availableColumns, isServer);

            var result = new NewPerformance(project);

            if (divisions != null)
            {
                divisions.ForEach(div =>
                {
                    if (availableColumns.Contains(div.DivisionID))
                    {
                        result.Divisions.Add(div.DivisionID, Utility.ConvertNull(reader[div.DivisionID], 0.0));
                    }
                });
            }

            if (availableColumns.Contains("CurrentOwnerName"))
            {
                result.CONSULTANT = Utility.ConvertNull(reader["CurrentOwnerName"], string.Empty);
            }

            if (availableColumns.Contains("PROFESSIONAL"))
            {
                result.PROFESSIONAL = Utility.ConvertNull(reader["PROFESSIONAL"], string.Empty);
            }

            if (availableColumns.Contains("VersionID"))
            {
                result.VersionID = Utility.ConvertNull(reader["VersionID"], 0L);
            }

            if (availableColumns.Contains("IsCurrent"))
            {
                result.IsCurrent = Utility.ConvertNull(reader["IsCurrent"], false);
            }

            if (availableColumns.Contains("IsBIM"))
            {
                result.IsBIM = Utility.ConvertNull(reader["IsBIM"], false);
            }

            if (availableColumns.Contains("NumberDoors"))
            {
                result.NumberDoors = Utility.ConvertNull(reader["NumberDoors"], 0);
            }

            result.Created = new ChangeTracking();

            if (availableColumns.Contains("CreateDate"))
            {
                result.Created.ChangeDate = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);
            }

            // ResponsibleUser is set only when CreatedByID exists. CreatedByName on its own is
            // ignored.
            if (availableColumns.Contains("CreatedByID"))
            {
                result.Created.ResponsibleUser = new ISpecUser(Utility.ConvertNull(reader["CreatedByID"], 0L), availableColumns.Contains("CreatedByName") ? Utility.ConvertNull(reader["CreatedByName"], string.Empty) : string.Empty);
            }

            return result;
        }
    }
}
