/*
 * Holds one project record as an XML-serializable object and builds it from database results
 * through three Extract overloads. One reads an IDataReader and either probes each column itself
 * or takes a dictionary of column names; one reads an IDataReader with a set of column names; one
 * reads a DataRow with the same kind of set. Each overload starts from a default Project and fills
 * only the properties whose source columns are reported present, passing each value through
 * Utility.ConvertNull with a per-field default. Nested creator, status, region, owner and
 * consultant objects are rebuilt from groups of related columns, and ToString gives a one-line
 * summary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    /// <summary>
    /// A project record that serves both as the XML-serialized form and as the target of the
    /// Extract readers. Scalar properties carry XmlAttribute and so serialize as attributes of the
    /// project element, while Created, ProjectRegion, CurrentOwner, ProjectStatus and Consultant
    /// are child elements and ProjectNotes is written as a wrapped array.
    /// </summary>
    [Serializable]
    public class Project : IProject, IBaseProject
    {
        /// <summary>
        /// Gives Created, ProjectStatus, ProjectRegion and ProjectNotes non-null starting values,
        /// so Extract can call ProjectStatus.IsEmpty and ToString can read ProjectStatus.StatusName
        /// without a null check. CurrentOwner and Consultant start null and stay null unless their
        /// columns are read.
        /// </summary>
        public Project()
        {
            this.Created = new ChangeTracking();
            // Every Extract path reads this object through IsEmpty before any status column is
            // applied, so it must not be null when extraction begins.
            this.ProjectStatus = new ProjectStatus();
            // Kept as the project's region whenever no RegionID column is read; Extract replaces
            // it only when that column is present.
            this.ProjectRegion = new Region();
            // None of the Extract overloads add to or replace this list, so a freshly extracted
            // project always carries an empty note list.
            this.ProjectNotes = new List<ISpecNote>();
        }

        /// <summary>
        /// A long, read with a default of 0L, unlike the int identifiers around it.
        /// </summary>
        [XmlAttribute]
        public long ProjectID { get; set; }

        [XmlAttribute]
        public int GroupID { get; set; }

        [XmlAttribute]
        public int ProjectTypeID { get; set; }

        [XmlAttribute]
        public string GroupName { get; set; }

        [XmlAttribute]
        public int ISpecLanguageID { get; set; }

        /// <summary>
        /// Held as a string rather than a Guid; Extract reads it as text and uses an empty string
        /// when the column is null.
        /// </summary>
        [XmlAttribute]
        public string ProjectGUID { get; set; }

        [XmlAttribute]
        public string ProjectName { get; set; }

        [XmlAttribute]
        public string ProjectIdentity { get; set; }

        /// <summary>
        /// Replaced as a whole by Extract only when a CreatedBy column is present; otherwise the
        /// empty ChangeTracking from the constructor remains.
        /// </summary>
        [XmlElement]
        public ChangeTracking Created { get; set; }

        [XmlAttribute]
        public bool ProjectLocked { get; set; }

        [XmlAttribute]
        public bool HideFromCreator { get; set; }

        [XmlAttribute]
        public int UsageCount { get; set; }

        [XmlAttribute]
        public bool IsFavourite { get; set; }

        /// <summary>
        /// Left at default(DateTime), equal to DateTime.MinValue, when neither LastUsed nor the
        /// CreateDate fallback supplies a value.
        /// </summary>
        [XmlAttribute]
        public DateTime LastUsed { get; set; }

        [XmlElement]
        public Region ProjectRegion { get; set; }

        /// <summary>
        /// A single text field filled from the ProjectNote column, separate from the ProjectNotes
        /// list below.
        /// </summary>
        [XmlAttribute]
        public string ProjectNote { get; set; }

        [XmlAttribute]
        public bool IsDeleted { get; set; }

        [XmlArray]
        public List<ISpecNote> ProjectNotes { get; set; }

        [XmlElement]
        public ISpecUser CurrentOwner { get; set; }

        [XmlElement]
        public ProjectStatus ProjectStatus { get; set; }

        /// <summary>
        /// Extract reads this with a default of true when the column value is null, but leaves it
        /// false when the column is absent, unless the caller passes isServer to a HashSet
        /// overload.
        /// </summary>
        [XmlAttribute]
        public bool Synced { get; set; }

        /// <summary>
        /// Filled from a column named ShowVisualizerType, not ShowVisualizer.
        /// </summary>
        [XmlAttribute]
        public bool ShowVisualizer { get; set; }

        [XmlAttribute]
        public bool ShowDoorHanding { get; set; }

        [XmlAttribute]
        public bool AvailableOffline { get; set; }

        /// <summary>
        /// Text, read alongside the numeric VersionID; the two are filled from separate columns and
        /// nothing here keeps them in step.
        /// </summary>
        [XmlAttribute]
        public string CurrentVersion { get; set; }

        [XmlAttribute]
        public long VersionID { get; set; }

        [XmlAttribute]
        public DateTime SupplyDate { get; set; }

        [XmlElement]
        public ISpecUser Consultant { get; set; }

        [XmlAttribute]
        public string ContactInfo { get; set; }

        [XmlAttribute]
        public string Vertical { get; set; }

        /// <summary>
        /// The only numeric field whose null default in Extract is 1 rather than 0.
        /// </summary>
        [XmlAttribute]
        public int ProductType { get; set; }
        
        [XmlAttribute]
        public string SystemNo { get; set; }

        /// <summary>
        /// Defaults to false both when the column is absent and when its value is null.
        /// </summary>
        [XmlAttribute]
        public bool Archived { get; set; }


        /// <summary>
        /// Extracts a Project object from the IDataReader.
        /// </summary>
        public static Project Extract(IDataReader reader, Dictionary<string, bool> availableColumns = null)
        {
            // When availableColumns is null, each column is probed on the reader with
            // Utility.HasColumn and the method returns at the end of that block. Otherwise
            // presence is taken from the dictionary's keys alone; its bool values are never read.
            Project proj = new Project();

            // Probing path: each field is read only after HasColumn confirms it, so a narrow
            // result set leaves the remaining properties at their constructor or type defaults.
            if (availableColumns == null)
            {
                if (Utility.HasColumn(reader, "ProjectID"))
                    proj.ProjectID = Utility.ConvertNull(reader["ProjectID"], 0L);

                if (Utility.HasColumn(reader, "ProjectIdentity"))
                    proj.ProjectIdentity = Utility.ConvertNull(reader["ProjectIdentity"], "");

                if (Utility.HasColumn(reader, "GroupID"))
                    proj.GroupID = Utility.ConvertNull(reader["GroupID"], 0);

                if (Utility.HasColumn(reader, "ProjectTypeID"))
                    proj.ProjectTypeID = Utility.ConvertNull(reader["ProjectTypeID"], 0);

                if (Utility.HasColumn(reader, "GroupName"))
                    proj.GroupName = Utility.ConvertNull(reader["GroupName"], "");

                if (Utility.HasColumn(reader, "ISpecLanguageID"))
                    proj.ISpecLanguageID = Utility.ConvertNull(reader["ISpecLanguageID"], 0);

                if (Utility.HasColumn(reader, "ProjectGUID"))
                    proj.ProjectGUID = Utility.ConvertNull(reader["ProjectGUID"], "");

                if (Utility.HasColumn(reader, "ProjectName"))
                    proj.ProjectName = Utility.ConvertNull(reader["ProjectName"], "");

                if (Utility.HasColumn(reader, "ProjectNote"))
                    proj.ProjectNote = Utility.ConvertNull(reader["ProjectNote"], "");

                // Decoding runs on ConvertNull's result, so a stored value such as "A &amp; B"
                // comes back as "A & B". The same decode step appears in every overload.
                if (Utility.HasColumn(reader, "ContactInfo"))
                {
                    proj.ContactInfo = Utility.ConvertNull(reader["ContactInfo"], "");
                    proj.ContactInfo = WebUtility.HtmlDecode(proj.ContactInfo);
                }

                if (Utility.HasColumn(reader, "Vertical"))
                    proj.Vertical = Utility.ConvertNull(reader["Vertical"], "");

                // Sets the owner from its ID only; the CurrentOwner block further down builds it
                // again with the owner's name.
                if (Utility.HasColumn(reader, "CurrentOwner"))
                    proj.CurrentOwner = new ISpecUser(Utility.ConvertNull(reader["CurrentOwner"], 0L));

                // Created is rebuilt only when CreatedBy is present, and ChangeDate is filled only
                // if CreateDate also exists; with CreatedBy but no CreateDate, ChangeDate keeps
                // whatever the new ChangeTracking starts with.
                if (Utility.HasColumn(reader, "CreatedBy"))
                {
                    proj.Created = new ChangeTracking();
                    if (Utility.HasColumn(reader, "CreateDate"))
                        proj.Created.ChangeDate = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);
                    // On this path the creator's ID prefers a UserID column over CreatedBy: a row
                    // with UserID 7 and CreatedBy 9 yields 7. The dictionary and HashSet paths
                    // read CreatedBy only. Name, email and telephone each become the empty string
                    // when their column is absent.
                    proj.Created.ResponsibleUser = new ISpecUser
                    {
                        UserID = Utility.HasColumn(reader, "UserID") ? Utility.ConvertNull(reader["UserID"], 0L) : Utility.HasColumn(reader, "CreatedBy") ? Utility.ConvertNull(reader["CreatedBy"], 0L) : 0,
                        FirstNames = Utility.HasColumn(reader, "FirstNames") ? Utility.ConvertNull(reader["FirstNames"], "") : "",
                        Email = Utility.HasColumn(reader, "Email") ? Utility.ConvertNull(reader["Email"], "") : "",
                        Tel = Utility.HasColumn(reader, "Telephone") ? Utility.ConvertNull(reader["Telephone"], "") : ""
                    };
                }

                // Status columns are applied one at a time in the order ID, name, description,
                // sort order. Each block swaps in a fresh ProjectStatus if IsEmpty reports true,
                // then passes the current status to the ProjectStatus constructor and sets only
                // its own field on the result.
                if (Utility.HasColumn(reader, "ProjectStatusID"))
                {
                    if (proj.ProjectStatus.IsEmpty())
                        proj.ProjectStatus = new ProjectStatus();
                    proj.ProjectStatus = new ProjectStatus(proj.ProjectStatus) { ProjectStatusID = Utility.ConvertNull(reader["ProjectStatusID"], 0) };
                }

                if (Utility.HasColumn(reader, "StatusName"))
                {
                    if (proj.ProjectStatus.IsEmpty())
                        proj.ProjectStatus = new ProjectStatus();
                    proj.ProjectStatus = new ProjectStatus(proj.ProjectStatus) { StatusName = Utility.ConvertNull(reader["StatusName"], "") };
                }

                if (Utility.HasColumn(reader, "StatusDescription"))
                {
                    if (proj.ProjectStatus.IsEmpty())
                        proj.ProjectStatus = new ProjectStatus();
                    proj.ProjectStatus = new ProjectStatus(proj.ProjectStatus) { StatusDescription = Utility.ConvertNull(reader["StatusDescription"], "") };
                }
                
                if (Utility.HasColumn(reader, "SortOrder"))
                {
                    if (proj.ProjectStatus.IsEmpty())
                        proj.ProjectStatus = new ProjectStatus();
                    // The default is given as a byte to match SortOrder; a null column yields 0.
                    proj.ProjectStatus = new ProjectStatus(proj.ProjectStatus) { SortOrder = Utility.ConvertNull(reader["SortOrder"], (byte)0) };
                }

                // Region is replaced only when RegionID is present. RegionName, CountryID and
                // CountryName fall back to the empty string or 0 when their columns are missing,
                // and a new Country is always created with the region.
                if (Utility.HasColumn(reader, "RegionID"))
                    proj.ProjectRegion = new Region
                    {
                        RegionID = Utility.ConvertNull(reader["RegionID"], 0),
                        RegionName = Utility.HasColumn(reader, "RegionName") ? Utility.ConvertNull(reader["RegionName"], "") : "",
                        Country = new Country
                        {
                            CountryID = Utility.HasColumn(reader, "CountryID") ? Utility.ConvertNull(reader["CountryID"], 0) : 0,
                            CountryName = Utility.HasColumn(reader, "CountryName") ? Utility.ConvertNull(reader["CountryName"], "") : ""
                        }
                    };

                if (Utility.HasColumn(reader, "ProjectLocked"))
                    proj.ProjectLocked = Utility.ConvertNull(reader["ProjectLocked"], false);

                // The source column is ShowVisualizerType; a null value gives false.
                if (Utility.HasColumn(reader, "ShowVisualizerType"))
                    proj.ShowVisualizer = Utility.ConvertNull(reader["ShowVisualizerType"], false);

                if (Utility.HasColumn(reader, "ShowDoorHanding"))
                    proj.ShowDoorHanding = Utility.ConvertNull(reader["ShowDoorHanding"], false);

                if (Utility.HasColumn(reader, "HideFromCreator"))
                    proj.HideFromCreator = Utility.ConvertNull(reader["HideFromCreator"], false);

                if (Utility.HasColumn(reader, "IsDeleted"))
                    proj.IsDeleted = Utility.ConvertNull(reader["IsDeleted"], false);

                if (Utility.HasColumn(reader, "IsFavourite"))
                    proj.IsFavourite = Utility.ConvertNull(reader["IsFavourite"], false);

                if (Utility.HasColumn(reader, "UsageCount"))
                    proj.UsageCount = Utility.ConvertNull(reader["UsageCount"], 0);

                // A LastUsed value that is null, and so converts to DateTime.MinValue, or that is
                // stored as MinValue, falls back to CreateDate when that column exists. If
                // CreateDate is absent, LastUsed is left at its default, which is also MinValue.
                if (Utility.HasColumn(reader, "LastUsed"))
                {
                    if (Utility.ConvertNull(reader["LastUsed"], DateTime.MinValue) == DateTime.MinValue)
                    {
                        if (Utility.HasColumn(reader, "CreateDate"))
                            proj.LastUsed = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);
                    }
                    else
                        proj.LastUsed = Utility.ConvertNull(reader["LastUsed"], DateTime.MinValue);
                }

                // Builds the owner with its ID plus the CurrentOwnerName column, or the empty
                // string when that column is missing. This assignment runs after the one above, so
                // the final CurrentOwner is this object.
                if (Utility.HasColumn(reader, "CurrentOwner"))
                    proj.CurrentOwner = new ISpecUser
                    {
                        UserID = Utility.ConvertNull(reader["CurrentOwner"], 0L),
                        FirstNames = Utility.HasColumn(reader, "CurrentOwnerName") ? Utility.ConvertNull(reader["CurrentOwnerName"], "") : ""
                    };

                // Consultant is created only when its ID column exists; the display name comes
                // from ConsultantNames, not ConsultantName.
                if (Utility.HasColumn(reader, "Consultant"))
                    proj.Consultant = new ISpecUser
                    {
                        UserID = Utility.ConvertNull(reader["Consultant"], 0L),
                        FirstNames = Utility.HasColumn(reader, "ConsultantNames") ? Utility.ConvertNull(reader["ConsultantNames"], "") : ""
                    };

                if (Utility.HasColumn(reader, "SupplyDate"))
                    proj.SupplyDate = Utility.ConvertNull(reader["SupplyDate"], DateTime.MinValue);

                // A null Synced value counts as true, while a missing column leaves the property
                // false.
                if (Utility.HasColumn(reader, "Synced"))
                    proj.Synced = Utility.ConvertNull(reader["Synced"], true);

                if (Utility.HasColumn(reader, "AvailableOffline"))
                    proj.AvailableOffline = Utility.ConvertNull(reader["AvailableOffline"], false);

                if (Utility.HasColumn(reader, "CurrentVersion"))
                    proj.CurrentVersion = Utility.ConvertNull(reader["CurrentVersion"], "");

                // A null ProductType becomes 1, unlike the other numeric fields, which fall back
                // to 0.
                if (Utility.HasColumn(reader, "ProductType"))
                    proj.ProductType = Utility.ConvertNull(reader["ProductType"], 1);

                if (Utility.HasColumn(reader, "VersionID"))
                    proj.VersionID = Utility.ConvertNull(reader["VersionID"], 0L);

                if (Utility.HasColumn(reader, "SystemNo"))
                    proj.SystemNo = Utility.ConvertNull(reader["SystemNo"], "");

                if (Utility.HasColumn(reader, "Archived"))
                    proj.Archived = Utility.ConvertNull(reader["Archived"], false);

                // Ends the probing path; the code below runs only when a dictionary of column
                // names was supplied.
                return proj;
            }
            // Any exception thrown while reading or converting a column is caught below, logged,
            // and the partly filled project is returned. Fields set before the failure keep their
            // values and later fields keep their defaults.
            try
            {
                if (availableColumns.ContainsKey("ProjectID"))
                    proj.ProjectID = Utility.ConvertNull(reader["ProjectID"], 0L);

                if (availableColumns.ContainsKey("ProjectIdentity"))
                    proj.ProjectIdentity = Utility.ConvertNull(reader["ProjectIdentity"], "");

                if (availableColumns.ContainsKey("GroupID"))
                    proj.GroupID = Utility.ConvertNull(reader["GroupID"], 0);

                if (availableColumns.ContainsKey("ProjectTypeID"))
                    proj.ProjectTypeID = Utility.ConvertNull(reader["ProjectTypeID"], 0);

                // ProductType is read early on this path; its place in the sequence has no effect
                // on the result, since no other field depends on it.
                if (availableColumns.ContainsKey("ProductType"))
                    proj.ProductType = Utility.ConvertNull(reader["ProductType"], 1);

                if (availableColumns.ContainsKey("GroupName"))
                    proj.GroupName = Utility.ConvertNull(reader["GroupName"], "");

                if (availableColumns.ContainsKey("ISpecLanguageID"))
                    proj.ISpecLanguageID = Utility.ConvertNull(reader["ISpecLanguageID"], 0);

                if (availableColumns.ContainsKey("ProjectGUID"))
                    proj.ProjectGUID = Utility.ConvertNull(reader["ProjectGUID"], "");

                if (availableColumns.ContainsKey("ProjectName"))
                    proj.ProjectName = Utility.ConvertNull(reader["ProjectName"], "");

                if (availableColumns.ContainsKey("ProjectNote"))
                    proj.ProjectNote = Utility.ConvertNull(reader["ProjectNote"], "");

                if (availableColumns.ContainsKey("ContactInfo"))
                {
                    proj.ContactInfo = Utility.ConvertNull(reader["ContactInfo"], "");
                    proj.ContactInfo = WebUtility.HtmlDecode(proj.ContactInfo);
                }

                if (availableColumns.ContainsKey("Vertical"))
                    proj.Vertical = Utility.ConvertNull(reader["Vertical"], "");

                // Sets the owner ID through an object initializer rather than the ISpecUser(long)
                // constructor. The later CurrentOwner block replaces it with one that also carries
                // the name.
                if (availableColumns.ContainsKey("CurrentOwner"))
                    proj.CurrentOwner = new ISpecUser { UserID = Utility.ConvertNull(reader["CurrentOwner"], 0L) };

                // Matches the probing path except that the creator's ID always comes from
                // CreatedBy; a UserID column is not consulted here.
                if (availableColumns.ContainsKey("CreatedBy"))
                {
                    proj.Created = new ChangeTracking();
                    if (availableColumns.ContainsKey("CreateDate"))
                        proj.Created.ChangeDate = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);
                    proj.Created.ResponsibleUser = new ISpecUser
                    {
                        FirstNames = availableColumns.ContainsKey("FirstNames") ? Utility.ConvertNull(reader["FirstNames"], "") : "",
                        Email = availableColumns.ContainsKey("Email") ? Utility.ConvertNull(reader["Email"], "") : "",
                        Tel = availableColumns.ContainsKey("Telephone") ? Utility.ConvertNull(reader["Telephone"], "") : "",
                        UserID = Utility.ConvertNull(reader["CreatedBy"], 0L)
                    };
                }

                // Same status build-up as the probing path, with each field added in turn to the
                // status object carried forward.
                if (availableColumns.ContainsKey("ProjectStatusID"))
                {
                    if (proj.ProjectStatus.IsEmpty())
                        proj.ProjectStatus = new ProjectStatus();
                    proj.ProjectStatus = new ProjectStatus(proj.ProjectStatus) { ProjectStatusID = Utility.ConvertNull(reader["ProjectStatusID"], 0) };
                }

                if (availableColumns.ContainsKey("StatusName"))
                {
                    if (proj.ProjectStatus.IsEmpty())
                        proj.ProjectStatus = new ProjectStatus();
                    proj.ProjectStatus = new ProjectStatus(proj.ProjectStatus) { StatusName = Utility.ConvertNull(reader["StatusName"], "") };
                }

                if (availableColumns.ContainsKey("StatusDescription"))
                {
                    if (proj.ProjectStatus.IsEmpty())
                        proj.ProjectStatus = new ProjectStatus();
                    proj.ProjectStatus = new ProjectStatus(proj.ProjectStatus) { StatusDescription = Utility.ConvertNull(reader["StatusDescription"], "") };
                }

                if (availableColumns.ContainsKey("SortOrder"))
                {
                    if (proj.ProjectStatus.IsEmpty())
                        proj.ProjectStatus = new ProjectStatus();
                    proj.ProjectStatus = new ProjectStatus(proj.ProjectStatus) { SortOrder = Utility.ConvertNull(reader["SortOrder"], (byte)0) };
                }

                // Region handling is the same as the probing path, with presence checked through
                // the dictionary keys.
                if (availableColumns.ContainsKey("RegionID"))
                    proj.ProjectRegion = new Region
                    {
                        RegionID = Utility.ConvertNull(reader["RegionID"], 0),
                        RegionName = availableColumns.ContainsKey("RegionName") ? Utility.ConvertNull(reader["RegionName"], "") : "",
                        Country = new Country
                        {
                            CountryID = availableColumns.ContainsKey("CountryID") ? Utility.ConvertNull(reader["CountryID"], 0) : 0,
                            CountryName = availableColumns.ContainsKey("CountryName") ? Utility.ConvertNull(reader["CountryName"], "") : ""
                        }
                    };

                if (availableColumns.ContainsKey("ProjectLocked"))
                    proj.ProjectLocked = Utility.ConvertNull(reader["ProjectLocked"], false);

                if (availableColumns.ContainsKey("ShowVisualizerType"))
                    proj.ShowVisualizer = Utility.ConvertNull(reader["ShowVisualizerType"], false);

                if (availableColumns.ContainsKey("ShowDoorHanding"))
                    proj.ShowDoorHanding = Utility.ConvertNull(reader["ShowDoorHanding"], false);

                if (availableColumns.ContainsKey("HideFromCreator"))
                    proj.HideFromCreator = Utility.ConvertNull(reader["HideFromCreator"], false);

                if (availableColumns.ContainsKey("IsDeleted"))
                    proj.IsDeleted = Utility.ConvertNull(reader["IsDeleted"], false);

                if (availableColumns.ContainsKey("IsFavourite"))
                    proj.IsFavourite = Utility.ConvertNull(reader["IsFavourite"], false);

                if (availableColumns.ContainsKey("UsageCount"))
                    proj.UsageCount = Utility.ConvertNull(reader["UsageCount"], 0);

                // Same LastUsed fallback to CreateDate as the probing path, applied when LastUsed
                // is null or stored as MinValue.
                if (availableColumns.ContainsKey("LastUsed"))
                {
                    if (Utility.ConvertNull(reader["LastUsed"], DateTime.MinValue) == DateTime.MinValue)
                    {
                        if (availableColumns.ContainsKey("CreateDate"))
                            proj.LastUsed = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);
                    }
                    else
                        proj.LastUsed = Utility.ConvertNull(reader["LastUsed"], DateTime.MinValue);
                }

                // Replaces the ID-only owner set above with one carrying CurrentOwnerName, or the
                // empty string when that column is missing.
                if (availableColumns.ContainsKey("CurrentOwner"))
                    proj.CurrentOwner = new ISpecUser
                    {
                        UserID = Utility.ConvertNull(reader["CurrentOwner"], 0L),
                        FirstNames = availableColumns.ContainsKey("CurrentOwnerName") ? Utility.ConvertNull(reader["CurrentOwnerName"], "") : ""
                    };

                if (availableColumns.ContainsKey("Consultant"))
                    proj.Consultant = new ISpecUser
                    {
                        UserID = Utility.ConvertNull(reader["Consultant"], 0L),
                        FirstNames = availableColumns.ContainsKey("ConsultantNames") ? Utility.ConvertNull(reader["ConsultantNames"], "") : ""
                    };

                if (availableColumns.ContainsKey("SupplyDate"))
                    proj.SupplyDate = Utility.ConvertNull(reader["SupplyDate"], DateTime.MinValue);

                // As on the probing path, a missing Synced column leaves the property false and a
                // null value gives true.
                if (availableColumns.ContainsKey("Synced"))
                    proj.Synced = Utility.ConvertNull(reader["Synced"], true);

                if (availableColumns.ContainsKey("AvailableOffline"))
                    proj.AvailableOffline = Utility.ConvertNull(reader["AvailableOffline"], false);

                if (availableColumns.ContainsKey("CurrentVersion"))
                    proj.CurrentVersion = Utility.ConvertNull(reader["CurrentVersion"], "");

                if (availableColumns.ContainsKey("VersionID"))
                    proj.VersionID = Utility.ConvertNull(reader["VersionID"], 0L);

                if (availableColumns.ContainsKey("SystemNo"))
                    proj.SystemNo = Utility.ConvertNull(reader["SystemNo"], "");

                if (availableColumns.ContainsKey("Archived"))
                    proj.Archived = Utility.ConvertNull(reader["Archived"], false);
            }
            catch (Exception ex)
            {
                // Logging is the only reaction to a failure; the method then falls through and
                // returns the partial project, so callers cannot tell a failed read from a
                // complete one.
                ISpecLogger.Log($"Error extracting project using new method", ex);
            }

            return proj;
        }

        /// <summary>
        /// Extracts a Project object from the IDataReader.
        /// </summary>
        public static Project Extract(IDataReader reader, HashSet<string> availableColumns, bool isServer = false)
        {
            // Same mapping as the dictionary path, but presence is checked with HashSet.Contains
            // and there is no try/catch, so any reader or conversion failure reaches the caller.
            // With a default HashSet<string>, names must match case exactly: "projectid" would not
            // match ProjectID.
            Project proj = new Project();

            if (availableColumns.Contains("ProjectID"))
                proj.ProjectID = Utility.ConvertNull(reader["ProjectID"], 0L);

            if (availableColumns.Contains("ProjectIdentity"))
                proj.ProjectIdentity = Utility.ConvertNull(reader["ProjectIdentity"], "");

            if (availableColumns.Contains("GroupID"))
                proj.GroupID = Utility.ConvertNull(reader["GroupID"], 0);

            if (availableColumns.Contains("ProjectTypeID"))
                proj.ProjectTypeID = Utility.ConvertNull(reader["ProjectTypeID"], 0);

            // A null ProductType becomes 1 here as on the other paths.
            if (availableColumns.Contains("ProductType"))
                proj.ProductType = Utility.ConvertNull(reader["ProductType"], 1);

            if (availableColumns.Contains("GroupName"))
                proj.GroupName = Utility.ConvertNull(reader["GroupName"], "");

            if (availableColumns.Contains("ISpecLanguageID"))
                proj.ISpecLanguageID = Utility.ConvertNull(reader["ISpecLanguageID"], 0);

            if (availableColumns.Contains("ProjectGUID"))
                proj.ProjectGUID = Utility.ConvertNull(reader["ProjectGUID"], "");

            if (availableColumns.Contains("ProjectName"))
                proj.ProjectName = Utility.ConvertNull(reader["ProjectName"], "");

            if (availableColumns.Contains("ProjectNote"))
                proj.ProjectNote = Utility.ConvertNull(reader["ProjectNote"], "");

            // Stored HTML entities are decoded after the null default is applied.
            if (availableColumns.Contains("ContactInfo"))
            {
                proj.ContactInfo = Utility.ConvertNull(reader["ContactInfo"], "");
                proj.ContactInfo = WebUtility.HtmlDecode(proj.ContactInfo);
            }

            if (availableColumns.Contains("Vertical"))
                proj.Vertical = Utility.ConvertNull(reader["Vertical"], "");

            // ID-only owner; the CurrentOwner block further down builds it again with the name
            // column.
            if (availableColumns.Contains("CurrentOwner"))
                proj.CurrentOwner = new ISpecUser(Utility.ConvertNull(reader["CurrentOwner"], 0L));

            // Created is replaced only when CreatedBy is listed; its ChangeDate is set only when
            // CreateDate is listed as well.
            if (availableColumns.Contains("CreatedBy"))
            {
                proj.Created = new ChangeTracking();
                if (availableColumns.Contains("CreateDate"))
                    proj.Created.ChangeDate = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);
                // Builds the creator through the four-argument ISpecUser constructor. It passes
                // the CreatedBy ID, then FirstNames, Email and Telephone, each absent column
                // giving the empty string.
                proj.Created.ResponsibleUser = new ISpecUser(
                    Utility.ConvertNull(reader["CreatedBy"], 0L),
                    availableColumns.Contains("FirstNames") ? Utility.ConvertNull(reader["FirstNames"], "") : "",
                    availableColumns.Contains("Email") ? Utility.ConvertNull(reader["Email"], "") : "",
                    availableColumns.Contains("Telephone") ? Utility.ConvertNull(reader["Telephone"], "") : ""
                );
            }

            // Status fields are layered in the order ID, name, description, sort order, each
            // passing the previous status object to the ProjectStatus constructor.
            if (availableColumns.Contains("ProjectStatusID"))
            {
                if (proj.ProjectStatus.IsEmpty())
                    proj.ProjectStatus = new ProjectStatus();
                proj.ProjectStatus = new ProjectStatus(proj.ProjectStatus) { ProjectStatusID = Utility.ConvertNull(reader["ProjectStatusID"], 0) };
            }

            if (availableColumns.Contains("StatusName"))
            {
                if (proj.ProjectStatus.IsEmpty())
                    proj.ProjectStatus = new ProjectStatus();
                proj.ProjectStatus = new ProjectStatus(proj.ProjectStatus) { StatusName = Utility.ConvertNull(reader["StatusName"], "") };
            }

            if (availableColumns.Contains("StatusDescription"))
            {
                if (proj.ProjectStatus.IsEmpty())
                    proj.ProjectStatus = new ProjectStatus();
                proj.ProjectStatus = new ProjectStatus(proj.ProjectStatus) { StatusDescription = Utility.ConvertNull(reader["StatusDescription"], "") };
            }

            if (availableColumns.Contains("SortOrder"))
            {
                if (proj.ProjectStatus.IsEmpty())
                    proj.ProjectStatus = new ProjectStatus();
                proj.ProjectStatus = new ProjectStatus(proj.ProjectStatus) { SortOrder = Utility.ConvertNull(reader["SortOrder"], (byte)0) };
            }

            // Region is replaced only when RegionID is listed. Its name and country parts fall
            // back to the empty string or 0 when their columns are not in the set.
            if (availableColumns.Contains("RegionID"))
                proj.ProjectRegion = new Region
                {
                    RegionID = Utility.ConvertNull(reader["RegionID"], 0),
                    RegionName = availableColumns.Contains("RegionName") ? Utility.ConvertNull(reader["RegionName"], "") : "",
                    Country = new Country
                    {
                        CountryID = availableColumns.Contains("CountryID") ? Utility.ConvertNull(reader["CountryID"], 0) : 0,
                        CountryName = availableColumns.Contains("CountryName") ? Utility.ConvertNull(reader["CountryName"], "") : ""
                    }
                };

            if (availableColumns.Contains("ProjectLocked"))
                proj.ProjectLocked = Utility.ConvertNull(reader["ProjectLocked"], false);

            // Reads the ShowVisualizerType column into ShowVisualizer.
            if (availableColumns.Contains("ShowVisualizerType"))
                proj.ShowVisualizer = Utility.ConvertNull(reader["ShowVisualizerType"], false);

            if (availableColumns.Contains("ShowDoorHanding"))
                proj.ShowDoorHanding = Utility.ConvertNull(reader["ShowDoorHanding"], false);

            if (availableColumns.Contains("HideFromCreator"))
                proj.HideFromCreator = Utility.ConvertNull(reader["HideFromCreator"], false);

            if (availableColumns.Contains("IsDeleted"))
                proj.IsDeleted = Utility.ConvertNull(reader["IsDeleted"], false);

            if (availableColumns.Contains("IsFavourite"))
                proj.IsFavourite = Utility.ConvertNull(reader["IsFavourite"], false);

            if (availableColumns.Contains("UsageCount"))
                proj.UsageCount = Utility.ConvertNull(reader["UsageCount"], 0);

            // LastUsed falls back to CreateDate when LastUsed converts to DateTime.MinValue. With
            // neither value available it stays at MinValue.
            if (availableColumns.Contains("LastUsed"))
            {
                if (Utility.ConvertNull(reader["LastUsed"], DateTime.MinValue) == DateTime.MinValue)
                {
                    if (availableColumns.Contains("CreateDate"))
                        proj.LastUsed = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);
                }
                else
                    proj.LastUsed = Utility.ConvertNull(reader["LastUsed"], DateTime.MinValue);
            }

            // Replaces the ID-only owner with the two-argument constructor, passing the
            // CurrentOwnerName value or the empty string.
            if (availableColumns.Contains("CurrentOwner"))
                proj.CurrentOwner = new ISpecUser(
                    Utility.ConvertNull(reader["CurrentOwner"], 0L),
                    availableColumns.Contains("CurrentOwnerName") ? Utility.ConvertNull(reader["CurrentOwnerName"], "") : ""
                );

            // The consultant's name comes from the ConsultantNames column when listed.
            if (availableColumns.Contains("Consultant"))
                proj.Consultant = new ISpecUser(
                    Utility.ConvertNull(reader["Consultant"], 0L),
                    availableColumns.Contains("ConsultantNames") ? Utility.ConvertNull(reader["ConsultantNames"], "") : ""
                );

            if (availableColumns.Contains("SupplyDate"))
                proj.SupplyDate = Utility.ConvertNull(reader["SupplyDate"], DateTime.MinValue);

            // Synced outcomes: column listed and null gives true; column listed with a value uses
            // that value; column not listed gives true only when isServer is set, and otherwise
            // leaves the default false.
            if (availableColumns.Contains("Synced"))
                proj.Synced = Utility.ConvertNull(reader["Synced"], true);
            else if (isServer)
                proj.Synced = true;

            if (availableColumns.Contains("AvailableOffline"))
                proj.AvailableOffline = Utility.ConvertNull(reader["AvailableOffline"], false);

            if (availableColumns.Contains("CurrentVersion"))
                proj.CurrentVersion = Utility.ConvertNull(reader["CurrentVersion"], "");

            if (availableColumns.Contains("VersionID"))
                proj.VersionID = Utility.ConvertNull(reader["VersionID"], 0L);

            if (availableColumns.Contains("SystemNo"))
                proj.SystemNo = Utility.ConvertNull(reader["SystemNo"], "");

            if (availableColumns.Contains("Archived"))
                proj.Archived = Utility.ConvertNull(reader["Archived"], false);

            // Unlike the dictionary path, reaching this line means every listed column was read
            // and converted without an exception.
            return proj;
        }

        /// <summary>
        /// Extracts a Project object from the DataRow.
        /// </summary>
        public static Project Extract(DataRow reader, HashSet<string> availableColumns, bool isServer = false)
        {
            // Mirrors the IDataReader HashSet overload field for field, but reads from a DataRow;
            // the parameter keeps the name reader. Presence comes only from availableColumns, so a
            // name in the set that the row's table lacks makes the DataRow indexer throw, and the
            // exception propagates.
            Project proj = new Project();

            if (availableColumns.Contains("ProjectID"))
                proj.ProjectID = Utility.ConvertNull(reader["ProjectID"], 0L);

            if (availableColumns.Contains("ProjectIdentity"))
                proj.ProjectIdentity = Utility.ConvertNull(reader["ProjectIdentity"], "");

            if (availableColumns.Contains("GroupID"))
                proj.GroupID = Utility.ConvertNull(reader["GroupID"], 0);

            if (availableColumns.Contains("ProjectTypeID"))
                proj.ProjectTypeID = Utility.ConvertNull(reader["ProjectTypeID"], 0);

            if (availableColumns.Contains("ProductType"))
                proj.ProductType = Utility.ConvertNull(reader["ProductType"], 1);

            if (availableColumns.Contains("GroupName"))
                proj.GroupName = Utility.ConvertNull(reader["GroupName"], "");

            if (availableColumns.Contains("ISpecLanguageID"))
                proj.ISpecLanguageID = Utility.ConvertNull(reader["ISpecLanguageID"], 0);

            if (availableColumns.Contains("ProjectGUID"))
                proj.ProjectGUID = Utility.ConvertNull(reader["ProjectGUID"], "");

            if (availableColumns.Contains("ProjectName"))
                proj.ProjectName = Utility.ConvertNull(reader["ProjectName"], "");

            if (availableColumns.Contains("ProjectNote"))
                proj.ProjectNote = Utility.ConvertNull(reader["ProjectNote"], "");

            // The null default is applied first, then HTML entities in the stored text are
            // decoded.
            if (availableColumns.Contains("ContactInfo"))
            {
                proj.ContactInfo = Utility.ConvertNull(reader["ContactInfo"], "");
                proj.ContactInfo = WebUtility.HtmlDecode(proj.ContactInfo);
            }

            if (availableColumns.Contains("Vertical"))
                proj.Vertical = Utility.ConvertNull(reader["Vertical"], "");

            // Sets an ID-only owner, which the CurrentOwner block below rebuilds with the name
            // column.
            if (availableColumns.Contains("CurrentOwner"))
                proj.CurrentOwner = new ISpecUser(Utility.ConvertNull(reader["CurrentOwner"], 0L));

            // Same creator handling as the IDataReader HashSet overload: the ID always comes from
            // CreatedBy, and the date is filled only if CreateDate is listed.
            if (availableColumns.Contains("CreatedBy"))
            {
                proj.Created = new ChangeTracking();
                if (availableColumns.Contains("CreateDate"))
                    proj.Created.ChangeDate = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);
                proj.Created.ResponsibleUser = new ISpecUser(
                    Utility.ConvertNull(reader["CreatedBy"], 0L),
                    availableColumns.Contains("FirstNames") ? Utility.ConvertNull(reader["FirstNames"], "") : "",
                    availableColumns.Contains("Email") ? Utility.ConvertNull(reader["Email"], "") : "",
                    availableColumns.Contains("Telephone") ? Utility.ConvertNull(reader["Telephone"], "") : ""
                );
            }

            // Each status column in turn passes the current status to the ProjectStatus
            // constructor and sets one more field.
            if (availableColumns.Contains("ProjectStatusID"))
            {
                if (proj.ProjectStatus.IsEmpty())
                    proj.ProjectStatus = new ProjectStatus();
                proj.ProjectStatus = new ProjectStatus(proj.ProjectStatus) { ProjectStatusID = Utility.ConvertNull(reader["ProjectStatusID"], 0) };
            }

            if (availableColumns.Contains("StatusName"))
            {
                if (proj.ProjectStatus.IsEmpty())
                    proj.ProjectStatus = new ProjectStatus();
                proj.ProjectStatus = new ProjectStatus(proj.ProjectStatus) { StatusName = Utility.ConvertNull(reader["StatusName"], "") };
            }

            if (availableColumns.Contains("StatusDescription"))
            {
                if (proj.ProjectStatus.IsEmpty())
                    proj.ProjectStatus = new ProjectStatus();
                proj.ProjectStatus = new ProjectStatus(proj.ProjectStatus) { StatusDescription = Utility.ConvertNull(reader["StatusDescription"], "") };
            }

            if (availableColumns.Contains("SortOrder"))
            {
                if (proj.ProjectStatus.IsEmpty())
                    proj.ProjectStatus = new ProjectStatus();
                proj.ProjectStatus = new ProjectStatus(proj.ProjectStatus) { SortOrder = Utility.ConvertNull(reader["SortOrder"], (byte)0) };
            }

            // A new Region and Country are built only when RegionID is listed; otherwise the
            // constructor's region stays.
            if (availableColumns.Contains("RegionID"))
                proj.ProjectRegion = new Region
                {
                    RegionID = Utility.ConvertNull(reader["RegionID"], 0),
                    RegionName = availableColumns.Contains("RegionName") ? Utility.ConvertNull(reader["RegionName"], "") : "",
                    Country = new Country
                    {
                        CountryID = availableColumns.Contains("CountryID") ? Utility.ConvertNull(reader["CountryID"], 0) : 0,
                        CountryName = availableColumns.Contains("CountryName") ? Utility.ConvertNull(reader["CountryName"], "") : ""
                    }
                };

            if (availableColumns.Contains("ProjectLocked"))
                proj.ProjectLocked = Utility.ConvertNull(reader["ProjectLocked"], false);

            if (availableColumns.Contains("ShowVisualizerType"))
                proj.ShowVisualizer = Utility.ConvertNull(reader["ShowVisualizerType"], false);

            if (availableColumns.Contains("ShowDoorHanding"))
                proj.ShowDoorHanding = Utility.ConvertNull(reader["ShowDoorHanding"], false);

            if (availableColumns.Contains("HideFromCreator"))
                proj.HideFromCreator = Utility.ConvertNull(reader["HideFromCreator"], false);

            if (availableColumns.Contains("IsDeleted"))
                proj.IsDeleted = Utility.ConvertNull(reader["IsDeleted"], false);

            if (availableColumns.Contains("IsFavourite"))
                proj.IsFavourite = Utility.ConvertNull(reader["IsFavourite"], false);

            if (availableColumns.Contains("UsageCount"))
                proj.UsageCount = Utility.ConvertNull(reader["UsageCount"], 0);

            // The same CreateDate fallback applies when LastUsed is null or stored as
            // DateTime.MinValue.
            if (availableColumns.Contains("LastUsed"))
            {
                if (Utility.ConvertNull(reader["LastUsed"], DateTime.MinValue) == DateTime.MinValue)
                {
                    if (availableColumns.Contains("CreateDate"))
                        proj.LastUsed = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);
                }
                else
                    proj.LastUsed = Utility.ConvertNull(reader["LastUsed"], DateTime.MinValue);
            }

            // Builds the final owner from CurrentOwner and, when listed, CurrentOwnerName.
            if (availableColumns.Contains("CurrentOwner"))
                proj.CurrentOwner = new ISpecUser(
                    Utility.ConvertNull(reader["CurrentOwner"], 0L),
                    availableColumns.Contains("CurrentOwnerName") ? Utility.ConvertNull(reader["CurrentOwnerName"], "") : ""
                );

            if (availableColumns.Contains("Consultant"))
                proj.Consultant = new ISpecUser(
                    Utility.ConvertNull(reader["Consultant"], 0L),
                    availableColumns.Contains("ConsultantNames") ? Utility.ConvertNull(reader["ConsultantNames"], "") : ""
                );

            if (availableColumns.Contains("SupplyDate"))
                proj.SupplyDate = Utility.ConvertNull(reader["SupplyDate"], DateTime.MinValue);

            // Same Synced rules as the IDataReader HashSet overload, including isServer forcing
            // true when the column is not listed.
            if (availableColumns.Contains("Synced"))
                proj.Synced = Utility.ConvertNull(reader["Synced"], true);
            else if (isServer)
                proj.Synced = true;

            if (availableColumns.Contains("AvailableOffline"))
                proj.AvailableOffline = Utility.ConvertNull(reader["AvailableOffline"], false);

            if (availableColumns.Contains("CurrentVersion"))
                proj.CurrentVersion = Utility.ConvertNull(reader["CurrentVersion"], "");

            if (availableColumns.Contains("VersionID"))
                proj.VersionID = Utility.ConvertNull(reader["VersionID"], 0L);

            if (availableColumns.Contains("SystemNo"))
                proj.SystemNo = Utility.ConvertNull(reader["SystemNo"], "");

            if (availableColumns.Contains("Archived"))
                proj.Archived = Utility.ConvertNull(reader["Archived"], false);

            // Fields whose columns were not listed keep the constructor's objects or their type
            // defaults.
            return proj;
        }

        /// <summary>String representation of object.</summary>
        /// <returns>A string representation of the object.</returns>
        public override string ToString()
        {
            // Produces one pipe-separated line. For example, ProjectID 42, ProjectName "North
            // Wing" and IsDeleted false give "ID: 42|Name: North Wing|..." with the other fields
            // in between. A null CurrentOwner leaves that slot empty through the null-conditional
            // access. ProjectStatus is read without a null check, so it must be set, as the
            // constructor and every Extract path leave it.
            return string.Format("ID: {0}|Name: {1}|GUID: {2}|Identity: {3}|Status: {4}|Current Owner: {5}|Deleted: {6}",
                ProjectID, ProjectName, ProjectGUID, ProjectIdentity, ProjectStatus.StatusName, CurrentOwner?.FirstNames, IsDeleted);
        }
    }
}
