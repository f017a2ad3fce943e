/*
 * Holds one version of a project as a data object that is filled from a database row and written
 * to or read from XML. Each Extract overload builds a fresh instance and copies a known column
 * only when the row has it, so fields absent from the query keep their C# defaults. The first
 * overload asks Utility.HasColumn about every column. The second checks a caller-supplied name set
 * instead and decides Synced differently. XmlSerializer reads the public attributes directly,
 * while the description travels as element text through VersionDesc.
 */
using renrara.ISpec.ObjectLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    /// <summary>
    /// Each scalar property is written as an XML attribute. VersionDescription is kept out of the
    /// attributes and emitted as CDATA text instead, and ProjectFields becomes a nested array
    /// element.
    /// </summary>
    [Serializable]
    public class ProjectVersion : IVersion
    {
        /// <summary>
        /// Starts ProjectFields as an empty list so callers and the XML serializer can add to it
        /// without a null check; neither Extract overload fills it.
        /// </summary>
        public ProjectVersion()
        {
            ProjectFields = new List<ProjectField>();
        }
        #region Properties
        [XmlAttribute]
        public long ProjectID { get; set; }

        [XmlAttribute]
        public long VersionID { get; set; }

        [XmlAttribute]
        public string VersionGUID { get; set; }

        [XmlAttribute]
        public string VersionName { get; set; }

        [XmlAttribute]
        public bool IssuedToSite { get; set; }

        /// <summary>
        /// Excluded from XML so the serializer does not write it twice; VersionDesc below carries
        /// its value.
        /// </summary>
        [XmlIgnore]
        public string VersionDescription { get; set; }

        /// <summary>
        /// Bridges VersionDescription to the element's text content. On write, the getter wraps the
        /// string in a CDATA section created from a throwaway XmlDocument. On read, the serializer
        /// hands the text nodes to the setter.
        /// </summary>
        [XmlText]
        public XmlNode[] VersionDesc
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                return new XmlNode[1] { doc.CreateCDataSection(VersionDescription) };
            }
            set
            {
                // A null array is stored as an empty string rather than null.
                if (value == null)
                {
                    VersionDescription = string.Empty;
                    return;
                }
                // Any length other than one, including an empty array, throws
                // InvalidOperationException; with exactly one node, that node's Value becomes the
                // description.
                if (value.Length != 1)
                {
                    throw new InvalidOperationException(string.Format("Invalid array length {0}", value.Length));
                }
                VersionDescription = value[0].Value;
            }
        }

        [XmlAttribute]
        public long Sequence { get; set; }

        [XmlAttribute]
        public long CreatedBy { get; set; }

        /// <summary>
        /// DateTime attributes have no null form, so an unset date stays at default(DateTime),
        /// which equals DateTime.MinValue, the same value Extract passes as its fallback for dates.
        /// </summary>
        [XmlAttribute]
        public DateTime CreatedDate { get; set; }

        [XmlAttribute]
        public DateTime ModifiedDate { get; set; }

        [XmlAttribute]
        public bool IsCurrent { get; set; }

        [XmlAttribute]
        public bool IsDraft { get; set; }

        [XmlAttribute]
        public bool IsComplete { get; set; }

        [XmlAttribute]
        public DateTime DateCompleted { get; set; }

        [XmlAttribute]
        public long CompletedBy { get; set; }

        [XmlAttribute]
        public bool IsApproved { get; set; }

        [XmlAttribute]
        public DateTime DateApproved { get; set; }

        [XmlAttribute]
        public long ApprovedBy { get; set; }
        [XmlAttribute]
        public bool SiteInspected { get; set; }

        [XmlAttribute]
        public DateTime DateSiteInspected { get; set; }
        [XmlAttribute]
        public bool TrainingCompleted { get; set; }

        [XmlAttribute]
        public DateTime DateTrainingCompleted { get; set; }
        [XmlAttribute]
        public string InspectionNote { get; set; }

        [XmlAttribute]
        public bool IsDeleted { get; set; }

        [XmlAttribute]
        public DateTime ExpectedSupplyDate { get; set; }

        [XmlAttribute]
        public DateTime ExpectedEndDate { get; set; }

        /// <summary>
        /// Neither Extract overload populates this list; it starts empty from the constructor and
        /// only gains items from callers or from XML.
        /// </summary>
        [XmlArray]
        public List<ProjectField> ProjectFields { get; set; }

        /// <summary>
        /// Set by the Extract overloads rather than simply copied from every row; each overload
        /// decides it in its own way.
        /// </summary>
        [XmlAttribute]
        public bool Synced { get; set; }

        [XmlAttribute]
        public bool SupplyDateConfirmed { get; set; }

        [XmlAttribute]
        public string HWSetFieldLabel { get; set; }

        [XmlAttribute]
        public string DoorNumberFieldLabel { get; set; }
        #endregion Properties

        #region Static Methods
        /// <summary>
        /// Builds a version from the reader's current row, testing each column with
        /// Utility.HasColumn before reading it, so one method serves queries that select only some
        /// columns. ConvertNull is given a fallback matching each property's type: 0L for ids and
        /// counts, false for flags, string.Empty for text and DateTime.MinValue for dates. A column
        /// missing from the reader skips the assignment entirely, so a missing VersionName leaves
        /// the property null rather than the empty-string fallback.
        /// </summary>
        public static ProjectVersion Extract(IDataReader reader)
        {
            ProjectVersion projVersion = new ProjectVersion();
            // Every read below sits behind this same existence check, because indexing the reader
            // by a name it does not have would fail.
            if (Utility.HasColumn(reader, "ProjectID"))
            {
                projVersion.ProjectID = Utility.ConvertNull(reader["ProjectID"], 0L);
            }
            if (Utility.HasColumn(reader, "VersionID"))
            {
                projVersion.VersionID = Utility.ConvertNull(reader["VersionID"], 0L);
            }
            if (Utility.HasColumn(reader, "VersionGUID"))
            {
                projVersion.VersionGUID = Utility.ConvertNull(reader["VersionGUID"], string.Empty);
            }
            if (Utility.HasColumn(reader, "VersionName"))
            {
                projVersion.VersionName = Utility.ConvertNull(reader["VersionName"], string.Empty);
            }
            
            if (Utility.HasColumn(reader, "IssuedToSite"))
            {
                projVersion.IssuedToSite = Utility.ConvertNull(reader["IssuedToSite"], false);
            }
            if (Utility.HasColumn(reader, "VersionDescription"))
            {
                projVersion.VersionDescription = Utility.ConvertNull(reader["VersionDescription"], string.Empty);
            }
            if (Utility.HasColumn(reader, "Sequence"))
            {
                projVersion.Sequence = Utility.ConvertNull(reader["Sequence"], 0L);
            }
            if (Utility.HasColumn(reader, "IsCurrent"))
            {
                projVersion.IsCurrent = Utility.ConvertNull(reader["IsCurrent"], false);
            }
            if (Utility.HasColumn(reader, "IsDeleted"))
            {
                projVersion.IsDeleted = Utility.ConvertNull(reader["IsDeleted"], false);
            }
            if (Utility.HasColumn(reader, "IsDraft"))
            {
                projVersion.IsDraft = Utility.ConvertNull(reader["IsDraft"], false);
            }
            if (Utility.HasColumn(reader, "IsComplete"))
            {
                projVersion.IsComplete = Utility.ConvertNull(reader["IsComplete"], false);
            }
            if (Utility.HasColumn(reader, "SiteInspected"))
            {
                projVersion.SiteInspected = Utility.ConvertNull(reader["SiteInspected"], false);
            }
            if (Utility.HasColumn(reader, "TrainingCompleted"))
            {
                projVersion.TrainingCompleted = Utility.ConvertNull(reader["TrainingCompleted"], false);
            }
           
            // DateTime.MinValue as a fallback equals default(DateTime), so a date column that is
            // missing and one read with its fallback both end up as MinValue.
            if (Utility.HasColumn(reader, "CreatedDate"))
            {
                projVersion.CreatedDate = Utility.ConvertNull(reader["CreatedDate"], DateTime.MinValue);
            }
            if (Utility.HasColumn(reader, "ModifiedDate"))
            {
                projVersion.ModifiedDate = Utility.ConvertNull(reader["ModifiedDate"], DateTime.MinValue);
            }
            if (Utility.HasColumn(reader, "DateCompleted"))
            {
                projVersion.DateCompleted = Utility.ConvertNull(reader["DateCompleted"], DateTime.MinValue);
            }
            if (Utility.HasColumn(reader, "DateApproved"))
            {
                projVersion.DateApproved = Utility.ConvertNull(reader["DateApproved"], DateTime.MinValue);
            }
            if (Utility.HasColumn(reader, "DateSiteInspected"))
            {
                projVersion.DateSiteInspected = Utility.ConvertNull(reader["DateSiteInspected"], DateTime.MinValue);
            }
            if (Utility.HasColumn(reader, "DateTrainingCompleted"))
            {
                projVersion.DateTrainingCompleted = Utility.ConvertNull(reader["DateTrainingCompleted"], DateTime.MinValue);
            }
            
            if (Utility.HasColumn(reader, "CreatedBy"))
            {
                projVersion.CreatedBy = Utility.ConvertNull(reader["CreatedBy"], 0L);
            }
            if (Utility.HasColumn(reader, "CompletedBy"))
            {
                projVersion.CompletedBy = Utility.ConvertNull(reader["CompletedBy"], 0L);
            }
            if (Utility.HasColumn(reader, "ApprovedBy"))
            {
                projVersion.ApprovedBy = Utility.ConvertNull(reader["ApprovedBy"], 0L);
            }
            if (Utility.HasColumn(reader, "InspectionNote"))
            {
                projVersion.InspectionNote = Utility.ConvertNull(reader["InspectionNote"], string.Empty);
            }
            if (Utility.HasColumn(reader, "ExpectedEndDate"))
            {
                projVersion.ExpectedEndDate = Utility.ConvertNull(reader["ExpectedEndDate"], DateTime.MinValue);
            }
            if (Utility.HasColumn(reader, "ExpectedSupplyDate"))
            {
                projVersion.ExpectedSupplyDate = Utility.ConvertNull(reader["ExpectedSupplyDate"], DateTime.MinValue);
            }
            if (Utility.HasColumn(reader, "SupplyDateConfirmed"))
            {
                projVersion.SupplyDateConfirmed = Utility.ConvertNull(reader["SupplyDateConfirmed"], false);
            }
            if (Utility.HasColumn(reader, "HWSetFieldLabel"))
            {
                projVersion.HWSetFieldLabel = Utility.ConvertNull(reader["HWSetFieldLabel"], string.Empty);
            }
            if (Utility.HasColumn(reader, "DoorNumberFieldLabel"))
            {
                projVersion.DoorNumberFieldLabel = Utility.ConvertNull(reader["DoorNumberFieldLabel"], string.Empty);
            }
            // This overload never reads a Synced column, so it marks every row it builds as
            // synced, whatever the row holds.
            projVersion.Synced = true;
            return projVersion;
        }

        /// <summary>
        /// Maps the same columns as the overload above, but takes column presence from
        /// availableColumns, which a caller can build once and reuse for every row of the same
        /// reader. Any name in the set is read with reader[name] without further checks, so the set
        /// must list only columns the reader has. A null set throws on the first Contains call.
        /// </summary>
        public static ProjectVersion Extract(IDataReader reader, HashSet<string> availableColumns, bool isServer = false)
        {
            ProjectVersion projVersion = new ProjectVersion();
            // Lookups use exact strings, so under the default HashSet comparer a column listed
            // with different casing counts as missing.
            if (availableColumns.Contains("ProjectID"))
            {
                projVersion.ProjectID = Utility.ConvertNull(reader["ProjectID"], 0L);
            }
            if (availableColumns.Contains("VersionID"))
            {
                projVersion.VersionID = Utility.ConvertNull(reader["VersionID"], 0L);
            }
            if (availableColumns.Contains("VersionGUID"))
            {
                projVersion.VersionGUID = Utility.ConvertNull(reader["VersionGUID"], string.Empty);
            }
            if (availableColumns.Contains("VersionName"))
            {
                projVersion.VersionName = Utility.ConvertNull(reader["VersionName"], string.Empty);
            }

            if (availableColumns.Contains("IssuedToSite"))
            {
                projVersion.IssuedToSite = Utility.ConvertNull(reader["IssuedToSite"], false);
            }
            if (availableColumns.Contains("VersionDescription"))
            {
                projVersion.VersionDescription = Utility.ConvertNull(reader["VersionDescription"], string.Empty);
            }
            if (availableColumns.Contains("Sequence"))
            {
                projVersion.Sequence = Utility.ConvertNull(reader["Sequence"], 0L);
            }
            if (availableColumns.Contains("IsCurrent"))
            {
                projVersion.IsCurrent = Utility.ConvertNull(reader["IsCurrent"], false);
            }
            if (availableColumns.Contains("IsDeleted"))
            {
                projVersion.IsDeleted = Utility.ConvertNull(reader["IsDeleted"], false);
            }
            if (availableColumns.Contains("IsDraft"))
            {
                projVersion.IsDraft = Utility.ConvertNull(reader["IsDraft"], false);
            }
            if (availableColumns.Contains("IsComplete"))
            {
                projVersion.IsComplete = Utility.ConvertNull(reader["IsComplete"], false);
            }
            if (availableColumns.Contains("SiteInspected"))
            {
                projVersion.SiteInspected = Utility.ConvertNull(reader["SiteInspected"], false);
            }
            if (availableColumns.Contains("TrainingCompleted"))
            {
                projVersion.TrainingCompleted = Utility.ConvertNull(reader["TrainingCompleted"], false);
            }
            
            if (availableColumns.Contains("CreatedDate"))
            {
                projVersion.CreatedDate = Utility.ConvertNull(reader["CreatedDate"], DateTime.MinValue);
            }
            if (availableColumns.Contains("ModifiedDate"))
            {
                projVersion.ModifiedDate = Utility.ConvertNull(reader["ModifiedDate"], DateTime.MinValue);
            }
            if (availableColumns.Contains("DateCompleted"))
            {
                projVersion.DateCompleted = Utility.ConvertNull(reader["DateCompleted"], DateTime.MinValue);
            }
            if (availableColumns.Contains("DateApproved"))
            {
                projVersion.DateApproved = Utility.ConvertNull(reader["DateApproved"], DateTime.MinValue);
            }
            if (availableColumns.Contains("DateSiteInspected"))
            {
                projVersion.DateSiteInspected = Utility.ConvertNull(reader["DateSiteInspected"], DateTime.MinValue);
            }
            if (availableColumns.Contains("DateTrainingCompleted"))
            {
                projVersion.DateTrainingCompleted = Utility.ConvertNull(reader["DateTrainingCompleted"], DateTime.MinValue);
            }
            
            if (availableColumns.Contains("CreatedBy"))
            {
                projVersion.CreatedBy = Utility.ConvertNull(reader["CreatedBy"], 0L);
            }
            if (availableColumns.Contains("CompletedBy"))
            {
                projVersion.CompletedBy = Utility.ConvertNull(reader["CompletedBy"], 0L);
            }
            if (availableColumns.Contains("ApprovedBy"))
            {
                projVersion.ApprovedBy = Utility.ConvertNull(reader["ApprovedBy"], 0L);
            }
            if (availableColumns.Contains("InspectionNote"))
            {
                projVersion.InspectionNote = Utility.ConvertNull(reader["InspectionNote"], string.Empty);
            }
            if (availableColumns.Contains("ExpectedEndDate"))
            {
                projVersion.ExpectedEndDate = Utility.ConvertNull(reader["ExpectedEndDate"], DateTime.MinValue);
            }
            if (availableColumns.Contains("ExpectedSupplyDate"))
            {
                projVersion.ExpectedSupplyDate = Utility.ConvertNull(reader["ExpectedSupplyDate"], DateTime.MinValue);
            }
            if (availableColumns.Contains("HWSetFieldLabel"))
            {
                projVersion.HWSetFieldLabel = Utility.ConvertNull(reader["HWSetFieldLabel"], string.Empty);
            }
            if (availableColumns.Contains("DoorNumberFieldLabel"))
            {
                projVersion.DoorNumberFieldLabel = Utility.ConvertNull(reader["DoorNumberFieldLabel"], string.Empty);
            }
            if (availableColumns.Contains("SupplyDateConfirmed"))
            {
                projVersion.SupplyDateConfirmed = Utility.ConvertNull(reader["SupplyDateConfirmed"], false);
            }
            // Synced has three outcomes. If a Synced column is present, it supplies the value,
            // with false as the fallback. If there is no such column, isServer true marks the row
            // synced, and isServer false leaves Synced false. For example, the same row without
            // the column gives false here when isServer is omitted, while the first overload would
            // give true.
            if (availableColumns.Contains("Synced"))
            {
                projVersion.Synced = Utility.ConvertNull(reader["Synced"], false);
            }
            else
            {
                if (isServer == true)
                    projVersion.Synced = true;
            }
            return projVersion;
        }

        /// <summary>
        /// Returns one pipe-separated line holding identity and status fields only, such as
        /// "ProjectID: 5|VersionID: 2|Name: A|GUID: |Current: True|Deleted: False|IssuedToSite:
        /// False". Booleans print as True or False, and a null name or GUID prints as nothing.
        /// </summary>
        public override string ToString()
        {
            return string.Format("ProjectID: {0}|VersionID: {1}|Name: {2}|GUID: {3}|Current: {4}|Deleted: {5}|IssuedToSite: {6}",
                ProjectID,
                VersionID,
                VersionName,
                VersionGUID,
                IsCurrent,
                IsDeleted,
                IssuedToSite);
        }
        #endregion
    }
}
