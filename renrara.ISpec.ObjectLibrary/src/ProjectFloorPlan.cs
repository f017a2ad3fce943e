/*
 * Holds the floor plans of a project version and the annotations placed on them, and builds both
 * from data reader rows. Each type has two Extract overloads: one asks Utility.HasColumn about
 * each column, and the other checks a column-name set the caller prepares. Both let the same code
 * read result sets that return only some columns. Every Extract catches any exception and returns
 * null, so callers must test the result. Extract never fills a plan's Annotations; that list
 * starts empty from the constructor, and annotations carry the same ProjectID, VersionID and
 * PlanID keys a plan has.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace renrara.ISpec.ObjectLibrary
{
    /// <summary>
    /// Implements both IBaseVersion and IBaseProject, so a plan carries both a ProjectID and a
    /// VersionID.
    /// </summary>
    [Serializable()]
    public sealed class ProjectFloorPlan : IBaseVersion, IBaseProject
    {
        /// <summary>
        /// Annotations is created here, so a new plan, including one returned by Extract, has an
        /// empty list rather than null and can be added to at once.
        /// </summary>
        public ProjectFloorPlan() 
        {
            Annotations = new List<ProjectFloorPlanAnnotation>();
        }
        #region [XML fields]
        [System.Xml.Serialization.XmlAttribute]
        public long ProjectID
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlAttribute]
        public long VersionID
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlAttribute]
        public string PlanName
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlAttribute]
        public int PlanID
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlAttribute]
        public string PlanFloor
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlAttribute]
        public string PlanDescription
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlAttribute]
        public bool IsActive
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlAttribute]
        public DateTime CreateDate
        {
            get;
            set;
        }
        /// <summary>
        /// Written as a wrapped list of XML elements, unlike the scalar members, which are written
        /// as attributes.
        /// </summary>
        [System.Xml.Serialization.XmlArray]
        public List<ProjectFloorPlanAnnotation> Annotations
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Extracts a object from IDataReader
        /// </summary>
        /// <param name="reader">IDataReader with data in it</param>
        /// <returns>Object</returns>
        public static ProjectFloorPlan Extract(IDataReader reader)
        {
            // Any exception in this block, such as a reader error or a failed conversion in
            // Utility.ConvertNull, is caught. It turns the whole row into null rather than a
            // partly filled plan.
            try
            {
                var pf = new ProjectFloorPlan();

                if (Utility.HasColumn(reader, "ProjectID"))
                {
                    pf.ProjectID = Utility.ConvertNull<long>(reader["ProjectID"], 0);
                }
                if (Utility.HasColumn(reader, "VersionID"))
                {
                    pf.VersionID = Utility.ConvertNull<long>(reader["VersionID"], 0);
                }
                if (Utility.HasColumn(reader, "PlanID"))
                {
                    // PlanID is int, while ProjectID and VersionID are long, so the conversion
                    // type differs here.
                    pf.PlanID = Utility.ConvertNull<int>(reader["PlanID"], 0);
                }
                if (Utility.HasColumn(reader, "PlanName"))
                {
                    pf.PlanName = Utility.ConvertNull<string>(reader["PlanName"], string.Empty);
                }
                if (Utility.HasColumn(reader, "PlanFloor"))
                {
                    pf.PlanFloor = Utility.ConvertNull<string>(reader["PlanFloor"], string.Empty);
                }
                if (Utility.HasColumn(reader, "PlanDescription"))
                {
                    pf.PlanDescription = Utility.ConvertNull<string>(reader["PlanDescription"], string.Empty);
                }
                if (Utility.HasColumn(reader, "CreateDate"))
                {
                    // The type argument is inferred from the fallback, DateTime here and bool
                    // below. DateTime.MinValue is also default(DateTime), so a missing CreateDate
                    // column and the fallback give the same value.
                    pf.CreateDate = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);
                }
                if (Utility.HasColumn(reader, "IsActive"))
                {
                    // A missing IsActive column leaves false, the bool default, while a present
                    // column passes true as the fallback, so the two cases can differ.
                    pf.IsActive = Utility.ConvertNull(reader["IsActive"], true);
                }

                return pf;
            }
            catch
            {
                // Null is the only sign of a failed row; the exception itself is discarded.
                return null;
            }
        }

        /// <summary>
        /// Extracts a object from IDataReader
        /// </summary>
        /// <param name="reader">IDataReader with data in it</param>
        /// <returns>Object</returns>
        public static ProjectFloorPlan Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            // Same mapping and null-on-error rule as the overload above, with availableColumns
            // replacing the HasColumn probe. A null set throws inside the try and so also yields
            // null.
            try
            {
                var pf = new ProjectFloorPlan();
                if (availableColumns.Contains("ProjectID"))
                {
                    pf.ProjectID = Utility.ConvertNull<long>(reader["ProjectID"], 0);
                }
                if (availableColumns.Contains("VersionID"))
                {
                    pf.VersionID = Utility.ConvertNull<long>(reader["VersionID"], 0);
                }
                if (availableColumns.Contains("PlanID"))
                {
                    pf.PlanID = Utility.ConvertNull<int>(reader["PlanID"], 0);
                }
                if (availableColumns.Contains("PlanName"))
                {
                    pf.PlanName = Utility.ConvertNull<string>(reader["PlanName"], string.Empty);
                }
                if (availableColumns.Contains("PlanFloor"))
                {
                    pf.PlanFloor = Utility.ConvertNull<string>(reader["PlanFloor"], string.Empty);
                }
                if (availableColumns.Contains("PlanDescription"))
                {
                    pf.PlanDescription = Utility.ConvertNull<string>(reader["PlanDescription"], string.Empty);
                }
                if (availableColumns.Contains("CreateDate"))
                {
                    pf.CreateDate = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);
                }
                if (availableColumns.Contains("IsActive"))
                {
                    pf.IsActive = Utility.ConvertNull(reader["IsActive"], true);
                }

                return pf;
            }
            catch
            {
                return null;
            }
        }

    }

    /// <summary>
    /// One annotation on a floor plan, keyed by ProjectID, VersionID and PlanID like its plan, plus
    /// a DoorID and a string AnnotationID. It has no explicit constructor, so every property starts
    /// at its type default.
    /// </summary>
    [Serializable()]
    public class ProjectFloorPlanAnnotation
    {
        [System.Xml.Serialization.XmlAttribute]
        public long ProjectID
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlAttribute]
        public long VersionID
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlAttribute]
        public int PlanID
        {
            get;
            set;
        }
        /// <summary>
        /// AnnotationID is text with an empty-string fallback, not a numeric key like the other
        /// IDs.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string AnnotationID
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlAttribute]
        public long DoorID
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlAttribute]
        public string AnnotationType
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlAttribute]
        public string Icon
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlAttribute]
        public string Subject
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlAttribute]
        public string Content
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlAttribute]
        public DateTime CreateDate
        {
            get;
            set;
        }
        /// <summary>
        /// CreatedBy is a long read with fallback 0, in the same way as the ID columns.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public long CreatedBy
        {
            get;
            set;
        }

        /// <summary>
        /// Extracts a object from IDataReader
        /// </summary>
        /// <param name="reader">IDataReader with data in it</param>
        /// <returns>Object</returns>
        public static ProjectFloorPlanAnnotation Extract(IDataReader reader)
        {
            // Same rule as ProjectFloorPlan.Extract: any failure returns null instead of a partial
            // annotation.
            try
            {
                var pf = new ProjectFloorPlanAnnotation();

                if (Utility.HasColumn(reader, "ProjectID"))
                {
                    pf.ProjectID = Utility.ConvertNull<long>(reader["ProjectID"], 0);
                }
                if (Utility.HasColumn(reader, "VersionID"))
                {
                    pf.VersionID = Utility.ConvertNull<long>(reader["VersionID"], 0);
                }
                if (Utility.HasColumn(reader, "PlanID"))
                {
                    pf.PlanID = Utility.ConvertNull<int>(reader["PlanID"], 0);
                }
                if (Utility.HasColumn(reader, "AnnotationID"))
                {
                    pf.AnnotationID = Utility.ConvertNull<string>(reader["AnnotationID"], string.Empty);
                }
                if (Utility.HasColumn(reader, "DoorID"))
                {
                    pf.DoorID = Utility.ConvertNull<long>(reader["DoorID"], 0);
                }
                // The order of these reads does not affect the result, since every value is
                // fetched by column name rather than by position.
                if (Utility.HasColumn(reader, "Subject"))
                {
                    pf.Subject = Utility.ConvertNull<string>(reader["Subject"], string.Empty);
                }
                if (Utility.HasColumn(reader, "Content"))
                {
                    pf.Content = Utility.ConvertNull<string>(reader["Content"], string.Empty);
                }
                if (Utility.HasColumn(reader, "AnnotationType"))
                {
                    pf.AnnotationType = Utility.ConvertNull<string>(reader["AnnotationType"], string.Empty);
                }
                if (Utility.HasColumn(reader, "Icon"))
                {
                    pf.Icon = Utility.ConvertNull<string>(reader["Icon"], string.Empty);
                }
                if (Utility.HasColumn(reader, "CreateDate"))
                {
                    pf.CreateDate = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);
                }
                if (Utility.HasColumn(reader, "CreatedBy"))
                {
                    pf.CreatedBy = Utility.ConvertNull<long>(reader["CreatedBy"], 0);
                }

                return pf;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Extracts a object from IDataReader
        /// </summary>
        /// <param name="reader">IDataReader with data in it</param>
        /// <returns>Object</returns>
        public static ProjectFloorPlanAnnotation Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            // Set-based overload: a name absent from the set leaves that property at its default,
            // null for strings and 0 for numbers. A null set is caught like any other error and
            // returns null.
            try
            {
                var pfa = new ProjectFloorPlanAnnotation();
                if (availableColumns.Contains("ProjectID"))
                {
                    pfa.ProjectID = Utility.ConvertNull<long>(reader["ProjectID"], 0);
                }
                if (availableColumns.Contains("VersionID"))
                {
                    pfa.VersionID = Utility.ConvertNull<long>(reader["VersionID"], 0);
                }
                if (availableColumns.Contains("PlanID"))
                {
                    pfa.PlanID = Utility.ConvertNull<int>(reader["PlanID"], 0);
                }
                if (availableColumns.Contains("AnnotationID"))
                {
                    pfa.AnnotationID = Utility.ConvertNull<string>(reader["AnnotationID"], string.Empty);
                }
                if (availableColumns.Contains("DoorID"))
                {
                    pfa.DoorID = Utility.ConvertNull<long>(reader["DoorID"], 0);
                }
                if (availableColumns.Contains("Subject"))
                {
                    pfa.Subject = Utility.ConvertNull<string>(reader["Subject"], string.Empty);
                }
                if (availableColumns.Contains("Content"))
                {
                    pfa.Content = Utility.ConvertNull<string>(reader["Content"], string.Empty);
                }
                if (availableColumns.Contains("AnnotationType"))
                {
                    pfa.AnnotationType = Utility.ConvertNull<string>(reader["AnnotationType"], string.Empty);
                }
                if (availableColumns.Contains("Icon"))
                {
                    pfa.Icon = Utility.ConvertNull<string>(reader["Icon"], string.Empty);
                }
                if (availableColumns.Contains("CreateDate"))
                {
                    pfa.CreateDate = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);
                }
                if (availableColumns.Contains("CreatedBy"))
                {
                    pfa.CreatedBy = Utility.ConvertNull<long>(reader["CreatedBy"], 0);
                }

                return pfa;
            }
            catch
            {
                return null;
            }
        }

    }
}
