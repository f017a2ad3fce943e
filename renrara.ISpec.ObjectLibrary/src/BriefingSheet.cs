/*
 * Models a project briefing sheet: project-level settings plus six hardware sections. Each section
 * is a BriefBase subclass that adds its own string fields to the shared SpecialInstructions. The
 * constructor creates every section so Extract can write into them at once. XmlSerializer writes
 * the sections as child elements with their strings as attributes. Extract maps one flat data
 * reader row onto this tree, choosing the section from the prefix of each column name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable()]
    public sealed class BriefingSheet
    {
        /// <summary>
        /// The sections must exist before Extract runs. Assignments such as o.Keying.LeverLocks
        /// would throw NullReferenceException on a null section, and Extract's catch would then end
        /// the read early. Standard and budget both start at None.
        /// </summary>
        public BriefingSheet()
        {
            ProjectStandard = ProjectStandard.None;
            ProjectBudget = ProjectBudget.None;

            Keying = new BriefKeying();
            Handles = new BriefHandles();
            Bathrooms = new BriefBathrooms();
            DoorControl = new BriefDoorControl();
            EscapeHardware = new BriefEscapeHardware();
            OtherDivisions = new BriefOther();
        }

        #region Main

        [XmlAttribute()]
        public long ProjectID { get; set; }

        /// <summary>
        /// Stays false when the column is missing, but Extract passes true as the fallback when the
        /// column is present.
        /// </summary>
        [XmlAttribute()]
        public bool IsManualCapture { get; set; }

        [XmlAttribute()]
        public string AttachmentLocation { get; set; }

        [XmlAttribute()]
        public ProjectStandard ProjectStandard { get; set; }

        [XmlAttribute()]
        public ProjectBudget ProjectBudget { get; set; }

        #endregion

        /// <summary>
        /// Serialized as a child element named Keying with its strings as attributes, and likewise
        /// for the other five section properties.
        /// </summary>
        [XmlElement()]
        public BriefKeying Keying { get; set; }

        [XmlElement()]
        public BriefHandles Handles { get; set; }

        [XmlElement()]
        public BriefBathrooms Bathrooms { get; set; }

        [XmlElement()]
        public BriefDoorControl DoorControl { get; set; }

        [XmlElement()]
        public BriefEscapeHardware EscapeHardware { get; set; }

        [XmlElement()]
        public BriefOther OtherDivisions { get; set; }

        /// <summary>
        /// Reads only the columns listed in availableColumns and leaves the rest at their
        /// constructor defaults. Prefixes map to sections: Keying_ to Keying, Handles_ to Handles,
        /// Bathrooms_ to Bathrooms, DoorControl_ to DoorControl, Escape_ to EscapeHardware, and
        /// Other_ to OtherDivisions.
        /// </summary>
        public static BriefingSheet Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            // Built before the try, so a failure partway through still leaves a non-null object
            // holding every value read before the exception.
            BriefingSheet o = new BriefingSheet();
            try
            {
                if (availableColumns.Contains("ProjectID"))
                    o.ProjectID = Utility.ConvertNull<long>(reader["ProjectID"], 0);

                if (availableColumns.Contains("IsManualCapture"))
                    o.IsManualCapture = Utility.ConvertNull<bool>(reader["IsManualCapture"], true);

                if (availableColumns.Contains("AttachmentLocation"))
                    o.AttachmentLocation = Utility.ConvertNull<string>(reader["AttachmentLocation"], string.Empty);

                // Both enums are read as a byte and cast directly, so a stored number with no
                // matching member still gives an enum value holding that number.
                if (availableColumns.Contains("ProjectStandard"))
                    o.ProjectStandard = (ProjectStandard)Utility.ConvertNull<byte>(reader["ProjectStandard"], 0);

                if (availableColumns.Contains("ProjectBudget"))
                    o.ProjectBudget = (ProjectBudget)Utility.ConvertNull<byte>(reader["ProjectBudget"], 0);

                if (availableColumns.Contains("Keying_LeverLocks"))
                    o.Keying.LeverLocks = Utility.ConvertNull<string>(reader["Keying_LeverLocks"], string.Empty);

                if (availableColumns.Contains("Keying_KeyToDiffer"))
                    o.Keying.KeyToDiffer = Utility.ConvertNull<string>(reader["Keying_KeyToDiffer"], string.Empty);

                if (availableColumns.Contains("Keying_KeyedAlike"))
                    o.Keying.KeyedAlike = Utility.ConvertNull<string>(reader["Keying_KeyedAlike"], string.Empty);

                if (availableColumns.Contains("Keying_Masterkey"))
                    o.Keying.Masterkey = Utility.ConvertNull<string>(reader["Keying_Masterkey"], string.Empty);

                if (availableColumns.Contains("Keying_GrandMasterkey"))
                    o.Keying.GrandMasterkey = Utility.ConvertNull<string>(reader["Keying_GrandMasterkey"], string.Empty);

                if (availableColumns.Contains("Keying_GreatGrandMasterkey"))
                    o.Keying.GreatGrandMasterkey = Utility.ConvertNull<string>(reader["Keying_GreatGrandMasterkey"], string.Empty);

                // Every section's column ends in the singular SpecialInstruction, while the
                // inherited property is the plural SpecialInstructions.
                if (availableColumns.Contains("Keying_SpecialInstruction"))
                    o.Keying.SpecialInstructions = Utility.ConvertNull<string>(reader["Keying_SpecialInstruction"], string.Empty);

                if (availableColumns.Contains("Handles_TimberLever"))
                    o.Handles.TimberLever = Utility.ConvertNull<string>(reader["Handles_TimberLever"], string.Empty);

                if (availableColumns.Contains("Handles_AluminiumLever"))
                    o.Handles.AluminiumLever = Utility.ConvertNull<string>(reader["Handles_AluminiumLever"], string.Empty);

                if (availableColumns.Contains("Handles_TimberPull"))
                    o.Handles.TimberPull = Utility.ConvertNull<string>(reader["Handles_TimberPull"], string.Empty);

                if (availableColumns.Contains("Handles_Aluminium"))
                    o.Handles.Aluminium = Utility.ConvertNull<string>(reader["Handles_Aluminium"], string.Empty);

                if (availableColumns.Contains("Handles_SpecialInstruction"))
                    o.Handles.SpecialInstructions = Utility.ConvertNull<string>(reader["Handles_SpecialInstruction"], string.Empty);

                if (availableColumns.Contains("Bathrooms_Cubicles"))
                    o.Bathrooms.Cubicles = Utility.ConvertNull<string>(reader["Bathrooms_Cubicles"], string.Empty);

                if (availableColumns.Contains("Bathrooms_Entrances"))
                    o.Bathrooms.Entrances = Utility.ConvertNull<string>(reader["Bathrooms_Entrances"], string.Empty);

                if (availableColumns.Contains("Bathrooms_SpecialInstruction"))
                    o.Bathrooms.SpecialInstructions = Utility.ConvertNull<string>(reader["Bathrooms_SpecialInstruction"], string.Empty);

                if (availableColumns.Contains("DoorControl_RackAndPinion"))
                    o.DoorControl.RackAndPinion = Utility.ConvertNull<string>(reader["DoorControl_RackAndPinion"], string.Empty);

                if (availableColumns.Contains("DoorControl_CamAction"))
                    o.DoorControl.CamAction = Utility.ConvertNull<string>(reader["DoorControl_CamAction"], string.Empty);

                if (availableColumns.Contains("DoorControl_Concealed"))
                    o.DoorControl.Concealed = Utility.ConvertNull<string>(reader["DoorControl_Concealed"], string.Empty);

                if (availableColumns.Contains("DoorControl_Magnets"))
                    o.DoorControl.Magnets = Utility.ConvertNull<string>(reader["DoorControl_Magnets"], string.Empty);

                if (availableColumns.Contains("DoorControl_SpecialInstruction"))
                    o.DoorControl.SpecialInstructions = Utility.ConvertNull<string>(reader["DoorControl_SpecialInstruction"], string.Empty);

                if (availableColumns.Contains("Escape_PanicBar"))
                    o.EscapeHardware.PanicBar = Utility.ConvertNull<string>(reader["Escape_PanicBar"], string.Empty);

                if (availableColumns.Contains("Escape_SpecialInstruction"))
                    o.EscapeHardware.SpecialInstructions = Utility.ConvertNull<string>(reader["Escape_SpecialInstruction"], string.Empty);

                if (availableColumns.Contains("Other_GlassFittings"))
                    o.OtherDivisions.GlassFittings = Utility.ConvertNull<string>(reader["Other_GlassFittings"], string.Empty);

                if (availableColumns.Contains("Other_Automatics"))
                    o.OtherDivisions.Automatics = Utility.ConvertNull<string>(reader["Other_Automatics"], string.Empty);

                if (availableColumns.Contains("Other_AccessControl"))
                    o.OtherDivisions.AccessControl = Utility.ConvertNull<string>(reader["Other_AccessControl"], string.Empty);

                if (availableColumns.Contains("Other_Lodging"))
                    o.OtherDivisions.Lodging = Utility.ConvertNull<string>(reader["Other_Lodging"], string.Empty);

                if (availableColumns.Contains("Other_PhysicalAccess"))
                    o.OtherDivisions.PhysicalAccess = Utility.ConvertNull<string>(reader["Other_PhysicalAccess"], string.Empty);

                if (availableColumns.Contains("Other_WorkforceManagement"))
                    o.OtherDivisions.WorkforceManagement = Utility.ConvertNull<string>(reader["Other_WorkforceManagement"], string.Empty);

                if (availableColumns.Contains("Other_SpecialInstruction"))
                    o.OtherDivisions.SpecialInstructions = Utility.ConvertNull<string>(reader["Other_SpecialInstruction"], string.Empty);

            }
            catch (Exception ex)
            {
                // Failures are logged under the label ExtractBriefingSheet() rather than the
                // method's own name, and are not rethrown.
                ISpecLogger.Log("ExtractBriefingSheet()", ex);
            }

            return o;
        }
    }

    /// <summary>
    /// Base for all six briefing sections, giving each the free-text SpecialInstructions attribute.
    /// </summary>
    [Serializable()]
    public class BriefBase
    {
        [XmlAttribute()]
        public string SpecialInstructions { get; set; }
    }

    /// <summary>
    /// Filled from the Keying_ columns, one string per keying option.
    /// </summary>
    [Serializable()]
    public sealed class BriefKeying : BriefBase
    {
        [XmlAttribute()]
        public string LeverLocks { get; set; }

        [XmlAttribute()]
        public string KeyToDiffer { get; set; }

        [XmlAttribute()]
        public string KeyedAlike { get; set; }

        [XmlAttribute()]
        public string Masterkey { get; set; }

        [XmlAttribute()]
        public string GrandMasterkey { get; set; }

        [XmlAttribute()]
        public string GreatGrandMasterkey { get; set; }
    }

    /// <summary>
    /// Filled from the Handles_ columns; Aluminium reads Handles_Aluminium.
    /// </summary>
    [Serializable()]
    public sealed class BriefHandles : BriefBase
    {
        [XmlAttribute()]
        public string TimberLever { get; set; }

        [XmlAttribute()]
        public string AluminiumLever { get; set; }

        [XmlAttribute()]
        public string TimberPull { get; set; }

        [XmlAttribute()]
        public string Aluminium { get; set; }
    }

    /// <summary>
    /// Filled from the Bathrooms_ columns.
    /// </summary>
    [Serializable()]
    public sealed class BriefBathrooms : BriefBase
    {
        [XmlAttribute()]
        public string Cubicles { get; set; }

        [XmlAttribute()]
        public string Entrances { get; set; }
    }

    /// <summary>
    /// Filled from the DoorControl_ columns, one string per closer or magnet type.
    /// </summary>
    [Serializable()]
    public sealed class BriefDoorControl : BriefBase
    {
        [XmlAttribute()]
        public string RackAndPinion { get; set; }

        [XmlAttribute()]
        public string CamAction { get; set; }

        [XmlAttribute()]
        public string Concealed { get; set; }

        [XmlAttribute()]
        public string Magnets { get; set; }
    }

    /// <summary>
    /// Filled from the columns with the shorter Escape_ prefix.
    /// </summary>
    [Serializable()]
    public sealed class BriefEscapeHardware : BriefBase
    {
        [XmlAttribute()]
        public string PanicBar { get; set; }
    }

    /// <summary>
    /// Filled from the Other_ columns and stored in the sheet's OtherDivisions property.
    /// </summary>
    [Serializable()]
    public sealed class BriefOther : BriefBase
    {
        [XmlAttribute()]
        public string GlassFittings { get; set; }

        [XmlAttribute()]
        public string Automatics { get; set; }

        [XmlAttribute()]
        public string AccessControl { get; set; }

        [XmlAttribute()]
        public string Lodging { get; set; }

        [XmlAttribute()]
        public string PhysicalAccess { get; set; }

        [XmlAttribute()]
        public string WorkforceManagement { get; set; }
    }
}
