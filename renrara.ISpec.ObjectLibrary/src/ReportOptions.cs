/*
 * Holds the settings that reports are produced with, as serializable option classes built on a
 * shared ReportOptions base, plus the ISpecReport record that describes a report. Each
 * report-specific subclass adds its own flags and lists. Each one also has a conversion
 * constructor that copies the shared settings from any ReportOptions, so a generic options object
 * can become a report-specific one. Those constructors assign reference values such as Consultant,
 * Version, Documents and Professional rather than cloning them, so the source and the result then
 * share those objects. XmlSerializer attributes on the properties decide which members become XML
 * attributes, elements or arrays, and which are left out. ISpecReport.Extract maps the current row
 * of a data reader onto a report record and fills only the columns the row has.
 */
using System;
using System.Collections.Generic;

namespace renrara.ISpec.ObjectLibrary
{
    /// <summary>
    /// Base settings for every report type. Serializable allows binary serialization. The Xml
    /// markers on the properties shape the XML form, where boolean flags become attributes and
    /// complex values become child elements.
    /// </summary>
    [Serializable]
    public class ReportOptions
    {
        #region "Constructor" 
        /// <summary>
        /// CoverPage and Disclaimer start true, while every other flag starts false and every
        /// reference property starts null. Every subclass constructor runs this first, including
        /// the conversion constructors, so converted objects also start with Disclaimer true.
        /// </summary>
        public ReportOptions()
        {
            CoverPage = true;
            Disclaimer = true;
        }
        #endregion

        #region Properties
        [System.Xml.Serialization.XmlAttribute]
        public Boolean CoverPage { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean Disclaimer { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean HideProfessional { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean HideConsultant { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean HideLogo { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean HideSupplier { get; set; }

        /// <summary>
        /// The spelling is part of the serialized form, because XmlSerializer uses the property
        /// name as the attribute name. Renaming it would stop existing XML from filling this flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public Boolean SeperateReports { get; set; }

        /// <summary>
        /// This flag is separate from Disclaimer. The conversion constructors copy this one but not
        /// Disclaimer, and ToString prints only Disclaimer.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public Boolean HideDisclaimer { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean HideBriefingSheet { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowRevisionChanges { get; set; }

        /// <summary>
        /// SupportingDocuments, SupportingDocumentsStart and SupportingDocumentsEnd are independent
        /// flags. Nothing in this class keeps them consistent with each other or with the Documents
        /// list.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public Boolean SupportingDocuments { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean HideProjectInformation { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowConsultantAdditional { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowProjectID { get; set; }
    
        [System.Xml.Serialization.XmlAttribute]
        public Boolean SupportingDocumentsStart { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean SupportingDocumentsEnd { get; set; }

        /// <summary>
        /// AttachFloorPlan and AttachedFloorPlan are set separately, and nothing here requires
        /// AttachedFloorPlan to be non-null when the flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public Boolean AttachFloorPlan { get; set; }

        [System.Xml.Serialization.XmlElement]
        public ProjectFloorPlan AttachedFloorPlan { get; set; }

        /// <summary>
        /// This property has no serialization attribute, so XmlSerializer writes it as a Documents
        /// element with one child per item. It starts null, because no constructor in this class
        /// creates the list.
        /// </summary>
        public List<ProjectSupportDocument> Documents { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Int32 ContactTypeID { get; set; }

        /// <summary>
        /// Serialized as a Professionals element that holds one Professional element per entry. The
        /// property name is singular, but it holds a list.
        /// </summary>
        [System.Xml.Serialization.XmlArray("Professionals")]
        [System.Xml.Serialization.XmlArrayItem("Professional")]
        public List<Professional> Professional { get; set; }

        [System.Xml.Serialization.XmlElement]
        public System.Drawing.Image CustomLogo { get; set; }

        [System.Xml.Serialization.XmlElement]
        public ISpecUser Consultant { get; set; }

        /// <summary>
        /// ToString chooses its format by whether Version is set. With a Version it prints the
        /// project and version IDs, and without one it prints the Group ID and name instead.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public ProjectVersion Version { get; set; }

        [System.Xml.Serialization.XmlElement]
        public ProjectGroup Group { get; set; }

        [System.Xml.Serialization.XmlElement]
        public ISpecLanguage SelectedLanguage { get; set; }

        /// <summary>
        /// Excluded from XML and not copied by any conversion constructor, so a converted options
        /// object always starts with Report null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public String Report { get; set; }
        #endregion

        #region Methods & Functions
        /// <summary>
        /// Builds a slash-separated summary of eight flags, the consultant's first names, the
        /// version or group identity, and the language name. Consultant and SelectedLanguage are
        /// dereferenced without checks, and so is Group when Version is null. If any of these is
        /// null, the exception is caught and the whole result becomes an empty string rather than a
        /// partial summary.
        /// </summary>
        public override string ToString()
        {
            try
            {
                // For example, with Version set and only CoverPage true among the printed flags,
                // the text starts "Cover Page: True/Disclaimer: False/" and continues through the
                // other flags to "Version: (ProjectID: …)".
                if (this.Version != null)
                {
                    return string.Format("Cover Page: {0}/Disclaimer: {1}/Hide Professional: {2}/Hide Consultant: {3}" +
                                            "/Hide Logo: {4}/Hide Supplier: {5}/Seperate Reports: {6}/Hide Briefing Sheet: {7}" +
                                            "/Consultant: {8}/Version: (ProjectID: {9} - VersionID: {10})/Selected Language: {11}",
                                            this.CoverPage, this.Disclaimer, this.HideProfessional, this.HideConsultant,
                                            this.HideLogo, this.HideSupplier, this.SeperateReports, this.HideBriefingSheet,
                                            this.Consultant.FirstNames, this.Version?.ProjectID, this.Version.VersionID, this.SelectedLanguage.LanguageName);
                }
                else
                    return string.Format("Cover Page: {0}/Disclaimer: {1}/Hide Professional: {2}/Hide Consultant: {3}" +
                                            "/Hide Logo: {4}/Hide Supplier: {5}/Seperate Reports: {6}/Hide Briefing Sheet: {7}" +
                                            "/Consultant: {8}/Group: (GroupID: {9} - Name: {10})/Selected Language: {11}",
                                            this.CoverPage, this.Disclaimer, this.HideProfessional, this.HideConsultant,
                                            this.HideLogo, this.HideSupplier, this.SeperateReports, this.HideBriefingSheet,
                                            this.Consultant.FirstNames, this.Group.GroupID, this.Group.GroupName, this.SelectedLanguage.LanguageName);
            }
            catch
            {
                // Any exception raised while building the summary ends here, so ToString never
                // throws to its caller.
                return string.Empty;
            }
        }
        #endregion
    }

    /// <summary>
    /// Adds six display flags to the base settings, and all of them start false.
    /// </summary>
    [Serializable]
    public class BillOfMaterialOptions : ReportOptions
    {
        #region "Constructor"
        /// <summary>
        /// The implicit base constructor call still sets CoverPage and Disclaimer to true.
        /// </summary>
        public BillOfMaterialOptions() { }
        #endregion

        #region "Constructor for conversion"
        /// <summary>
        /// Copies the shared settings from ro one by one, so ro must not be null or the first
        /// assignment throws. Disclaimer, Group and Report are not copied, so the result has
        /// Disclaimer true and Group and Report null, whatever ro holds. The added flags stay false
        /// even when ro is itself a BillOfMaterialOptions, because only ReportOptions members are
        /// read.
        /// </summary>
        public BillOfMaterialOptions(ReportOptions ro)
        {
            this.CoverPage = ro.CoverPage;
            this.HideProfessional = ro.HideProfessional;
            this.HideConsultant = ro.HideConsultant;
            this.HideLogo = ro.HideLogo;
            this.HideSupplier = ro.HideSupplier;
            this.SeperateReports = ro.SeperateReports;
            this.CustomLogo = ro.CustomLogo;
            this.ContactTypeID = ro.ContactTypeID;
            this.Consultant = ro.Consultant;
            this.Version = ro.Version;
            this.HideDisclaimer = ro.HideDisclaimer;
            this.SelectedLanguage = ro.SelectedLanguage;
            this.HideBriefingSheet = ro.HideBriefingSheet;
            this.ShowRevisionChanges = ro.ShowRevisionChanges;
            this.SupportingDocuments = ro.SupportingDocuments;
            this.Documents = ro.Documents;
            this.HideProjectInformation = ro.HideProjectInformation;
            this.Professional = ro.Professional;
            this.ShowConsultantAdditional = ro.ShowConsultantAdditional;
            this.ShowProjectID = ro.ShowProjectID;
            this.SupportingDocumentsEnd = ro.SupportingDocumentsEnd;
            this.SupportingDocumentsStart = ro.SupportingDocumentsStart;
            this.AttachFloorPlan = ro.AttachFloorPlan;
            this.AttachedFloorPlan = ro.AttachedFloorPlan;
        }

        #endregion
        #region Properties
        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowPrices { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowImages { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowSAPKitInfo { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowSAPProductInfo { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowDivisions { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean CombinedProjectsReport { get; set; }

        #endregion
    }

    /// <summary>
    /// Extends BillOfMaterialOptions with a second version and a project object. The conversion
    /// constructor sets neither of them.
    /// </summary>
    [Serializable]
    public class ComparableBillOfMaterialOptions : BillOfMaterialOptions
    {
        #region "Constructor"
        public ComparableBillOfMaterialOptions() { }
        #endregion

        #region "Constructor for conversion"
        /// <summary>
        /// This runs the parameterless base chain, not BillOfMaterialOptions(ro), so it copies the
        /// same set of shared members directly. CoverPage and Disclaimer start true, and the
        /// inherited bill-of-materials flags stay false even if ro already carried them.
        /// CompareVersion and ProjectDetail stay null until the caller assigns them.
        /// </summary>
        public ComparableBillOfMaterialOptions(ReportOptions ro)
        {
            this.CoverPage = ro.CoverPage;
            this.HideProfessional = ro.HideProfessional;
            this.HideConsultant = ro.HideConsultant;
            this.HideLogo = ro.HideLogo;
            this.HideSupplier = ro.HideSupplier;
            this.SeperateReports = ro.SeperateReports;
            this.CustomLogo = ro.CustomLogo;
            this.ContactTypeID = ro.ContactTypeID;
            this.Consultant = ro.Consultant;
            this.Version = ro.Version;
            this.HideDisclaimer = ro.HideDisclaimer;
            this.SelectedLanguage = ro.SelectedLanguage;
            this.HideBriefingSheet = ro.HideBriefingSheet;
            this.ShowRevisionChanges = ro.ShowRevisionChanges;
            this.SupportingDocuments = ro.SupportingDocuments;
            this.Documents = ro.Documents;
            this.HideProjectInformation = ro.HideProjectInformation;
            this.Professional = ro.Professional;
            this.ShowConsultantAdditional = ro.ShowConsultantAdditional;
            this.ShowProjectID = ro.ShowProjectID;
            this.SupportingDocumentsEnd = ro.SupportingDocumentsEnd;
            this.SupportingDocumentsStart = ro.SupportingDocumentsStart;
            this.AttachFloorPlan = ro.AttachFloorPlan;
            this.AttachedFloorPlan = ro.AttachedFloorPlan;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Both are written as child elements named after the property and are null by default.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public ProjectVersion CompareVersion { get; set; }
        [System.Xml.Serialization.XmlElement]
        public Project ProjectDetail { get; set; }
        #endregion
    }

    /// <summary>
    /// Adds a list of fields and a lookup of fields by integer key to the base settings. Only the
    /// list is serialized.
    /// </summary>
    [Serializable]
    public class DoorProductOptions : ReportOptions
    {
        #region "Constructor"
        /// <summary>
        /// Creating both collections here means callers and the conversion constructor can add to
        /// them straight away, without null checks.
        /// </summary>
        public DoorProductOptions()
        {
            this.Fields = new List<ProjectField>();
            this.ProjectFieldLocation = new Dictionary<Int32, ProjectField>();
        }
        #endregion

        #region "Constructor for conversion"
        /// <summary>
        /// The call to this() runs first, so Fields and ProjectFieldLocation exist before the
        /// shared settings are copied. The copy then leaves Disclaimer true and Group and Report
        /// null, as in the other conversion constructors.
        /// </summary>
        public DoorProductOptions(ReportOptions ro) : this()
        {
            this.CoverPage = ro.CoverPage;
            this.HideProfessional = ro.HideProfessional;
            this.HideConsultant = ro.HideConsultant;
            this.HideLogo = ro.HideLogo;
            this.HideSupplier = ro.HideSupplier;
            this.SeperateReports = ro.SeperateReports;
            this.CustomLogo = ro.CustomLogo;
            this.ContactTypeID = ro.ContactTypeID;
            this.Consultant = ro.Consultant;
            this.Version = ro.Version;
            this.HideDisclaimer = ro.HideDisclaimer;
            this.SelectedLanguage = ro.SelectedLanguage;
            this.HideBriefingSheet = ro.HideBriefingSheet;
            this.ShowRevisionChanges = ro.ShowRevisionChanges;
            this.SupportingDocuments = ro.SupportingDocuments;
            this.Documents = ro.Documents;
            this.HideProjectInformation = ro.HideProjectInformation;
            this.Professional = ro.Professional;
            this.ShowConsultantAdditional = ro.ShowConsultantAdditional;
            this.ShowProjectID = ro.ShowProjectID;
            this.SupportingDocumentsEnd = ro.SupportingDocumentsEnd;
            this.SupportingDocumentsStart = ro.SupportingDocumentsStart;
            this.AttachFloorPlan = ro.AttachFloorPlan;
            this.AttachedFloorPlan = ro.AttachedFloorPlan;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Written as an array element named Fields, with each item under the default element name
        /// for ProjectField.
        /// </summary>
        [System.Xml.Serialization.XmlArray]
        public List<ProjectField> Fields { get; set; }
        /// <summary>
        /// Left out of XML. After deserialization it is only the empty dictionary made by the
        /// parameterless constructor, so any entries must be added again.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<Int32, ProjectField> ProjectFieldLocation { get; set; }
        #endregion
    }

    /// <summary>
    /// Adds door and hardware-set filters, display flags, a field list, a door list and a keyed
    /// field lookup to the base settings.
    /// </summary>
    [Serializable]
    public class ControlListOptions : ReportOptions
    {
        #region "Constructor"
        /// <summary>
        /// Creates Fields, Doors and ProjectFieldLocation empty, so a new object never has these
        /// collections null.
        /// </summary>
        public ControlListOptions()
        {
            this.Fields = new List<ProjectField>();
            this.Doors = new List<ReportDoor>();
            this.ProjectFieldLocation = new Dictionary<Int32, ProjectField>();
        }
        #endregion

        #region "Constructor for conversion"
        /// <summary>
        /// Chains to this() so the three collections exist, then copies the shared settings.
        /// Disclaimer stays true and Group and Report stay null.
        /// </summary>
        public ControlListOptions(ReportOptions ro) : this()
        {
            this.CoverPage = ro.CoverPage;
            this.HideProfessional = ro.HideProfessional;
            this.HideConsultant = ro.HideConsultant;
            this.HideLogo = ro.HideLogo;
            this.HideSupplier = ro.HideSupplier;
            this.SeperateReports = ro.SeperateReports;
            this.CustomLogo = ro.CustomLogo;
            this.ContactTypeID = ro.ContactTypeID;
            this.Consultant = ro.Consultant;
            this.Version = ro.Version;
            this.HideDisclaimer = ro.HideDisclaimer;
            this.SelectedLanguage = ro.SelectedLanguage;
            this.HideBriefingSheet = ro.HideBriefingSheet;
            this.ShowRevisionChanges = ro.ShowRevisionChanges;
            this.SupportingDocuments = ro.SupportingDocuments;
            this.Documents = ro.Documents;
            this.HideProjectInformation = ro.HideProjectInformation;
            this.Professional = ro.Professional;
            this.ShowConsultantAdditional = ro.ShowConsultantAdditional;
            this.ShowProjectID = ro.ShowProjectID;
            this.SupportingDocumentsEnd = ro.SupportingDocumentsEnd;
            this.SupportingDocumentsStart = ro.SupportingDocumentsStart;
            this.AttachFloorPlan = ro.AttachFloorPlan;
            this.AttachedFloorPlan = ro.AttachedFloorPlan;
        }
        #endregion

        #region Properties
        /// <summary>
        /// DoorNumber and HWSet are plain strings that start null and are written as XML attributes
        /// only when set.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public String DoorNumber { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public String HWSet { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowNotes { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean HideBIMStatusColour { get; set; }

        [System.Xml.Serialization.XmlArray]
        public List<ProjectField> Fields { get; set; }

        /// <summary>
        /// Written as an array element named Doors, with one element per ReportDoor.
        /// </summary>
        [System.Xml.Serialization.XmlArray]
        public List<ReportDoor> Doors { get; set; }

        /// <summary>
        /// Excluded from XML like the other keyed lookups in this file, so it comes back empty
        /// after deserialization.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<Int32, ProjectField> ProjectFieldLocation { get; set; }
        
        #endregion
    }

    /// <summary>
    /// Adds a field list, a door list, a keyed field lookup and six display flags to the base
    /// settings.
    /// </summary>
    [Serializable]
    public class DoorHardwareOptions : ReportOptions
    {
        #region "Constructor"
        /// <summary>
        /// Creates the three collections empty, so Fields, Doors and ProjectFieldLocation are
        /// usable right away.
        /// </summary>
        public DoorHardwareOptions()
        {
            this.Fields = new List<ProjectField>();
            this.Doors = new List<ReportDoor>();
            this.ProjectFieldLocation = new Dictionary<Int32, ProjectField>();
        }
        #endregion

        #region "Constructor for conversion"
        /// <summary>
        /// The call to this() runs first so the collections are ready, and then the same shared
        /// members as elsewhere are copied from ro. Disclaimer is not taken from ro.
        /// </summary>
        public DoorHardwareOptions(ReportOptions ro) : this()
        {
            this.CoverPage = ro.CoverPage;
            this.HideProfessional = ro.HideProfessional;
            this.HideConsultant = ro.HideConsultant;
            this.HideLogo = ro.HideLogo;
            this.HideSupplier = ro.HideSupplier;
            this.SeperateReports = ro.SeperateReports;
            this.CustomLogo = ro.CustomLogo;
            this.ContactTypeID = ro.ContactTypeID;
            this.Consultant = ro.Consultant;
            this.Version = ro.Version;
            this.HideDisclaimer = ro.HideDisclaimer;
            this.SelectedLanguage = ro.SelectedLanguage;
            this.HideBriefingSheet = ro.HideBriefingSheet;
            this.ShowRevisionChanges = ro.ShowRevisionChanges;
            this.SupportingDocuments = ro.SupportingDocuments;
            this.Documents = ro.Documents;
            this.HideProjectInformation = ro.HideProjectInformation;
            this.Professional = ro.Professional;
            this.ShowConsultantAdditional = ro.ShowConsultantAdditional;
            this.ShowProjectID = ro.ShowProjectID;
            this.SupportingDocumentsEnd = ro.SupportingDocumentsEnd;
            this.SupportingDocumentsStart = ro.SupportingDocumentsStart;
            this.AttachFloorPlan = ro.AttachFloorPlan;
            this.AttachedFloorPlan = ro.AttachedFloorPlan;
        }
        #endregion

        #region Properties
        [System.Xml.Serialization.XmlArray]
        public List<ProjectField> Fields { get; set; }

        [System.Xml.Serialization.XmlArray]
        public List<ReportDoor> Doors { get; set; }

        /// <summary>
        /// Not serialized, so only the empty instance from the constructor survives a round trip
        /// through XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<Int32, ProjectField> ProjectFieldLocation { get; set; }

        /// <summary>
        /// This group of flags is specific to this class and starts false, and the conversion
        /// constructor leaves it false whatever ro is.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowSAPCodes { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowSAPKits { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowNotes { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowSupplier { get; set; }
        
        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowDoorPerPage { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowImages { get; set; }

        #endregion
    }

    /// <summary>
    /// Adds fourteen display and sorting flags to the base settings. It has no collections, so its
    /// parameterless constructor needs no body.
    /// </summary>
    [Serializable]
    public class HardwarePerSetOptions : ReportOptions
    {
        #region "Constructor"
        public HardwarePerSetOptions() { }
        #endregion

        #region "Constructor for conversion"
        /// <summary>
        /// Not chained to this(), which makes no difference here because there are no collections
        /// to create. The base constructor still sets CoverPage and Disclaimer true, and every flag
        /// added by this class stays false.
        /// </summary>
        public HardwarePerSetOptions(ReportOptions ro)
        {
            this.CoverPage = ro.CoverPage;
            this.HideProfessional = ro.HideProfessional;
            this.HideConsultant = ro.HideConsultant;
            this.HideLogo = ro.HideLogo;
            this.HideSupplier = ro.HideSupplier;
            this.SeperateReports = ro.SeperateReports;
            this.CustomLogo = ro.CustomLogo;
            this.ContactTypeID = ro.ContactTypeID;
            this.Consultant = ro.Consultant;
            this.Version = ro.Version;
            this.HideDisclaimer = ro.HideDisclaimer;
            this.SelectedLanguage = ro.SelectedLanguage;
            this.HideBriefingSheet = ro.HideBriefingSheet;
            this.ShowRevisionChanges = ro.ShowRevisionChanges;
            this.SupportingDocuments = ro.SupportingDocuments;
            this.Documents = ro.Documents;
            this.HideProjectInformation = ro.HideProjectInformation;
            this.Professional = ro.Professional;
            this.ShowConsultantAdditional = ro.ShowConsultantAdditional;
            this.ShowProjectID = ro.ShowProjectID;
            this.SupportingDocumentsEnd = ro.SupportingDocumentsEnd;
            this.SupportingDocumentsStart = ro.SupportingDocumentsStart;
            this.AttachFloorPlan = ro.AttachFloorPlan;
            this.AttachedFloorPlan = ro.AttachedFloorPlan;
        }
        #endregion

        #region Properties
        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowNotes { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowImages { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowItem { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowSupplier { get; set; }
        
        /// <summary>
        /// Only stored here. Any numeric ordering of hardware sets happens wherever this flag is
        /// read.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public Boolean SortHWSetNumerical { get; set; }
        
        [System.Xml.Serialization.XmlAttribute]
        public Boolean HideDoorNumbers { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean HideProductFinish { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowSAPKitInfo { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowSAPProductInfo { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowHWSetReference { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean HideUnit { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean HWSetperPage { get; set; }
        
        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowSort { get; set; }
        
        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowPrices { get; set; }

        #endregion
    }

    /// <summary>
    /// Adds seven display and sorting flags to the base settings. All of them start false and are
    /// serialized as attributes.
    /// </summary>
    [Serializable]
    public class MaterialsPerTypeOptions : ReportOptions
    {
        #region "Constructor"
        public MaterialsPerTypeOptions() { }
        #endregion

        #region "Constructor for conversion"
        /// <summary>
        /// Copies the shared settings from ro the same way as the other conversion constructors.
        /// Disclaimer stays true, Group and Report stay null, and this class's own flags stay
        /// false.
        /// </summary>
        public MaterialsPerTypeOptions(ReportOptions ro)
        {
            this.CoverPage = ro.CoverPage;
            this.HideProfessional = ro.HideProfessional;
            this.HideConsultant = ro.HideConsultant;
            this.HideLogo = ro.HideLogo;
            this.HideSupplier = ro.HideSupplier;
            this.SeperateReports = ro.SeperateReports;
            this.CustomLogo = ro.CustomLogo;
            this.ContactTypeID = ro.ContactTypeID;
            this.Consultant = ro.Consultant;
            this.Version = ro.Version;
            this.HideDisclaimer = ro.HideDisclaimer;
            this.SelectedLanguage = ro.SelectedLanguage;
            this.HideBriefingSheet = ro.HideBriefingSheet;
            this.ShowRevisionChanges = ro.ShowRevisionChanges;
            this.SupportingDocuments = ro.SupportingDocuments;
            this.Documents = ro.Documents;
            this.HideProjectInformation = ro.HideProjectInformation;
            this.Professional = ro.Professional;
            this.ShowConsultantAdditional = ro.ShowConsultantAdditional;
            this.ShowProjectID = ro.ShowProjectID;
            this.SupportingDocumentsEnd = ro.SupportingDocumentsEnd;
            this.SupportingDocumentsStart = ro.SupportingDocumentsStart;
            this.AttachFloorPlan = ro.AttachFloorPlan;
            this.AttachedFloorPlan = ro.AttachedFloorPlan;
        }
        #endregion

        #region Properties
        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowNotes { get; set; }
        
        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowPrices { get; set; }
        
        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowSetPrices { get; set; }
        
        [System.Xml.Serialization.XmlAttribute]
        public Boolean SortHWSetNumerical { get; set; }
        
        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowSAPKitInfo { get; set; }
        
        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowSAPProductInfo { get; set; }
        
        [System.Xml.Serialization.XmlAttribute]
        public Boolean ShowImages { get; set; }
        #endregion
    }

    /// <summary>
    /// Adds a project, a proposal and a list of proposal items to the base settings, along with a
    /// ShowDisclaimer flag of its own.
    /// </summary>
    [Serializable]
    public class ProposalOptions : ReportOptions
    {
        #region "Constructor"
        /// <summary>
        /// Only Items is created here, so Project and Proposal start null.
        /// </summary>
        public ProposalOptions()
        {
            this.Items = new List<ProposalItem>();
        }

        /// <summary>
        /// The call to this() ensures Items is an empty list before the shared settings are copied.
        /// ShowDisclaimer, Project and Proposal are not set from ro.
        /// </summary>
        public ProposalOptions(ReportOptions ro) : this()
        {
            this.CoverPage = ro.CoverPage;
            this.HideProfessional = ro.HideProfessional;
            this.HideConsultant = ro.HideConsultant;
            this.HideLogo = ro.HideLogo;
            this.HideSupplier = ro.HideSupplier;
            this.SeperateReports = ro.SeperateReports;
            this.CustomLogo = ro.CustomLogo;
            this.ContactTypeID = ro.ContactTypeID;
            this.Consultant = ro.Consultant;
            this.Version = ro.Version;
            this.HideDisclaimer = ro.HideDisclaimer;
            this.SelectedLanguage = ro.SelectedLanguage;
            this.HideBriefingSheet = ro.HideBriefingSheet;
            this.ShowRevisionChanges = ro.ShowRevisionChanges;
            this.SupportingDocuments = ro.SupportingDocuments;
            this.Documents = ro.Documents;
            this.HideProjectInformation = ro.HideProjectInformation;
            this.Professional = ro.Professional;
            this.ShowConsultantAdditional = ro.ShowConsultantAdditional;
            this.ShowProjectID = ro.ShowProjectID;
            this.SupportingDocumentsEnd = ro.SupportingDocumentsEnd;
            this.SupportingDocumentsStart = ro.SupportingDocumentsStart;
            this.AttachFloorPlan = ro.AttachFloorPlan;
            this.AttachedFloorPlan = ro.AttachedFloorPlan;
        }
        #endregion

        #region Properties
        /// <summary>
        /// These properties carry no Xml attributes, so XmlSerializer writes each one as a child
        /// element named after the property. ShowDisclaimer is independent of the inherited
        /// Disclaimer and HideDisclaimer flags.
        /// </summary>
        public Boolean ShowDisclaimer { get; set; }
        public Project Project { get; set; }
        public Proposal Proposal { get; set; }
        public List<ProposalItem> Items { get; set; }
        #endregion
    }

    /// <summary>
    /// Describes one report, with its ID, language, name, description and flags, plus a list of
    /// ReportOption entries. It is filled from a data row by Extract.
    /// </summary>
    [Serializable]
    public class ISpecReport
    {
        #region "Constructor"
        /// <summary>
        /// Creates ReportOptions empty, so a report read by Extract has an empty list rather than
        /// null.
        /// </summary>
        public ISpecReport()
        {
            this.ReportOptions = new List<ReportOption>();
        }
        #endregion

        #region Properties
        [System.Xml.Serialization.XmlAttribute]
        public Int32 ReportID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Int32 ISpecLanguageID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public String ReportName { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public String ReportDescription { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean IsExcel { get; set; }
        
        [System.Xml.Serialization.XmlAttribute]
        public Boolean IsAdmin { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Boolean IsActive { get; set; }

        /// <summary>
        /// Excluded from XML and not filled by Extract, so it stays null until the caller assigns
        /// it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ISpecLanguage Language { get; set; }

        /// <summary>
        /// Holds ReportOption items, a type distinct from the ReportOptions settings class above.
        /// Extract never adds to it.
        /// </summary>
        [System.Xml.Serialization.XmlArray]
        public List<ReportOption> ReportOptions { get; set; }
        #endregion

        #region Methods & Functions
        /// <summary>
        /// Reads the reader's current row only and never calls Read, so the caller must have
        /// positioned the reader first. Each property is set only if its column exists, and any
        /// column that is absent leaves the constructor default in place. Any exception is caught
        /// and turned into a null return, so callers must check for null.
        /// </summary>
        public static ISpecReport Extract(System.Data.IDataReader reader)
        {
            try
            {
                ISpecReport _ISpecReport = new ISpecReport();

                #region + ReportID +
                // The HasColumn check lets the same method serve queries that return only some of
                // these columns without throwing on a missing name.
                if (Utility.HasColumn(reader, "ReportID"))
                {
                    // The fallback passed for ReportID is 0, and ISpecLanguageID below uses 0 as
                    // well.
                    _ISpecReport.ReportID = Utility.ConvertNull(reader["ReportID"], 0);
                }
                #endregion

                #region + ISpecLanguageID +
                if (Utility.HasColumn(reader, "ISpecLanguageID"))
                {
                    _ISpecReport.ISpecLanguageID = Utility.ConvertNull(reader["ISpecLanguageID"], 0);
                }
                #endregion

                #region + ReportName +
                if (Utility.HasColumn(reader, "ReportName"))
                {
                    // The text columns use string.Empty as their fallback, while an absent column
                    // leaves the property null.
                    _ISpecReport.ReportName = Utility.ConvertNull(reader["ReportName"], string.Empty);
                }
                #endregion

                #region + ReportDescription +
                if (Utility.HasColumn(reader, "ReportDescription"))
                {
                    _ISpecReport.ReportDescription = Utility.ConvertNull(reader["ReportDescription"], string.Empty);
                }
                #endregion

                #region + IsExcel +
                if (Utility.HasColumn(reader, "IsExcel"))
                {
                    _ISpecReport.IsExcel = Utility.ConvertNull(reader["IsExcel"], false);
                }
                #endregion

                #region + IsAdmin +
                if (Utility.HasColumn(reader, "IsAdmin"))
                {
                    _ISpecReport.IsAdmin = Utility.ConvertNull(reader["IsAdmin"], false);
                }
                #endregion

                #region + IsActive +
                // IsActive uses true as its fallback, unlike IsExcel and IsAdmin. If the column is
                // absent, though, IsActive stays false, because the constructor does not set it.
                if (Utility.HasColumn(reader, "IsActive"))
                {
                    _ISpecReport.IsActive = Utility.ConvertNull(reader["IsActive"], true);
                }
                #endregion

                return _ISpecReport;
            }
            catch
            {
                // A null return marks any failure to read the row. Nothing about the error is
                // kept.
                return null;
            }
        }

        /// <summary>
        /// Produces a pipe-separated summary that includes the number of report options. The ?.
        /// means a null ReportOptions list prints an empty Options value instead of throwing. For
        /// example, ID 4 named Summary with two options prints "ReportID: 4|Name:
        /// [Summary]|IsExcel: False|IsAdmin: False|IsActive: False|Options: 2".
        /// </summary>
        public override string ToString()
        {
            return string.Format("ReportID: {0}|Name: [{1}]|IsExcel: {2}|IsAdmin: {3}|IsActive: {4}|Options: {5}",
                                    this.ReportID, this.ReportName, this.IsExcel, this.IsAdmin, this.IsActive, this.ReportOptions?.Count);
        }
        #endregion
    }
}
