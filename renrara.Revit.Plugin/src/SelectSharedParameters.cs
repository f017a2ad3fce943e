/*
 * Runs a dialog that picks the names and the group under which the plugin's opening parameters are
 * kept for a project, either typed in by hand or picked from definitions in the Revit shared
 * parameter file. On load the form copies the current names from ProjectDetails into the text
 * boxes, fills the built-in group list, and reads the shared parameter file into GroupMapping,
 * whose groups then feed four definition combo boxes. The two radio buttons decide which panel is
 * enabled and, on OK, whether UpdateCustomParameterNames or UpdateSharedParameterData copies the
 * choice back into ProjectDetails. Each changed value is audited and sets UncommittedChanges, and
 * the form closes with OK only when the chosen update did not return Cancel or Abort.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace renrara.Revit.Plugin
{
    public partial class SelectSharedParameters : XtraForm
    {
        /// <summary>
        /// The parameterless constructor only builds the controls; the working constructor chains
        /// to it, so the controls exist before the document and project are stored.
        /// </summary>
        public SelectSharedParameters()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both arguments are needed before the form is shown, because the Load handler reads
        /// ProjectDetails and LoadSharedParameters reads RevitDoc without null checks; a null here
        /// ends the load in its outer catch.
        /// </summary>
        public SelectSharedParameters(UIDocument doc, Project proj) : this()
        {
            RevitDoc = doc;
            ProjectDetails = proj;
        }

        /// <summary>
        /// Supplies the Revit application whose shared parameter file LoadSharedParameters opens.
        /// </summary>
        internal UIDocument RevitDoc { get; set; }
        /// <summary>
        /// The project settings this dialog reads on load and writes back on OK; it is changed in
        /// place, not copied.
        /// </summary>
        internal Project ProjectDetails { get; set; }
        /// <summary>
        /// Starts false and is set true whenever an update method, or the prefix copy in
        /// btnOK_Click, changes a value in ProjectDetails.
        /// </summary>
        internal bool UncommittedChanges = false;

        /// <summary>
        /// The Old* names are a snapshot of ProjectDetails taken in the Load handler, before any
        /// edit.
        /// </summary>
        internal string OldIronParameterName { get; set; }
        internal string OldHWSetParameterName { get; set; }
        internal string OldDoorLinkName { get; set; }
        internal string OldHandingName { get; set; }
        /// <summary>
        /// Holds the ID of the group selected right after load, as a string;
        /// cmbParameterGroup_SelectedIndexChanged compares the current selection against it.
        /// </summary>
        internal string OldGroupName { get; set; }

        /// <summary>
        /// Filled by LoadSharedParameters with only those file groups whose names parse as a
        /// BuiltInParameterGroup.
        /// </summary>
        internal List<DefinitionGroup> SharedGroups { get; set; }
        /// <summary>
        /// Maps each accepted built-in group to its group in the shared parameter file;
        /// cmbSharedGroup's selected ID is cast back to the enum to look up the definitions here.
        /// </summary>
        internal Dictionary<BuiltInParameterGroup, DefinitionGroup> GroupMapping;

        /// <summary>
        /// True when the hand-typed names panel is the active mode.
        /// </summary>
        internal bool IsCustom { get { return rbCustom.Checked; } }

        /// <summary>
        /// Switches the dialog to the existing-shared-parameter mode, for example before it is
        /// shown.
        /// </summary>
        internal void SetSharedGroup()
        {
            // Checking rbExisting clears rbCustom because both sit directly on the form, and that
            // change raises rbCustom_CheckedChanged, which swaps which group box is enabled.
            rbExisting.Checked = true;
            rbCustom.Checked = false;
        }

        /// <summary>
        /// Only rbCustom is wired, but since the two radio buttons exclude each other any switch
        /// changes rbCustom and lands here.
        /// </summary>
        private void rbCustom_CheckedChanged(object sender, EventArgs e)
        {
            // Exactly one of the two panels is enabled at a time; the designer starts with
            // rbCustom checked and grpExisting disabled to match.
            grpParameters.Enabled = rbCustom.Checked;
            grpExisting.Enabled = !rbCustom.Checked;
        }

        // List of user assignable param groups - this is an arbitrary determination, not helping Revit - they assign to things that are not writable
        private List<BuiltInParameterGroup> GetUserAssignableBuiltInParameterGroups()
        {
            try
            {
                // The values are cast from raw integers plus INVALID; their order does not matter
                // because the Load handler sorts the resulting entries by label before binding.
                return new List<BuiltInParameterGroup>()
                {
                    (BuiltInParameterGroup)(-5000161),
                    (BuiltInParameterGroup)(-5000191),
                    (BuiltInParameterGroup)(-5000145),
                    (BuiltInParameterGroup)(-5000119),
                    (BuiltInParameterGroup)(-5000103),
                    (BuiltInParameterGroup)(-5000175),
                    (BuiltInParameterGroup)(-5000101),
                    (BuiltInParameterGroup)(-5000206),
                    (BuiltInParameterGroup)(-5000174),
                    (BuiltInParameterGroup)(-5000124),
                    (BuiltInParameterGroup)(-5000125),
                    (BuiltInParameterGroup)(-5000130),
                    (BuiltInParameterGroup)(-5000129),
                    (BuiltInParameterGroup)(-5000148),
                    (BuiltInParameterGroup)(-5000211),
                    (BuiltInParameterGroup)(-5000173),
                    (BuiltInParameterGroup)(-5000104),
                    (BuiltInParameterGroup)(-5000157),
                    (BuiltInParameterGroup)(-5000100),
                    (BuiltInParameterGroup)(-5000131),
                    (BuiltInParameterGroup)(-5000143),
                    (BuiltInParameterGroup)(-5000105),
                    (BuiltInParameterGroup)(-5000113),
                    (BuiltInParameterGroup)(-5000127),
                    (BuiltInParameterGroup)(-5000126),
                    (BuiltInParameterGroup)(-5000165),
                    (BuiltInParameterGroup)(-5000212),
                    BuiltInParameterGroup.INVALID,
                    (BuiltInParameterGroup)(-5000187),
                    (BuiltInParameterGroup)(-5000114),
                    (BuiltInParameterGroup)(-5000159),
                    (BuiltInParameterGroup)(-5000111),
                    (BuiltInParameterGroup)(-5000213),
                    (BuiltInParameterGroup)(-5000144),
                    (BuiltInParameterGroup)(-5000216),
                    (BuiltInParameterGroup)(-5000214),
                    (BuiltInParameterGroup)(-5000214),
                    (BuiltInParameterGroup)(-5000205),
                    (BuiltInParameterGroup)(-5000160),
                    (BuiltInParameterGroup)(-5000112),
                    (BuiltInParameterGroup)(-5000128),
                    (BuiltInParameterGroup)(-5000123),
                    (BuiltInParameterGroup)(-5000149),
                    (BuiltInParameterGroup)(-5000186)
                };
            }
            catch (Exception ex)
            {
                // A null return makes the Load handler fall back to every BuiltInParameterGroup
                // value.
                RevitLogger.Log("Fetching user assignable built in category groups failed.", ex);
                return null;
            }
        }

        /// <summary>
        /// Reads the shared parameter file and binds cmbSharedGroup, which raises
        /// cmbSharedGroup_SelectedIndexChanged and fills the four definition combos from
        /// GroupMapping.
        /// </summary>
        private void LoadSharedParameters()
        {
            try
            {
                // If no file can be had the method stops before SharedGroups and GroupMapping are
                // created, so they stay as they were.
                DefinitionFile dFile = RevitHelper.GetOrCreateSharedParameterFile(RevitDoc.Application.Application);
                if (dFile == null)
                {
                    RevitLogger.LogInfo("Unable to retrieve the Shared Parameters file. Unable to continue.");
                    return;
                }

                // All three collections are rebuilt from scratch on each call, so their contents
                // always match the same file read.
                SharedGroups = new List<DefinitionGroup>();
                List<Options.IDDescription> groups = new List<Options.IDDescription>();
                GroupMapping = new Dictionary<BuiltInParameterGroup, DefinitionGroup>();

                foreach (DefinitionGroup group in dFile.Groups)
                {
                    // Enum.Parse is case-sensitive by default, so a group whose name is not
                    // spelled exactly like an enum member throws and is skipped by the continue
                    // below.
                    BuiltInParameterGroup bipg = BuiltInParameterGroup.INVALID;
                    try
                    {
                        bipg = (BuiltInParameterGroup)Enum.Parse(typeof(BuiltInParameterGroup), group.Name);
                    }
                    catch
                    {
                        continue;
                    }

                    // A group parsing to INVALID is left out as well, so only real built-in groups
                    // reach the combo box and the mapping.
                    if (bipg != BuiltInParameterGroup.INVALID)
                    {
                        // This is a build in parameter group - it's acceptable
                        groups.Add(new Options.IDDescription((int)bipg, LabelUtils.GetLabelFor(bipg)));
                        SharedGroups.Add(group);
                        // Dictionary.Add throws on a repeated key, so two file groups parsing to
                        // the same value end the load in the outer catch before cmbSharedGroup is
                        // bound.
                        GroupMapping.Add(bipg, group);
                    }
                }

                // Shared Parameter Groups / Categories
                cmbSharedGroup.DisplayMember = "Description";
                // The combo shows the Revit label of each group and keeps its integer enum value
                // as the ID, which is what GroupMapping is keyed by after a cast.
                cmbSharedGroup.ValueMember = "ID";
                // Binding a non-empty list selects its first item, which triggers the definition
                // load for that group.
                cmbSharedGroup.DataSource = groups;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("LoadSharedParameters()", ex);
            }
        }

        /// <summary>
        /// Fills both panels from ProjectDetails; the inner try blocks keep a failure in the group
        /// list or the shared file from stopping the rest of the load.
        /// </summary>
        private void SelectSharedParameters_Load(object sender, EventArgs e)
        {
            try
            {
                // These snapshots must be taken before any control is edited so that they hold the
                // values the form opened with.
                OldHWSetParameterName = ProjectDetails.HardwareSetParameterName;
                OldIronParameterName = ProjectDetails.IronmongeryParameterName;
                OldDoorLinkName = ProjectDetails.DoorLinkParameterName;
                OldHandingName = ProjectDetails.HandingParameterName;

                // Initialize Custom Fields
                txtHWSetName.Text = ProjectDetails.HardwareSetParameterName;
                txtIronmongeryName.Text = ProjectDetails.IronmongeryParameterName;
                txtDoorLink.Text = ProjectDetails.DoorLinkParameterName;
                txtHanding.Text = ProjectDetails.HandingParameterName;
                // The prefix box is filled here as well as in the designer, so the project's own
                // prefix replaces the designer's default text.
                txtItemGroupPrefix.Text = ProjectDetails.MultipleParameterPrefix;

                try
                {
                    // Only ALLOW user assignable BuiltInParameterCategories
                    List<Options.IDDescription> groups = new List<Options.IDDescription>();
                    // The fixed list is used when available; the enum fallback offers every group
                    // Revit defines.
                    List<BuiltInParameterGroup> assignableGroups = GetUserAssignableBuiltInParameterGroups();
                    if (assignableGroups == null)
                    {
                        // Fallback: All groups
                        assignableGroups = Enum.GetValues(typeof(BuiltInParameterGroup)).Cast<BuiltInParameterGroup>().ToList();
                    }

                    foreach (BuiltInParameterGroup bpg in assignableGroups)
                    {
                        // Each entry pairs the integer enum value with Revit's display label from
                        // LabelUtils, matching the shape used for cmbSharedGroup.
                        groups.Add(new Options.IDDescription((int)bpg, LabelUtils.GetLabelFor(bpg)));
                    }

                    // Sorted by label for the drop-down, so positions in the list no longer follow
                    // the source order and the selection below has to be found by ID.
                    groups = groups.OrderBy(match => match.Description).ToList();

                    cmbParameterGroup.DisplayMember = "Description";
                    cmbParameterGroup.ValueMember = "ID";
                    cmbParameterGroup.DataSource = groups;

                    // See if the renrara Group Name is a builtin group - and set the values accordingly
                    int builtInGroupID = -1;
                    // RenraraGroupName holds a group ID as text; an empty value skips TryParse and
                    // keeps -1, while a non-numeric one such as "abc" makes TryParse write 0, so
                    // it is reset to -1 on the next line.
                    if (!string.IsNullOrEmpty(ProjectDetails.RenraraGroupName) && !int.TryParse(ProjectDetails.RenraraGroupName, out builtInGroupID))
                    {
                        builtInGroupID = -1;
                    }

                    // Stays -1 when the wanted ID is not in the list, in which case the combo
                    // keeps the first item it selected on binding.
                    int selectionIndex = -1;
                    if (builtInGroupID == -1)
                    {
                        // We have a shared parameter group - as this hasn't been initialized yet (custom) - use default group
                        selectionIndex = groups.FindIndex(match => match.ID == -5000103);
                    }
                    else
                    {
                        // Perhaps this is from an upgrade while staying in the custom tab - we can load it, but then on OK we need to clear upgrade to force a 'set'
                        // Or the user has been using a built-in parameter id and has selected it - in which case we should update the cmb
                        selectionIndex = groups.FindIndex(match => match.ID == builtInGroupID);
                    }

                    // A missing ID leaves the selection untouched instead of clearing it.
                    if (selectionIndex > -1)
                    {
                        cmbParameterGroup.SelectedIndex = selectionIndex;
                    }

                    // Records whichever group ends up selected; with an empty list SelectedItem is
                    // null and the cast throws into the catch below, which disables the combo.
                    OldGroupName = ((Options.IDDescription)cmbParameterGroup.SelectedItem).ID.ToString();

                    // The handler is attached only after the initial selection is set, so loading
                    // the form does not run it and change the enabled state of the name boxes.
                    cmbParameterGroup.SelectedIndexChanged += cmbParameterGroup_SelectedIndexChanged;
                }
                catch (Exception ex)
                {
                    // Some corruption or another error occurred - we should not allow this one
                    RevitLogger.Log("renrara Group Name loading encountered an error - Disabling drop down", ex);
                    // The combo is disabled so that a broken group list cannot be chosen from.
                    cmbParameterGroup.Enabled = false;
                    System.Windows.Forms.MessageBox.Show("renrara Group Name is unavailable due to an unexpected load error.\nError message: " + ex.Message, "Unexpected Load Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }

                try
                {
                    // Runs after the custom panel is filled, so a missing or unreadable shared
                    // parameter file leaves only the existing-group panel empty.
                    LoadSharedParameters();
                }
                catch
                {
                    // do nothing
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Unknown error initializing form", ex);
            }
        }

        /// <summary>
        /// Re-enables the ironmongery and hardware set name boxes only while the selection is the
        /// group that was chosen when the form loaded; any other group disables them, and the door
        /// link and handing boxes are not touched.
        /// </summary>
        private void cmbParameterGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Options.IDDescription sel = (Options.IDDescription)cmbParameterGroup.SelectedItem;
                // OldGroupName always comes from an ID, so Convert.ToInt32 normally succeeds; if
                // it or the cast throws, control falls through to disabling the boxes.
                if (!string.IsNullOrEmpty(OldGroupName) && sel.ID == Convert.ToInt32(OldGroupName))
                {
                    // Used when group was not custom initially (user changes to own) and they need to get back to original to
                    // avoid having to update existing ties
                    txtHWSetName.Enabled = true;
                    txtIronmongeryName.Enabled = true;
                    return;
                }
            }
            catch
            {
                // do nothing and leave parameter name boxes disabled
            }

            // Standard operation - disable
            txtHWSetName.Enabled = false;
            txtIronmongeryName.Enabled = false;
        }

        /// <summary>
        /// Rebuilds the four definition combos from the chosen file group and preselects the
        /// definitions whose names match the project's current names.
        /// </summary>
        private void cmbSharedGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Options.IDDescription sharedGroup = (Options.IDDescription)cmbSharedGroup.SelectedItem;
                // A null selection happens while the combo is being rebound; the combos keep their
                // previous lists.
                if (sharedGroup == null) return;

                // Four separate lists with the same contents are needed because combo boxes bound
                // to one list share its position in the binding context and would all move
                // together.
                List<ExternalDefinition> irons = new List<ExternalDefinition>();
                List<ExternalDefinition> hwSets = new List<ExternalDefinition>();
                List<ExternalDefinition> doorLinks = new List<ExternalDefinition>();
                List<ExternalDefinition> handings = new List<ExternalDefinition>();

                // The selected ID is cast back to the enum to find the file group; a group missing
                // from the mapping leaves the combos as they were.
                if (!GroupMapping.ContainsKey((BuiltInParameterGroup)sharedGroup.ID))
                {
                    // Does not contain group
                    return;
                }

                // Every definition in the file group is cast to ExternalDefinition and added to
                // all four lists in the same order.
                foreach (ExternalDefinition definition in GroupMapping[(BuiltInParameterGroup)sharedGroup.ID].Definitions)
                {
                    irons.Add(definition);
                    hwSets.Add(definition);
                    doorLinks.Add(definition);
                    handings.Add(definition);
                }

                // The combos show each definition's name and keep its GUID as the value, but the
                // update code below reads the name.
                cmbSharedIronmongery.DisplayMember = "Name";
                cmbSharedIronmongery.ValueMember = "GUID";
                cmbSharedIronmongery.DataSource = irons;

                try
                {
                    // Matching is by exact name, so a project name absent from the group leaves
                    // the first definition, which binding selected, in place.
                    int ironIndex = irons.FindIndex(match => match.Name == ProjectDetails.IronmongeryParameterName);
                    if (ironIndex > -1)
                    {
                        cmbSharedIronmongery.SelectedIndex = ironIndex;
                    }
                }
                catch
                {
                    // do nothing
                }

                // The hardware set, door link and handing combos follow the same
                // bind-then-preselect steps as the ironmongery one.
                cmbSharedHardware.DisplayMember = "Name";
                cmbSharedHardware.ValueMember = "GUID";
                cmbSharedHardware.DataSource = hwSets;

                try
                {
                    int hwIndex = hwSets.FindIndex(match => match.Name == ProjectDetails.HardwareSetParameterName);
                    if (hwIndex > -1)
                    {
                        cmbSharedHardware.SelectedIndex = hwIndex;
                    }
                }
                catch
                {
                    // do nothing
                }

                cmbSharedDoorLink.DisplayMember = "Name";
                cmbSharedDoorLink.ValueMember = "GUID";
                cmbSharedDoorLink.DataSource = doorLinks;

                try
                {
                    int doorLinkIndex = doorLinks.FindIndex(match => match.Name == ProjectDetails.DoorLinkParameterName);
                    if (doorLinkIndex > -1)
                    {
                        cmbSharedDoorLink.SelectedIndex = doorLinkIndex;
                    }
                }
                catch
                {
                    // do nothing
                }

                cmbSharedHanding.DisplayMember = "Name";
                cmbSharedHanding.ValueMember = "GUID";
                cmbSharedHanding.DataSource = handings;

                try
                {
                    int handingIndex = doorLinks.FindIndex(match => match.Name == ProjectDetails.HandingParameterName);
                    if (handingIndex > -1)
                    {
                        cmbSharedHanding.SelectedIndex = handingIndex;
                    }
                }
                catch
                {
                    // do nothing
                }


            }
            catch (Exception ex)
            {
                RevitLogger.Log("cmbSharedGroup_SelectedIndexChanged()", ex);
            }
        }

        /// <summary>
        /// Copies the typed names, the prefix check and the selected built-in group ID into
        /// ProjectDetails after the user agrees to the data-loss warning; it returns Cancel on No,
        /// Abort on any exception, and OK otherwise.
        /// </summary>
        internal System.Windows.Forms.DialogResult UpdateCustomParameterNames()
        {
            // Prompt for the name change results in deleted data across project
            if (System.Windows.Forms.MessageBox.Show("Changing these parameter names will remove any data that may exist in them currently.\n\nContinue?", "Parameter Data Loss", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
            {
                // Nothing in ProjectDetails has been changed yet when the user declines here.
                return System.Windows.Forms.DialogResult.Cancel;
            }

            try
            {
                // Each value is written only when it differs, and its audit entry records the old
                // and new text before the assignment overwrites the old one.
                if (txtIronmongeryName.Text != ProjectDetails.IronmongeryParameterName)
                {
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, String.Format("Ironmongery Parameter Name: [{0}] -> [{1}]", ProjectDetails.IronmongeryParameterName, txtIronmongeryName.Text));
                    ProjectDetails.IronmongeryParameterName = txtIronmongeryName.Text;
                    UncommittedChanges = true;
                }
                if (txtHWSetName.Text != ProjectDetails.HardwareSetParameterName)
                {
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, String.Format("Hardware Set Parameter Name: [{0}] -> [{1}]", ProjectDetails.HardwareSetParameterName, txtHWSetName.Text));
                    ProjectDetails.HardwareSetParameterName = txtHWSetName.Text;
                    UncommittedChanges = true;
                }
                if (txtDoorLink.Text != ProjectDetails.DoorLinkParameterName)
                {
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, String.Format("Door Link Parameter Name: [{0}] -> [{1}]", ProjectDetails.DoorLinkParameterName, txtDoorLink.Text));
                    ProjectDetails.DoorLinkParameterName = txtDoorLink.Text;
                    UncommittedChanges = true;
                }
                if (txtHanding.Text != ProjectDetails.HandingParameterName)
                {
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, String.Format("Door Handing Parameter Name: [{0}] -> [{1}]", ProjectDetails.HandingParameterName, txtHanding.Text));
                    ProjectDetails.HandingParameterName = txtHanding.Text;
                    UncommittedChanges = true;
                }
                if (txtItemGroupPrefix.Text != ProjectDetails.MultipleParameterPrefix)
                {
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, String.Format("Item Prefix: [{0}] -> [{1}]", ProjectDetails.MultipleParameterPrefix, txtItemGroupPrefix.Text));
                    ProjectDetails.HandingParameterName = txtHanding.Text;
                    UncommittedChanges = true;
                }

                // The group is stored as the string form of its integer ID, for example ID 42
                // becomes "42", which the Load handler parses back with int.TryParse.
                Options.IDDescription sel = (Options.IDDescription)cmbParameterGroup.SelectedItem;
                // A null selection, as when the combo was disabled on a load error, makes this
                // throw and the method return Abort; values already written above stay written.
                if (sel.ID.ToString() != ProjectDetails.RenraraGroupName)
                {
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, String.Format("Group Name Change: [{0}] -> [{1}]", ProjectDetails.RenraraGroupName, sel.ID));
                    ProjectDetails.RenraraGroupName = sel.ID.ToString();
                    UncommittedChanges = true;
                }

                return System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Update Custom renrara Parameters", ex);
                return System.Windows.Forms.DialogResult.Abort;
            }
        }

        /// <summary>
        /// Same confirm, audit and write steps as UpdateCustomParameterNames, but the names come
        /// from the selected shared definitions and the group from cmbSharedGroup; only the
        /// definition names, not their GUIDs, are stored in ProjectDetails.
        /// </summary>
        internal System.Windows.Forms.DialogResult UpdateSharedParameterData()
        {
            // Prompt for the name change results in deleted data across project
            if (System.Windows.Forms.MessageBox.Show("Changing these parameter names will remove any data that may exist in them currently.\n\nContinue?", "Parameter Data Loss", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
            {
                return System.Windows.Forms.DialogResult.Cancel;
            }

            try
            {
                // Update Selected Shared Parameters
                ExternalDefinition iron = (ExternalDefinition)cmbSharedIronmongery.SelectedItem;
                ExternalDefinition hws = (ExternalDefinition)cmbSharedHardware.SelectedItem;
                ExternalDefinition doorlink = (ExternalDefinition)cmbSharedDoorLink.SelectedItem;
                ExternalDefinition handing = (ExternalDefinition)cmbSharedHanding.SelectedItem;
                Options.IDDescription sharedGroup = (Options.IDDescription)cmbSharedGroup.SelectedItem;

                // Without a chosen group nothing is written and Cancel keeps the dialog open.
                if (sharedGroup == null)
                {
                    return System.Windows.Forms.DialogResult.Cancel;
                }

                // A group with no definitions leaves these combos with no selection, so the null
                // item throws here and the method returns Abort.
                if (iron.Name != ProjectDetails.IronmongeryParameterName)
                {
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, String.Format("Ironmongery Parameter Name: [{0}] -> [{1}]", ProjectDetails.IronmongeryParameterName, iron.Name));
                    ProjectDetails.IronmongeryParameterName = iron.Name;
                    UncommittedChanges = true;
                }
                if (hws.Name != ProjectDetails.HardwareSetParameterName)
                {
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, String.Format("Hardware Set Parameter Name: [{0}] -> [{1}]", ProjectDetails.HardwareSetParameterName, hws.Name));
                    ProjectDetails.HardwareSetParameterName = hws.Name;
                    UncommittedChanges = true;
                }
                if (doorlink.Name != ProjectDetails.DoorLinkParameterName)
                {
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, String.Format("Door Link Parameter Name: [{0}] -> [{1}]", ProjectDetails.DoorLinkParameterName, doorlink.Name));
                    ProjectDetails.DoorLinkParameterName = doorlink.Name;
                    UncommittedChanges = true;
                }
                if (handing.Name != ProjectDetails.HandingParameterName)
                {
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, String.Format("Door Handing Parameter Name: [{0}] -> [{1}]", ProjectDetails.HandingParameterName, handing.Name));
                    ProjectDetails.HandingParameterName = handing.Name;
                    UncommittedChanges = true;
                }

                // The ID is the built-in group value parsed from the file group's name, stored as
                // text in the same format the custom path uses.
                if (sharedGroup.ID.ToString() != ProjectDetails.RenraraGroupName)
                {
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, String.Format("Group Name Change: [{0}] -> [{1}]", ProjectDetails.RenraraGroupName, sharedGroup.ID));
                    ProjectDetails.RenraraGroupName = sharedGroup.ID.ToString();
                    UncommittedChanges = true;
                }

                return System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Set Shared Parameters", ex);
                return System.Windows.Forms.DialogResult.Abort;
            }
        }

        /// <summary>
        /// Runs the custom update on its own, ignoring the result and leaving the dialog open.
        /// </summary>
        private void btnUpdateParameters_Click(object sender, EventArgs e)
        {
            UpdateCustomParameterNames();
        }

        /// <summary>
        /// Runs the shared update on its own, ignoring the result and leaving the dialog open.
        /// </summary>
        private void btnSetShared_Click(object sender, EventArgs e)
        {
            UpdateSharedParameterData();
        }

        /// <summary>
        /// Picks the update for the active mode, applies the item group prefix, and closes the form
        /// with OK unless the update was declined or failed.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.None;
            if (rbCustom.Checked)
            {
                result = UpdateCustomParameterNames();
            }
            else
            {
                result = UpdateSharedParameterData();
            }

            // The prefix is compared and copied independently of which mode was used.
            if (ProjectDetails.MultipleParameterPrefix != txtItemGroupPrefix.Text)
            {
                ProjectDetails.MultipleParameterPrefix = txtItemGroupPrefix.Text;
                UncommittedChanges = true;
            }

            // Returning without setting DialogResult keeps the modal form open so the user can
            // adjust or cancel.
            if (result == System.Windows.Forms.DialogResult.Cancel || result == System.Windows.Forms.DialogResult.Abort)
            {
                return;
            }

            // Setting DialogResult on a modal form closes it and hands OK back to the caller of
            // ShowDialog.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
