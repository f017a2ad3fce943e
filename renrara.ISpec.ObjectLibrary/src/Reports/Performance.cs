/*
 * Builds one Performance row from a data reader. Extract first builds a base Project through
 * Project.Extract, copies it into a new Performance with the copying constructor, then fills the
 * consultant and professional names, eleven amount columns and the creation details from whichever
 * columns appear in availableColumns. Each amount is kept as display text rather than a number: a
 * value that parses as a double and is above zero becomes a two-decimal string with digit
 * grouping, and anything else read from a present column becomes an empty string. A column missing
 * from the set leaves its property untouched, so callers must pass a set that matches the reader's
 * current result.
 */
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
    /// Class Performance.
    /// Implements the <see cref="renrara.ISpec.ObjectLibrary.Project" />
    /// </summary>
    /// <seealso cref="renrara.ISpec.ObjectLibrary.Project" />
    [Serializable]
    public class Performance : Project
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Performance"/> class.
        /// </summary>
        public Performance()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Performance"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public Performance(Project project)
        {
            // Copies the given project's state onto this instance through Utility.CopyProperties;
            // this is how Extract keeps what Project.Extract read, since Extract does not read the
            // base columns again itself.
            Utility.CopyProperties(project, this);
        }

        /// <summary>
        /// Gets or sets the Consultant.
        /// </summary>
        /// <value>The Consultant.</value>
        [XmlAttribute]
        public string CONSULTANT
        {
            // Filled by Extract from the CurrentOwnerName column, not from a column named
            // CONSULTANT; stays null when that column is not in the available set.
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
        /// Gets or sets the EAD value.
        /// </summary>
        /// <value>The EAD value.</value>
        [XmlAttribute]
        public string EAD
        {
            // Holds display text, not a number: either a positive value formatted with N2 or an
            // empty string, e.g. 1234.567 becomes "1,234.57" under a culture with comma grouping.
            // The amount properties below follow the same rule.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ENS value.
        /// </summary>
        /// <value>The ENS value.</value>
        [XmlAttribute]
        public string ENS
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the HW value.
        /// </summary>
        /// <value>The HW value.</value>
        [XmlAttribute]
        public string HW
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the IGS value.
        /// </summary>
        /// <value>The IGS value.</value>
        [XmlAttribute]
        public string IGS
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the KS value.
        /// </summary>
        /// <value>The KS value.</value>
        [XmlAttribute]
        public string KS
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the LGS value.
        /// </summary>
        /// <value>The LGS value.</value>
        [XmlAttribute]
        public string LGS
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the MKS value.
        /// </summary>
        /// <value>The MKS value.</value>
        [XmlAttribute]
        public string MKS
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the MW value.
        /// </summary>
        /// <value>The MW value.</value>
        [XmlAttribute]
        public string MW
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the SAL value.
        /// </summary>
        /// <value>The SAL value.</value>
        [XmlAttribute]
        public string SAL
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the SVC value.
        /// </summary>
        /// <value>The SVC value.</value>
        [XmlAttribute]
        public string SVC
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the other value.
        /// </summary>
        /// <value>The other value.</value>
        [XmlAttribute]
        public string OTHER
        {
            get;
            set;
        }

        /// <summary>
        /// Extracts the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="availableColumns">The available columns.</param>
        /// <returns>Performance.</returns>
        public static Performance Extract(System.Data.IDataReader reader, HashSet<string> availableColumns)
        {
            // Base project fields are set first, so the inherited properties assigned below, such
            // as Created, replace whatever was copied from the project.
            var result = new Performance(Project.Extract(reader, availableColumns));

            // Each column name is checked against availableColumns before the reader is indexed,
            // because an IDataReader throws when asked for a column name it does not have.
            if (availableColumns.Contains("CurrentOwnerName"))
            {
                result.CONSULTANT = Utility.ConvertNull(reader["CurrentOwnerName"], string.Empty);
            }

            if (availableColumns.Contains("PROFESSIONAL"))
            {
                result.PROFESSIONAL = Utility.ConvertNull(reader["PROFESSIONAL"], string.Empty);
            }

            // Scratch value shared by every TryParse below; each call overwrites it and sets it to
            // 0 on failure, so a number from one column never carries into the next.
            double value = 0;

            if (availableColumns.Contains("EAD"))
            {
                // ConvertNull is given string.Empty as its fallback, and an empty string fails the
                // parse below, so a null cell ends up as an empty EAD.
                result.EAD = Utility.ConvertNull(reader["EAD"], string.Empty);

                // double.TryParse reads the text with the current culture's separators; text that
                // does not parse gives an empty string rather than an exception.
                if (!double.TryParse(result.EAD, out value))
                {
                    result.EAD = "";
                }
                else
                {
                    // Zero and negative amounts are blanked too, so an empty value can mean a null
                    // cell, unparseable text or a non-positive amount.
                    if (value > 0)
                    {
                        // Math.Round uses banker's rounding to two places before N2 adds group
                        // separators, e.g. 0.5 gives "0.50" and 1500 gives "1,500.00" with comma
                        // grouping.
                        result.EAD = Math.Round(value, 2).ToString("N2");
                    }
                    else
                    {
                        result.EAD = "";
                    }
                }
            }

            // ENS and the blocks after it repeat the EAD steps with only the column name changed,
            // so any change to the formatting rule has to be made in all eleven blocks.
            if (availableColumns.Contains("ENS"))
            {
                result.ENS = Utility.ConvertNull(reader["ENS"], string.Empty);

                if (!double.TryParse(result.ENS, out value))
                {
                    result.ENS = "";
                }
                else
                {
                    if (value > 0)
                    {
                        result.ENS = Math.Round(value, 2).ToString("N2");
                    }
                    else
                    {
                        result.ENS = "";
                    }
                }
            }

            if (availableColumns.Contains("HW"))
            {
                result.HW = Utility.ConvertNull(reader["HW"], string.Empty);

                if (!double.TryParse(result.HW, out value))
                {
                    result.HW = "";
                }
                else
                {
                    if (value > 0)
                    {
                        result.HW = Math.Round(value, 2).ToString("N2");
                    }
                    else
                    {
                        result.HW = "";
                    }
                }
            }

            if (availableColumns.Contains("IGS"))
            {
                result.IGS = Utility.ConvertNull(reader["IGS"], string.Empty);

                if (!double.TryParse(result.IGS, out value))
                {
                    result.IGS = "";
                }
                else
                {
                    if (value > 0)
                    {
                        result.IGS = Math.Round(value, 2).ToString("N2");
                    }
                    else
                    {
                        result.IGS = "";
                    }
                }
            }

            if (availableColumns.Contains("KS"))
            {
                result.KS = Utility.ConvertNull(reader["KS"], string.Empty);

                if (!double.TryParse(result.KS, out value))
                {
                    result.KS = "";
                }
                else
                {
                    if (value > 0)
                    {
                        result.KS = Math.Round(value, 2).ToString("N2");
                    }
                    else
                    {
                        result.KS = "";
                    }
                }
            }

            if (availableColumns.Contains("LGS"))
            {
                result.LGS = Utility.ConvertNull(reader["LGS"], string.Empty);

                if (!double.TryParse(result.LGS, out value))
                {
                    result.LGS = "";
                }
                else
                {
                    if (value > 0)
                    {
                        result.LGS = Math.Round(value, 2).ToString("N2");
                    }
                    else
                    {
                        result.LGS = "";
                    }
                }
            }

            if (availableColumns.Contains("MKS"))
            {
                result.MKS = Utility.ConvertNull(reader["MKS"], string.Empty);

                if (!double.TryParse(result.MKS, out value))
                {
                    result.MKS = "";
                }
                else
                {
                    if (value > 0)
                    {
                        result.MKS = Math.Round(value, 2).ToString("N2");
                    }
                    else
                    {
                        result.MKS = "";
                    }
                }
            }

            if (availableColumns.Contains("MW"))
            {
                result.MW = Utility.ConvertNull(reader["MW"], string.Empty);

                if (!double.TryParse(result.MW, out value))
                {
                    result.MW = "";
                }
                else
                {
                    if (value > 0)
                    {
                        result.MW = Math.Round(value, 2).ToString("N2");
                    }
                    else
                    {
                        result.MW = "";
                    }
                }
            }

            if (availableColumns.Contains("SAL"))
            {
                result.SAL = Utility.ConvertNull(reader["SAL"], string.Empty);

                if (!double.TryParse(result.SAL, out value))
                {
                    result.SAL = "";
                }
                else
                {
                    if (value > 0)
                    {
                        result.SAL = Math.Round(value, 2).ToString("N2");
                    }
                    else
                    {
                        result.SAL = "";
                    }
                }
            }

            if (availableColumns.Contains("SVC"))
            {
                result.SVC = Utility.ConvertNull(reader["SVC"], string.Empty);

                if (!double.TryParse(result.SVC, out value))
                {
                    result.SVC = "";
                }
                else
                {
                    if (value > 0)
                    {
                        result.SVC = Math.Round(value, 2).ToString("N2");
                    }
                    else
                    {
                        result.SVC = "";
                    }
                }
            }

            // OTHER is read from a column of the same name and gets the same positive-only,
            // two-decimal treatment.
            if (availableColumns.Contains("OTHER"))
            {
                result.OTHER = Utility.ConvertNull(reader["OTHER"], string.Empty);

                if (!double.TryParse(result.OTHER, out value))
                {
                    result.OTHER = "";
                }
                else
                {
                    if (value > 0)
                    {
                        result.OTHER = Math.Round(value, 2).ToString("N2");
                    }
                    else
                    {
                        result.OTHER = "";
                    }
                }
            }

            // Created is replaced with a fresh ChangeTracking on every call, dropping whatever
            // came over from the base project. It is then filled only from the columns that are
            // present.
            result.Created = new ChangeTracking();

            if (availableColumns.Contains("CreateDate"))
            {
                // DateTime.MinValue is passed as the fallback for a null CreateDate; when the
                // column is absent, ChangeDate is not assigned here.
                result.Created.ChangeDate = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);
            }

            // Without a CreatedByID column no ResponsibleUser is assigned. With it, a missing
            // CreatedByName column gives an empty name, and 0 is passed as the fallback for a null
            // id.
            if (availableColumns.Contains("CreatedByID"))
            {
                result.Created.ResponsibleUser = new ISpecUser(Utility.ConvertNull(reader["CreatedByID"], 0L), availableColumns.Contains("CreatedByName") ? Utility.ConvertNull(reader["CreatedByName"], string.Empty) : string.Empty);
            }

            // The result is never null: a row with none of the optional columns still yields a
            // Performance holding the copied project data and a new Created.
            return result;
        }
    }
}
