/*
 * Lets the user set the project's ironmongery, hardware set, door link and handing parameter
 * names, its group, and an item group prefix, either by typing names or by picking definitions
 * from an existing shared parameter group. The caller passes in a Project and the category, group,
 * mapping and dropdown lists, and the constructor and Load handler fill the controls from them.
 * The two radio buttons decide which group box is enabled. OK sends the edits to
 * UpdateCustomParameterNames or UpdateSharedParameterData to match. Accepted edits are written
 * straight onto the Project and flagged through UncommittedChanges.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors;
using renrara.Revit.ObjectLite;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace renrara.Revit.Plugin.Forms
{
    public partial class SelectSharedParameters : XtraForm
    {
        #region Class Constructor & Dependencies

        /// <summary>
        /// Set to true whenever an update path writes a changed value into ProjectDetails. Nothing
        /// in this class resets it, so it reports any change made since the form was built.
        /// </summary>
        internal bool UncommittedChanges;
        /// <summary>
        /// Maps each shared parameter group to its definitions. cmbSharedGroup_SelectedIndexChanged
        /// looks up the selected group here to fill the four definition combos.
        /// </summary>
        internal Dictionary<RevitCategory, RevitDefinitionGroup> GroupMapping;

        /// <summary>
        /// Runs InitializeComponent only. With this constructor alone, ProjectDetails stays null,
        /// so Load throws inside its outer try and the error is just logged.
        /// </summary>
        public SelectSharedParameters()
        {
            InitializeComponent();
        }

        public SelectSharedParameters(Project proj, List<RevitCategory> builtInCategories, List<RevitDefinitionGroup> sharedGroups,
                                      Dictionary<RevitCategory, RevitDefinitionGroup> groupMapping, List<IDDescription<string>> sharedGroupDropDown)
            : this()
        {
            // These properties are assigned before cmbSharedGroup is bound below, because binding
            // a non-empty list can raise its SelectedIndexChanged at once, and that handler reads
            // GroupMapping and ProjectDetails.
            ProjectDetails = proj;
            BuiltInCategories = builtInCategories;
            SharedGroups = sharedGroups;
            GroupMapping = groupMapping;
            SharedParameterDropDown = sharedGroupDropDown;
            // cmbSharedGroup keeps the list in the order the caller gave it. Load later replaces
            // SharedParameterDropDown with a sorted copy that only cmbParameterGroup uses, so the
            // two combos end up bound to separate lists.
            cmbSharedGroup.DisplayMember = "Description"; cmbSharedGroup.ValueMember = "ID"; cmbSharedGroup.DataSource = this.SharedParameterDropDown;
            
            txtItemGroupPrefix.Text = proj.MultipleParameterPrefix;
        }

        /// <summary>
        /// Hidden keeps the Windows Forms designer from writing these runtime-only properties into
        /// InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Project ProjectDetails { get; set; }
        /// <summary>
        /// Load records the project's names in these Old* properties before the user edits
        /// anything. Within this class, only OldGroupName is ever read back.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal string OldIronParameterName { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal string OldHWSetParameterName { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal string OldDoorLinkName { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal string OldHandingName { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal string OldGroupName { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal List<RevitCategory> BuiltInCategories { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal List<RevitDefinitionGroup> SharedGroups { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Registration LoggedOnUser
        {
            // Reads the plugin-wide logged-on user on every access. UpdateSharedParameterData uses
            // its UserID for audit entries.
            get { return renraraPlugin.LoggedOnUser; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal List<IDDescription<string>> SharedParameterDropDown { get; set; }
        /// <summary>
        /// True sends btnOK_Click down the typed-name path; false sends it down the
        /// shared-definition path.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool IsCustom { get { return rbCustom.Checked; } }
        #endregion

        #region Class Methods
        /// <summary>
        /// Both radio buttons sit directly on the form, so they act as one group and checking
        /// rbExisting unchecks rbCustom. That fires rbCustom_CheckedChanged, which enables
        /// grpExisting and disables grpParameters.
        /// </summary>
        internal void SetSharedGroup()
        {
            rbExisting.Checked = true; rbCustom.Checked = false;
        }
        #endregion

        #region EVENT: Form Events
        private void rbCustom_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps exactly one group box enabled. grpExisting starts disabled in the designer to
            // match rbCustom starting checked.
            grpParameters.Enabled = rbCustom.Checked;
            grpExisting.Enabled = !rbCustom.Checked;
        }
        private void SelectSharedParameters_Load(object sender, EventArgs e)
        {
            try
            {
                // Snapshots the project's names before the text boxes are filled, so the originals
                // survive any later edits.
                OldHWSetParameterName = ProjectDetails.HardwareSetParameterName;
                OldIronParameterName = ProjectDetails.IronmongeryParameterName;
                OldDoorLinkName = ProjectDetails.DoorLinkParameterName;
                OldHandingName = ProjectDetails.HandingParameterName;

                txtHWSetName.Text = ProjectDetails.HardwareSetParameterName;
                txtIronmongeryName.Text = ProjectDetails.IronmongeryParameterName;
                txtDoorLink.Text = ProjectDetails.DoorLinkParameterName;
                txtHanding.Text = ProjectDetails.HandingParameterName;
                try
                {
                    // ASCENDING ORDER
                    SharedParameterDropDown = SharedParameterDropDown.OrderBy(match => match.Description).ToList();

                    // Binds the sorted copy, so indexes found below refer to positions in sorted
                    // order.
                    cmbParameterGroup.DisplayMember = "Description"; cmbParameterGroup.ValueMember = "ID"; cmbParameterGroup.DataSource = SharedParameterDropDown;

                    // INDEX AND SELECTION
                    var builtInGroupID = "";
                    // If the project has no group name, the code falls back to the TypeID of the
                    // category named "Construction". When no such category exists, Find returns
                    // null, reading TypeID throws, and the inner catch disables the dropdown.
                    if (!string.IsNullOrEmpty(ProjectDetails.RenraraGroupName)) { builtInGroupID = ProjectDetails.RenraraGroupName; }
                    var GroupLocation = -1;
                    if (string.IsNullOrEmpty(builtInGroupID))
                    {
                        GroupLocation = SharedParameterDropDown.FindIndex(match => match.ID == BuiltInCategories.Find(cat => cat.Name == "Construction").TypeID);
                    }
                    else
                    {
                        GroupLocation = SharedParameterDropDown.FindIndex(match => match.ID == builtInGroupID);
                    }
                    // When no ID matches, the combo keeps the item binding chose, normally the
                    // first. That item then becomes OldGroupName.
                    if (GroupLocation > -1)
                    {
                        cmbParameterGroup.SelectedIndex = GroupLocation;
                    }
                    // An empty dropdown leaves SelectedItem null, so reading ID throws and the
                    // inner catch handles it.
                    OldGroupName = ((IDDescription<string>)cmbParameterGroup.SelectedItem).ID.ToString();
                    // The handler is attached only now so that the selection made above does not
                    // run it while OldGroupName is still unset, which would have disabled all four
                    // text boxes.
                    cmbParameterGroup.SelectedIndexChanged += cmbParameterGroup_SelectedIndexChanged;
                }
                catch (Exception e2)
                {
                    RevitLogger.Log("renrara Group Name loading encountered an error - Disabling drop down", e2);
                    cmbParameterGroup.Enabled = false;
                    MessageBox.Show(String.Format("renrara Group Name is unavailable due to an unexpected load error.\nError message: {0}",
                                                          e2.Message), "Unexpected Load Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ee) { RevitLogger.Log(@"Unknown error initializing form", ee); }
        }
        /// <summary>
        /// The four name boxes are editable only while the group chosen at load is selected.
        /// Example: the form loads with group "A"; picking "B" disables them, and picking "A" again
        /// re-enables them. An empty OldGroupName, or a null selection whose exception is
        /// swallowed, also disables them.
        /// </summary>
        private void cmbParameterGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var cboSelection = (IDDescription<string>)cmbParameterGroup.SelectedItem;
                if (!string.IsNullOrEmpty(OldGroupName) && (cboSelection.ID == OldGroupName))
                {
                    txtHWSetName.Enabled = true;
                    txtIronmongeryName.Enabled = true;
                    txtDoorLink.Enabled = true;
                    txtHanding.Enabled = true;
                    return;
                }
            }
            catch { }
            txtHWSetName.Enabled = false;
            txtIronmongeryName.Enabled = false;
            txtDoorLink.Enabled = false;
            txtHanding.Enabled = false;
        }
        private void cmbSharedGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var selection = (IDDescription<string>)cmbSharedGroup.SelectedItem;
                if (selection == null) { return; }

                // Four separate lists hold the same definitions so each combo gets its own binding
                // position. With a shared list, choosing an item in one combo would move the
                // others.
                var sharedIronmongery = new List<RevitDefinition>();
                var sharedHardware = new List<RevitDefinition>();
                var sharedDoorLink = new List<RevitDefinition>();
                var sharedHanding = new List<RevitDefinition>();

                // Builds the lookup key as a new RevitCategory from the selection's Description
                // and ID, with -1 as the middle argument. Whether it matches a GroupMapping key
                // depends on RevitCategory's equality. With no match, the four definition combos
                // are left as they were.
                var sharedGroup = new RevitCategory(selection.Description, -1, selection.ID);
                if (!GroupMapping.ContainsKey(sharedGroup)) { return; }

                foreach (var def in GroupMapping[sharedGroup].Definitions)
                {
                    sharedIronmongery.Add(def);
                    sharedHardware.Add(def);
                    sharedDoorLink.Add(def);
                    sharedHanding.Add(def);
                }

                // Ironmongery
                cmbSharedIronmongery.DisplayMember = "Name"; cmbSharedIronmongery.ValueMember = "GUID"; cmbSharedIronmongery.DataSource = sharedIronmongery;
                try
                {
                    // Preselects the definition whose Name equals the project's current name. With
                    // no match, the binding's default selection stays.
                    var IRM_ItemIndex = sharedIronmongery.FindIndex(match => match.Name == ProjectDetails.IronmongeryParameterName);
                    if (IRM_ItemIndex > -1) { cmbSharedIronmongery.SelectedIndex = IRM_ItemIndex; }
                }
                catch { }

                // Hardware
                cmbSharedHardware.DisplayMember = "Name"; cmbSharedHardware.ValueMember = "GUID"; cmbSharedHardware.DataSource = sharedHardware;
                try
                {
                    var HWS_ItemIndex = sharedHardware.FindIndex(match => match.Name == ProjectDetails.HardwareSetParameterName);
                    if (HWS_ItemIndex > -1) { cmbSharedHardware.SelectedIndex = HWS_ItemIndex; }
                }
                catch { }

                // Door Link
                cmbSharedDoorLink.DisplayMember = "Name"; cmbSharedDoorLink.ValueMember = "GUID"; cmbSharedDoorLink.DataSource = sharedDoorLink;
                try
                {
                    var DRL_ItemIndex = sharedDoorLink.FindIndex(match => match.Name == ProjectDetails.DoorLinkParameterName);
                    if (DRL_ItemIndex > -1) { cmbSharedDoorLink.SelectedIndex = DRL_ItemIndex; }
                }
                catch { }

                // Handing
                cmbSharedHanding.DisplayMember = "Name"; cmbSharedHanding.ValueMember = "GUID"; cmbSharedHanding.DataSource = sharedHanding;
                try
                {
                    // Takes the index from sharedDoorLink, which holds the same definitions in the
                    // same order as sharedHanding, so the position is also valid for
                    // cmbSharedHanding.
                    var HND_ItemIndex = sharedDoorLink.FindIndex(match => match.Name == ProjectDetails.HandingParameterName);
                    if (HND_ItemIndex > -1) { cmbSharedHanding.SelectedIndex = HND_ItemIndex; }
                }
                catch { }
            }
            catch (Exception ee) { RevitLogger.Log("cmbSharedGroup_SelectedIndexChanged()", ee); }
        }
        /// <summary>
        /// Asks for confirmation first, then copies each text box that differs from the project
        /// into ProjectDetails and sets UncommittedChanges. Returns Cancel on No, OK once copying
        /// finishes (even if nothing changed), and Abort if anything throws. Values copied before
        /// an exception stay changed. Only the group change is logged, and no audit entry is saved.
        /// </summary>
        internal DialogResult UpdateCustomParameterNames()
        {
            if (MessageBox.Show("Changing these parameter names will remove any data that may exist in them currently.\n\nContinue?", "Parameter Data Loss",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return DialogResult.Cancel;
            try
            {
                if (txtIronmongeryName.Text != ProjectDetails.IronmongeryParameterName)
                {
                    ProjectDetails.IronmongeryParameterName = txtIronmongeryName.Text; UncommittedChanges = true;
                }
                if (txtHWSetName.Text != ProjectDetails.HardwareSetParameterName)
                {
                    ProjectDetails.HardwareSetParameterName = txtHWSetName.Text; UncommittedChanges = true;
                }
                if (txtDoorLink.Text != ProjectDetails.DoorLinkParameterName)
                {
                    ProjectDetails.DoorLinkParameterName = txtDoorLink.Text; UncommittedChanges = true;
                }
                if (txtHanding.Text != ProjectDetails.HandingParameterName)
                {
                    ProjectDetails.HandingParameterName = txtHanding.Text; UncommittedChanges = true;
                }

                // A null SelectedItem, as left by an empty combo, throws here and gives Abort,
                // after any name changes above are already applied.
                var chosenGroup = (IDDescription<string>)cmbParameterGroup.SelectedItem;
                if (chosenGroup.ID.ToString() != ProjectDetails.RenraraGroupName)   
                {
                    RevitLogger.Log($@"Group Name Change: [{ProjectDetails.RenraraGroupName}] -> [{chosenGroup.ID}]");
                    ProjectDetails.RenraraGroupName = chosenGroup.ID.ToString(); UncommittedChanges = true;
                }
                return DialogResult.OK;
            }
            catch (Exception ee) { RevitLogger.Log("Update Custom renrara Parameters", ee); return DialogResult.Abort; }
        }
        /// <summary>
        /// Follows the same confirm, compare and copy steps, but takes names from the selected
        /// RevitDefinition objects and the ID of the selected shared group. Each change is written
        /// to the audit under LoggedOnUser.UserID before ProjectDetails is updated.
        /// </summary>
        internal DialogResult UpdateSharedParameterData()
        {
            if (MessageBox.Show("Changing these parameter names will remove any data that may exist in them currently.\n\nContinue?", "Parameter Data Loss",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return DialogResult.Cancel;
            try
            {
                var shIronmongery = (RevitDefinition)cmbSharedIronmongery.SelectedItem;
                var shHardware = (RevitDefinition)cmbSharedHardware.SelectedItem;
                var shDoorLink = (RevitDefinition)cmbSharedDoorLink.SelectedItem;
                var shHanding = (RevitDefinition)cmbSharedHanding.SelectedItem;
                var selectedGroup = (IDDescription<string>)cmbSharedGroup.SelectedItem;
                // A missing group returns Cancel. A definition combo with no selection instead
                // makes its Name read below throw, which gives Abort. In both cases the user has
                // already answered the prompt.
                if (selectedGroup == null) { return DialogResult.Cancel; }

                // Renrara Definitions
                if (shIronmongery.Name != ProjectDetails.IronmongeryParameterName)
                {
                    Utility.SaveAudit(LoggedOnUser.UserID, $@"Ironmongery Parameter Name: [{ProjectDetails.IronmongeryParameterName}] -> [{shIronmongery.Name}]");
                    ProjectDetails.IronmongeryParameterName = shIronmongery.Name; UncommittedChanges = true;
                }
                if (shHardware.Name != ProjectDetails.HardwareSetParameterName)
                {
                    Utility.SaveAudit(LoggedOnUser.UserID, $@"Hardware Set Parameter Name: [{ProjectDetails.HardwareSetParameterName}] -> [{shHardware.Name}]");
                    ProjectDetails.HardwareSetParameterName = shHardware.Name; UncommittedChanges = true;
                }

                // renrara Door Link
                if (shDoorLink.Name != ProjectDetails.DoorLinkParameterName)
                {
                    Utility.SaveAudit(LoggedOnUser.UserID, $@"Door Link Parameter Name: [{ProjectDetails.DoorLinkParameterName}] -> [{shDoorLink.Name}]");
                    ProjectDetails.DoorLinkParameterName = shDoorLink.Name; UncommittedChanges = true;
                }
                if (shHanding.Name != ProjectDetails.HandingParameterName)
                {
                    Utility.SaveAudit(LoggedOnUser.UserID, $@"Door Handing Parameter Name: [{ProjectDetails.HandingParameterName}] -> [{shHanding.Name}]");
                    ProjectDetails.HandingParameterName = shHanding.Name; UncommittedChanges = true;
                }

                // renrara Group Name
                if (selectedGroup.ID.ToString() != ProjectDetails.RenraraGroupName)
                {
                    Utility.SaveAudit(LoggedOnUser.UserID, $@"Group Name Change: [{ProjectDetails.RenraraGroupName}] -> [{selectedGroup.ID}]");
                    ProjectDetails.RenraraGroupName = selectedGroup.ID.ToString(); UncommittedChanges = true;
                }
                return DialogResult.OK;
            }
            catch (Exception ee) { RevitLogger.Log("Set Shared Parameters", ee); return DialogResult.Abort; }
        }
        #endregion

        #region EVENT: Controls
        /// <summary>
        /// The result is discarded, so these two buttons apply changes without closing the form.
        /// Both are hidden and zero-width in the designer.
        /// </summary>
        private void btnUpdateParameters_Click(object sender, EventArgs e)
        { UpdateCustomParameterNames(); }
        private void btnSetShared_Click(object sender, EventArgs e)
        { UpdateSharedParameterData(); }
        private void btnOK_Click(object sender, EventArgs e)
        {
            var result = DialogResult.None;
            // The radio state picks the update path. Only that path's controls are read, so edits
            // in the disabled group box are ignored.
            if (rbCustom.Checked)
            { result = UpdateCustomParameterNames(); }
            else
            { result = UpdateSharedParameterData(); }

            // The prefix is applied before the result is checked, so it is saved to the project
            // even when the user answers No or the update aborts.
            if (ProjectDetails.MultipleParameterPrefix != txtItemGroupPrefix.Text)
            {
                ProjectDetails.MultipleParameterPrefix = txtItemGroupPrefix.Text;
                UncommittedChanges = true;
            }

            // On Cancel or Abort the form stays open. Setting DialogResult to OK closes a modally
            // shown form and returns OK to the caller.
            if (result == DialogResult.Cancel || result == DialogResult.Abort) { return; }
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
