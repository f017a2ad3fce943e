/*
 * Stores a project's export and display settings together with its documents, hardware sets,
 * parameter mappings and category choices, shaped for XML serialization by attributes on each
 * property. The constructor gives each list property an empty list and fills default parameter
 * names, a value template and flags. Two Extract overloads copy one data-reader row of scalar
 * settings onto a new Project: one asks the reader about each column, the other checks a
 * caller-supplied column list. Three static hash methods turn identifying fields into a
 * 32-character uppercase hex MD5 string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using renrara.Revit.ObjectLite.Excel;

namespace renrara.Revit.ObjectLite
{
    [Serializable()]
    public class Project : BaseElement
    {
        #region Constructor
        /// <summary>
        /// XmlSerializer and both Extract overloads create a Project through this constructor. The
        /// values set here are therefore what a Project holds for any attribute or column that is
        /// absent. ProjectID, Layout and the GUID-named string properties are left at their type
        /// defaults.
        /// </summary>
        public Project()
        {
            this.Documents = new List<OpeningsDocument>();

            this.ExportedPhases = new List<ExportOption>();

            this.DoorCategories = new List<long>();

            this.WindowCategories = new List<long>();

            this.ViewHighlights = new List<ViewHighlight>();

            this.HardwareSets = new List<Hardware.HardwareDocument>();

            // UserDetails is serialized as a child element. Creating it here means a new Project
            // writes that element even before any user details are filled in.
            this.UserDetails = new Registration();

            // Defaults to 1. When a DisplayOnScreen column is present, Extract instead passes 0 as
            // ConvertNull's second argument, so a missing column and a NULL column are handled
            // differently.
            this.DisplayOnScreen = 1;

            this.ParameterMapping = new List<ParameterMap>();

            this.FavouriteCategories = new List<RevitCategory>();

            this.ExportViewID = new List<long>();
            this.ExportDocuments = new List<string>();

            this.ExportWorksets = new List<long>();

            this.ExportSchedules = new List<long>();

            this.Parameters = new List<ParameterData>();

            this.MultiParameterNames = new List<string>();

            this.AlwaysShowDetailsPane = false;

            // Default parameter names. Extract can replace the ironmongery and hardware-set names
            // from columns of the same name, but it never reads the door-link or handing names.
            this.IronmongeryParameterName = "renrara Ironmongery";
            this.HardwareSetParameterName = "renrara Hardware Set";
            this.DoorLinkParameterName = "renrara Door Link";
            this.HandingParameterName = "Door Handing";
            this.RenraraGroupName = "-5000103";

            // Stored only as text; nothing in this class substitutes the bracketed tokens.
            this.ParameterTemplate = "[Code] ([Description]) x [Quantity] @ [Price] [Unit] = [Total]";

            // Empty by default; both Extract overloads may set it from the ParameterDelimiter
            // column.
            this.ParameterDelimiter = "";

            this.OpeningsHighlighted = false;
            // The only bool property the constructor sets to true.
            this.SendDirectly = true;


            // Set false explicitly, which matches the bool default. Both Extract overloads may
            // replace it from the ExcludeHiddenOpenings column.
            this.ExcludeHiddenOpenings = false;
        }
        #endregion Constructor

        #region Properties

        #region ExcludeHiddenOpenings

        [XmlAttribute()]
        public bool ExcludeHiddenOpenings { get; set; }
        #endregion

        #region ProjectID
        /// <summary>
        /// Gets or sets the ProjectID.
        /// </summary>
        /// <value>The ProjectID.</value>
        [XmlAttribute()]
        public int ProjectID { get; set; }
        #endregion

        #region ParameterTemplate
        /// <summary>
        /// Gets or sets the ParameterTemplate.
        /// </summary>
        /// <value>The ParameterTemplate.</value>
        [XmlAttribute()]
        public string ParameterTemplate { get; set; }
        #endregion

        #region ParameterDelimiter
        /// <summary>
        /// Gets or sets the ParameterDelimiter.
        /// </summary>
        /// <value>The ParameterDelimiter.</value>
        [XmlAttribute()]
        public string ParameterDelimiter { get; set; }
        #endregion

        #region ParameterOption
        /// <summary>
        /// Gets or sets the ParameterOption.
        /// </summary>
        /// <value>The ParameterOption.</value>
        [XmlAttribute()]
        public byte ParameterOption { get; set; }
        #endregion

        #region OpeningsHighlighted
        /// <summary>
        /// Gets or sets the OpeningsHighlighted.
        /// </summary>
        /// <value>The OpeningsHighlighted.</value>
        [XmlAttribute()]
        public bool OpeningsHighlighted { get; set; }
        #endregion

        #region UsageCount
        /// <summary>
        /// Gets or sets the UsageCount.
        /// </summary>
        /// <value>The UsageCount.</value>
        [XmlAttribute()]
        public int UsageCount { get; set; }
        #endregion

        #region AlwaysShowDetailsPane
        /// <summary>
        /// Gets or sets the AlwaysShowDetailsPane.
        /// </summary>
        /// <value>The AlwaysShowDetailsPane.</value>
        [XmlAttribute()]
        public bool AlwaysShowDetailsPane { get; set; }
        #endregion

        #region DisableAutoUpdate
        /// <summary>
        /// Gets or sets whether the add-in's auto-update on Revit shutdown is disabled (kept by the Options form in the registry).
        /// </summary>
        [XmlAttribute()]
        public bool DisableAutoUpdate { get; set; }
        #endregion

        #region ExportExcel
        /// <summary>
        /// Neither the constructor nor either Extract overload assigns this, so it stays false
        /// unless set in code or read from XML.
        /// </summary>
        [XmlAttribute()]
        public bool ExportExcel { get; set; }
        #endregion

        #region DisplayOnScreen
        /// <summary>
        /// Gets or sets the DisplayOnScreen.
        /// </summary>
        /// <value>The DisplayOnScreen.</value>
        [XmlAttribute()]
        public int DisplayOnScreen { get; set; }
        #endregion

        #region SpecifierEmail
        /// <summary>
        /// Gets or sets the SpecifierEmail.
        /// </summary>
        /// <value>The SpecifierEmail.</value>
        [XmlAttribute()]
        public string SpecifierEmail { get; set; }
        #endregion

        #region Layout
        /// <summary>
        /// Gets or sets the Layout.
        /// </summary>
        /// <value>The Layout.</value>
        [XmlIgnore()]
        public renraraExcel Layout { get; set; }
        #endregion

        #region ExportWorksets
        [XmlArray()]
        public List<long> ExportWorksets { get; set; }
        #endregion

        #region ExportSchedules
        [XmlArray()]
        public List<long> ExportSchedules { get; set; }
        #endregion

        #region ParameterMapping
        /// <summary>
        /// Public backing field for ParameterMapping. XmlIgnore stops XmlSerializer, which also
        /// serializes public fields, from writing the same list twice: once here and once through
        /// the property.
        /// </summary>
        [XmlIgnore()]
        public List<ParameterMap> _ParameterMapping;
        /// <summary>
        /// Plain pass-through to _ParameterMapping, so changing either the field or the property
        /// changes the other. The constructor's empty list is assigned through this setter.
        /// </summary>
        [XmlArray()]
        public List<ParameterMap> ParameterMapping
        {
            get
            {
                return _ParameterMapping;
            }
            set
            {
                _ParameterMapping = value;
            }
        }
        #endregion

        #region ViewHighlights
        [XmlArray()]
        public List<ViewHighlight> ViewHighlights { get; set; }
        #endregion

        #region Documents
        [XmlArray()]
        public List<OpeningsDocument> Documents { get; set; }
        #endregion

        #region HardwareSets
        [XmlArray()]
        public List<Hardware.HardwareDocument> HardwareSets { get; set; }
        #endregion

        #region FavouriteCategories
        [XmlArray()]
        public List<RevitCategory> FavouriteCategories { get; set; }
        #endregion

        #region Parameters
        /// <summary>
        /// Project-level ParameterData values, each of which may carry its own nested
        /// InnerParameters.
        /// </summary>
        [XmlArray()]
        public List<ParameterData> Parameters { get; set; }
        #endregion

        #region ScheduleZipFilename
        /// <summary>
        /// Gets or sets the ScheduleZipFilename.
        /// </summary>
        /// <value>The ScheduleZipFilename.</value>
        [XmlAttribute()]
        public string ScheduleZipFilename { get; set; }
        #endregion

        #region FloorPlanZipFilename
        /// <summary>
        /// Gets or sets the FloorPlanZipFilename.
        /// </summary>
        /// <value>The FloorPlanZipFilename.</value>
        [XmlAttribute()]
        public string FloorPlanZipFilename { get; set; }
        #endregion

        #region Message
        /// <summary>
        /// Raw message text. XmlIgnore stops it being written alongside the CDATA form that Message
        /// produces.
        /// </summary>
        [XmlIgnore()]
        public string _Message;

        /// <summary>
        /// XmlText on an XmlNode array makes the serializer write the returned nodes as the
        /// element's text content. The message therefore goes out as a CDATA section, and
        /// characters such as &lt; and &amp; stay unescaped inside it.
        /// </summary>
        [XmlText()]
        public XmlNode[] Message
        {
            get
            {
                // This XmlDocument is used only to create the CDATA node; the node is never
                // appended to it.
                XmlDocument doc = new XmlDocument();
                return new XmlNode[] { doc.CreateCDataSection(this._Message) };
            }
            set
            {
                // A null array stores an empty string, not null.
                if (value == null)
                {
                    this._Message = string.Empty;
                    return;
                }

                // Zero or several nodes are joined in order. Text "a" followed by CDATA "b" gives
                // "ab", and an empty array gives an empty string. A node whose Value is null adds
                // nothing.
                if (value.Length != 1)
                {
                    StringBuilder text = new StringBuilder();
                    foreach (XmlNode node in value)
                    {
                        text.Append(node.Value);
                    }
                    this._Message = text.ToString();
                    return;
                }

                // Exactly one node: its Value is stored directly. A node type whose Value is null,
                // such as an element, leaves _Message null.
                this._Message = value[0].Value;
            }
        }
        #endregion

        #region UserDetails
        /// <summary>
        /// Gets or sets the UserDetails.
        /// </summary>
        /// <value>The UserDetails.</value>
        [XmlElement()]
        public Registration UserDetails { get; set; }
        #endregion

        #region ClientName
        /// <summary>
        /// Gets or sets the ClientName.
        /// </summary>
        /// <value>The ClientName.</value>
        [XmlAttribute()]
        public string ClientName { get; set; }
        #endregion

        #region BuildingName
        /// <summary>
        /// Gets or sets the BuildingName.
        /// </summary>
        /// <value>The BuildingName.</value>
        [XmlAttribute()]
        public string BuildingName { get; set; }
        #endregion

        #region IronmongeryParameterName
        /// <summary>
        /// Gets or sets the IronmongeryParameterName.
        /// </summary>
        /// <value>The IronmongeryParameterName.</value>
        [XmlAttribute()]
        public string IronmongeryParameterName { get; set; }
        #endregion

        #region IronmongeryParameterGUID
        /// <summary>
        /// Gets or sets the IronmongeryParameterGUID.
        /// </summary>
        /// <value>The IronmongeryParameterGUID.</value>
        [XmlAttribute()]
        public string IronmongeryParameterGUID { get; set; }
        #endregion

        #region HardwareSetParameterName
        /// <summary>
        /// Gets or sets the HardwareSetParameterName.
        /// </summary>
        /// <value>The HardwareSetParameterName.</value>
        [XmlAttribute()]
        public string HardwareSetParameterName { get; set; }
        #endregion

        #region HardwareSetParameterGUID
        /// <summary>
        /// Gets or sets the HardwareSetParameterGUID.
        /// </summary>
        /// <value>The HardwareSetParameterGUID.</value>
        [XmlAttribute()]
        public string HardwareSetParameterGUID { get; set; }
        #endregion

        #region DoorLinkParameterName
        /// <summary>
        /// Gets or sets the DoorLinkParameterName.
        /// </summary>
        /// <value>The DoorLinkParameterName.</value>
        [XmlAttribute()]
        public string DoorLinkParameterName { get; set; }
        #endregion

        #region DoorLinkParameterGUID
        /// <summary>
        /// Gets or sets the DoorLinkParameterGUID.
        /// </summary>
        /// <value>The DoorLinkParameterGUID.</value>
        [XmlAttribute()]
        public string DoorLinkParameterGUID { get; set; }
        #endregion

        #region HandingParameterName
        /// <summary>
        /// Gets or sets the HandingParameterName.
        /// </summary>
        /// <value>The HandingParameterName.</value>
        [XmlAttribute()]
        public string HandingParameterName { get; set; }
        #endregion

        #region HandingParameterGUID
        /// <summary>
        /// Gets or sets the HandingParameterGUID.
        /// </summary>
        /// <value>The HandingParameterGUID.</value>
        [XmlAttribute()]
        public string HandingParameterGUID { get; set; }
        #endregion

        #region CommentParameterGUID
        /// <summary>
        /// Gets or sets the CommentParameterGUID.
        /// </summary>
        /// <value>The CommentParameterGUID.</value>
        [XmlAttribute()]
        public string CommentParameterGUID { get; set; }
        #endregion

        #region RenraraGroupName
        /// <summary>
        /// Gets or sets the RenraraGroupName.
        /// </summary>
        /// <value>The RenraraGroupName.</value>
        [XmlAttribute()]
        public string RenraraGroupName { get; set; }
        #endregion

        #region ProjectFilePath
        /// <summary>
        /// Gets or sets the ProjectFilePath.
        /// </summary>
        /// <value>The ProjectFilePath.</value>
        [XmlAttribute()]
        public string ProjectFilePath { get; set; }
        #endregion

        #region ExportPhaseID
        /// <summary>
        /// Gets or sets the ExportPhaseID.
        /// </summary>
        /// <value>The ExportPhaseID.</value>
        [XmlAttribute()]
        public long ExportPhaseID { get; set; }
        #endregion

        #region ExportedPhases
        /// <summary>
        /// Gets or sets the ExportedPhases.
        /// </summary>
        /// <value>The ExportedPhases.</value>
        [XmlArray()]
        public List<ExportOption> ExportedPhases { get; set; }
        #endregion

        #region ExportDesignOption
        /// <summary>
        /// Gets or sets the ExportDesignOption.
        /// </summary>
        /// <value>The ExportDesignOption.</value>
        [XmlAttribute()]
        public string ExportDesignOption { get; set; }
        #endregion

        #region ExportViewID
        [XmlArray()]
        public List<long> ExportViewID { get; set; }
        #endregion

        #region ExportDocuments
        [XmlArray()]
        public List<string> ExportDocuments { get; set; }
        #endregion

        #region SendDirectly
        /// <summary>
        /// Gets or sets the SendDirectly.
        /// </summary>
        /// <value>The SendDirectly.</value>
        [XmlAttribute()]
        public bool SendDirectly { get; set; }
        #endregion

        #region MultipleParameters
        /// <summary>
        /// Gets or sets the MultipleParameters.
        /// </summary>
        /// <value>The MultipleParameters.</value>
        [XmlAttribute()]
        public bool MultipleParameters { get; set; }
        #endregion

        #region MultiParameterNames
        [XmlArray()]
        public List<string> MultiParameterNames { get; set; }
        #endregion

        #region MultipleParameterPrefix
        /// <summary>
        /// Gets or sets the MultipleParameterPrefix.
        /// </summary>
        /// <value>The MultipleParameterPrefix.</value>
        [XmlAttribute()]
        public string MultipleParameterPrefix { get; set; }
        #endregion

        #region IsCustomParameters
        /// <summary>
        /// Gets or sets the IsCustomParameters.
        /// </summary>
        /// <value>The IsCustomParameters.</value>
        [XmlAttribute()]
        public bool IsCustomParameters { get; set; }
        #endregion

        #region DoorCategories
        /// <summary>
        /// The ElementName settings fix the XML names: the list serializes as a DoorCategories
        /// element holding one DoorCategory element per long id. Renaming the property therefore
        /// does not change the XML.
        /// </summary>
        [XmlArray(ElementName = "DoorCategories")]
        [XmlArrayItem(ElementName = "DoorCategory")]
        public List<long> DoorCategories { get; set; }
        #endregion

        #region WindowCategories
        /// <summary>
        /// Same naming scheme as DoorCategories, with WindowCategory items.
        /// </summary>
        [XmlArray(ElementName = "WindowCategories")]
        [XmlArrayItem(ElementName = "WindowCategory")]
        public List<long> WindowCategories { get; set; }
        #endregion

        #endregion Properties

        #region Extract
        /// <summary>
        /// Builds a Project from the reader's current row. Each known column is checked with
        /// Helper.HasColumn and, when present, passed through ConvertNull with a type-specific
        /// second argument. Absent columns keep the constructor defaults: a reader with only
        /// ProjectID and ProjectName still yields the default template and parameter names. No list
        /// property is filled here.
        /// </summary>
        public static renrara.Revit.ObjectLite.Project Extract(IDataReader reader)
        {
            Project o = new Project();

            if (Helper.HasColumn(reader, "ProjectID"))
            {
                o.ProjectID = Helper.ConvertNull<int>(reader["ProjectID"], 0);
            }

            // The columns ProjectName, ProjectGUID and ProjectElementID map to Name, GUID and
            // ElementID inherited from BaseElement, so here the column names differ from the
            // property names.
            if (Helper.HasColumn(reader, "ProjectName"))
            {
                o.Name = Helper.ConvertNull<string>(reader["ProjectName"], string.Empty);
            }

            if (Helper.HasColumn(reader, "ProjectGUID"))
            {
                o.GUID = Helper.ConvertNull<string>(reader["ProjectGUID"], string.Empty);
            }

            if (Helper.HasColumn(reader, "ProjectElementID"))
            {
                o.ElementID = Helper.ConvertNull<int>(reader["ProjectElementID"], 0);
            }

            if (Helper.HasColumn(reader, "ClientName"))
            {
                o.ClientName = Helper.ConvertNull<string>(reader["ClientName"], string.Empty);
            }

            if (Helper.HasColumn(reader, "BuildingName"))
            {
                o.BuildingName = Helper.ConvertNull<string>(reader["BuildingName"], string.Empty);
            }

            if (Helper.HasColumn(reader, "ProjectFilePath"))
            {
                o.ProjectFilePath = Helper.ConvertNull<string>(reader["ProjectFilePath"], string.Empty);
            }

            if (Helper.HasColumn(reader, "AlwaysShowDetailsPane"))
            {
                o.AlwaysShowDetailsPane = Helper.ConvertNull<bool>(reader["AlwaysShowDetailsPane"], false);
            }

            if (Helper.HasColumn(reader, "ExcludeHiddenOpenings"))
            {
                o.ExcludeHiddenOpenings = Helper.ConvertNull<bool>(reader["ExcludeHiddenOpenings"], false);
            }

            if (Helper.HasColumn(reader, "DisplayOnScreen"))
            {
                o.DisplayOnScreen = Helper.ConvertNull<int>(reader["DisplayOnScreen"], 0);
            }

            if (Helper.HasColumn(reader, "ExportDesignOption"))
            {
                o.ExportDesignOption = Helper.ConvertNull<string>(reader["ExportDesignOption"], string.Empty);
            }

            if (Helper.HasColumn(reader, "SpecifierEmail"))
            {
                o.SpecifierEmail = Helper.ConvertNull<string>(reader["SpecifierEmail"], string.Empty);
            }

            // The column goes through ConvertNull<int>, and the int result widens implicitly to
            // the long property.
            if (Helper.HasColumn(reader, "ExportPhaseID"))
            {
                o.ExportPhaseID = Helper.ConvertNull<int>(reader["ExportPhaseID"], 0);
            }

            if (Helper.HasColumn(reader, "SendDirectly"))
            {

                // A present SendDirectly column replaces the constructor's true, with false passed
                // as ConvertNull's second argument.
                o.SendDirectly = Helper.ConvertNull<bool>(reader["SendDirectly"], false);
            }

            if (Helper.HasColumn(reader, "UsageCount"))
            {
                o.UsageCount = Helper.ConvertNull<int>(reader["UsageCount"], 0);
            }

            if (Helper.HasColumn(reader, "IronmongeryParameterName"))
            {
                o.IronmongeryParameterName = Helper.ConvertNull<string>(reader["IronmongeryParameterName"], string.Empty);
            }

            if (Helper.HasColumn(reader, "HardwareSetParameterName"))
            {
                o.HardwareSetParameterName = Helper.ConvertNull<string>(reader["HardwareSetParameterName"], string.Empty);
            }

            if (Helper.HasColumn(reader, "RenraraGroupName"))
            {
                o.RenraraGroupName = Helper.ConvertNull<string>(reader["RenraraGroupName"], string.Empty);
            }

            if (Helper.HasColumn(reader, "ParameterTemplate"))
            {
                o.ParameterTemplate = Helper.ConvertNull<string>(reader["ParameterTemplate"], string.Empty);
            }

            if (Helper.HasColumn(reader, "ParameterDelimiter"))
            {
                o.ParameterDelimiter = Helper.ConvertNull<string>(reader["ParameterDelimiter"], string.Empty);
            }

            if (Helper.HasColumn(reader, "ParameterOption"))
            {
                // Read through ConvertNull<byte> to match the byte property; without the column it
                // stays 0.
                o.ParameterOption = Helper.ConvertNull<byte>(reader["ParameterOption"], 0);
            }

            return o;
        }

        /// <summary>
        /// Same mapping as the probing overload, but column presence comes from availableColumns. A
        /// caller can collect the reader's column names once and reuse them for every row instead
        /// of probing for each property. Matching uses List.Contains, which is ordinal and
        /// case-sensitive, and a null list throws NullReferenceException on the first check.
        /// </summary>
        public static renrara.Revit.ObjectLite.Project Extract(IDataReader reader,
            List<string> availableColumns)
        {
            Project o = new Project();

            if (availableColumns.Contains("ProjectID"))
            {
                o.ProjectID = Helper.ConvertNull<int>(reader["ProjectID"], 0);
            }

            if (availableColumns.Contains("ProjectName"))
            {
                o.Name = Helper.ConvertNull<string>(reader["ProjectName"], string.Empty);
            }

            if (availableColumns.Contains("ProjectGUID"))
            {
                o.GUID = Helper.ConvertNull<string>(reader["ProjectGUID"], string.Empty);
            }

            if (availableColumns.Contains("ProjectElementID"))
            {
                o.ElementID = Helper.ConvertNull<int>(reader["ProjectElementID"], 0);
            }

            if (availableColumns.Contains("ClientName"))
            {
                o.ClientName = Helper.ConvertNull<string>(reader["ClientName"], string.Empty);
            }

            if (availableColumns.Contains("BuildingName"))
            {
                o.BuildingName = Helper.ConvertNull<string>(reader["BuildingName"], string.Empty);
            }

            if (availableColumns.Contains("ProjectFilePath"))
            {
                o.ProjectFilePath = Helper.ConvertNull<string>(reader["ProjectFilePath"], string.Empty);
            }

            if (availableColumns.Contains("AlwaysShowDetailsPane"))
            {
                o.AlwaysShowDetailsPane = Helper.ConvertNull<bool>(reader["AlwaysShowDetailsPane"], false);
            }

            if (availableColumns.Contains("ExcludeHiddenOpenings"))
            {
                o.ExcludeHiddenOpenings = Helper.ConvertNull<bool>(reader["ExcludeHiddenOpenings"], false);
            }

            if (availableColumns.Contains("DisplayOnScreen"))
            {
                o.DisplayOnScreen = Helper.ConvertNull<int>(reader["DisplayOnScreen"], 0);
            }

            if (availableColumns.Contains("ExportDesignOption"))
            {
                o.ExportDesignOption = Helper.ConvertNull<string>(reader["ExportDesignOption"], string.Empty);
            }

            if (availableColumns.Contains("SpecifierEmail"))
            {
                o.SpecifierEmail = Helper.ConvertNull<string>(reader["SpecifierEmail"], string.Empty);
            }

            if (availableColumns.Contains("ExportPhaseID"))
            {
                o.ExportPhaseID = Helper.ConvertNull<int>(reader["ExportPhaseID"], 0);
            }

            if (availableColumns.Contains("SendDirectly"))
            {

                o.SendDirectly = Helper.ConvertNull<bool>(reader["SendDirectly"], false);
            }

            if (availableColumns.Contains("UsageCount"))
            {
                o.UsageCount = Helper.ConvertNull<int>(reader["UsageCount"], 0);
            }

            if (availableColumns.Contains("IronmongeryParameterName"))
            {
                o.IronmongeryParameterName = Helper.ConvertNull<string>(reader["IronmongeryParameterName"], string.Empty);
            }

            if (availableColumns.Contains("HardwareSetParameterName"))
            {
                o.HardwareSetParameterName = Helper.ConvertNull<string>(reader["HardwareSetParameterName"], string.Empty);
            }

            if (availableColumns.Contains("RenraraGroupName"))
            {
                o.RenraraGroupName = Helper.ConvertNull<string>(reader["RenraraGroupName"], string.Empty);
            }

            if (availableColumns.Contains("ParameterTemplate"))
            {
                o.ParameterTemplate = Helper.ConvertNull<string>(reader["ParameterTemplate"], string.Empty);
            }

            if (availableColumns.Contains("ParameterDelimiter"))
            {
                o.ParameterDelimiter = Helper.ConvertNull<string>(reader["ParameterDelimiter"], string.Empty);
            }

            if (availableColumns.Contains("ParameterOption"))
            {
                o.ParameterOption = Helper.ConvertNull<byte>(reader["ParameterOption"], 0);
            }

            return o;
        }
        #endregion

        #region CreateHash
        /// <summary>
        /// Formats the user id, project GUID and project name as "[userID-GUID]-[Name]"; for
        /// example 42, "g1" and "Main" give "[42-g1]-[Main]". The text is ASCII-encoded and
        /// MD5-hashed, and each of the 16 bytes is written as two uppercase hex digits, giving 32
        /// characters. Equal inputs always give the same string. A null GUID or Name formats as
        /// empty text, and a null project throws NullReferenceException.
        /// </summary>
        public static string CreateHash(long userID, Project project)
        {
            // Each call creates its own MD5 instance, and the using block disposes it once the
            // string is built.
            using (MD5 md5 = MD5.Create())
            {
                string toHash = string.Format("[{0}-{1}]-[{2}]", userID, project.GUID, project.Name);

                // Encoding.ASCII turns each character above 127 into '?', so names that differ
                // only in such characters, such as "Café" and "Cafè", produce the same bytes and
                // the same hash.
                var toByte = Encoding.ASCII.GetBytes(toHash);

                var hash = md5.ComputeHash(toByte);

                var stringBuilder = new StringBuilder();

                for(int x = 0; x < hash.Length; x++)
                {
                    // X2 pads each byte to two uppercase digits (10 becomes "0A"), which keeps the
                    // result at exactly 32 characters.
                    stringBuilder.Append(hash[x].ToString("X2"));
                }

                return stringBuilder.ToString();
            }
        }
        #endregion

        #region CreateHashLocal
        /// <summary>
        /// Same steps as CreateHash, with ProjectFilePath added as a fourth bracketed part, for
        /// example "[42-g1]-[Main]-[p.rvt]". The same user, GUID and name at two file paths
        /// therefore hash different input text.
        /// </summary>
        public static string CreateHashLocal(long userID, Project project)
        {
            using (MD5 md5 = MD5.Create())
            {
                string toHash = string.Format("[{0}-{1}]-[{2}]-[{3}]", userID, project.GUID, project.Name, project.ProjectFilePath);

                var toByte = Encoding.ASCII.GetBytes(toHash);

                var hash = md5.ComputeHash(toByte);

                var stringBuilder = new StringBuilder();

                for (int x = 0; x < hash.Length; x++)
                {
                    stringBuilder.Append(hash[x].ToString("X2"));
                }

                return stringBuilder.ToString();
            }
        }
        #endregion

        #region Create ArchiCAD
        /// <summary>
        /// Unlike the other two methods, this one leaves out the GUID and brackets each part
        /// separately as "[userID]-[Name]-[ClientName]-[BuildingName]", for example
        /// "[42]-[Main]-[C1]-[B1]". Two projects with the same user, name, client and building hash
        /// alike whatever their GUIDs.
        /// </summary>
        public static string CreateHashArchiCAD(long userID, Project project)
        {
            using (MD5 md5 = MD5.Create())
            {
                string toHash = string.Format("[{0}]-[{1}]-[{2}]-[{3}]", userID, project.Name, project.ClientName, project.BuildingName);

                var toByte = Encoding.ASCII.GetBytes(toHash);

                var hash = md5.ComputeHash(toByte);

                var stringBuilder = new StringBuilder();

                for (int x = 0; x < hash.Length; x++)
                {
                    stringBuilder.Append(hash[x].ToString("X2"));
                }

                return stringBuilder.ToString();
            }
        }
        #endregion Create ArchiCAD
    }
}
