/*
 * Backs the plugin's Options dialog, which edits settings kept on a Project object and writes some
 * of them into the open Revit document. The constructor uses the static account registration to
 * decide whether the dialog is read-only. Options_Load then fills the controls from
 * ProjectDetails, the Revit project information, the registry and the shared parameter file, and
 * PopulateContacts fills the contact list from the service. Each button opens a sub-dialog or runs
 * a Revit transaction, and several only flag their changes with lblUncommittedChanges. btnOK_Click
 * saves the contact, theme, monitor and auto-update choices and commits edited project
 * information; the RevitChanges field decides commit or rollback in every transaction here.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using renrara.Revit.Management;
using renrara.Revit.ObjectLibrary;
using renrara.Revit.ObjectLite;
using OpeningsDocument = renrara.Revit.ObjectLite.OpeningsDocument;
using RevitCategory = renrara.Revit.ObjectLite.RevitCategory;
using RevitHelper = renrara.Revit.ObjectLibrary.RevitHelper;
using Opening = renrara.Revit.ObjectLite.Opening;
using renrara.Revit.Plugin.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static renrara.Revit.Plugin.Forms.Options;
using Category = Autodesk.Revit.DB.Category;
using System.Diagnostics;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// DevExpress XtraForm whose designer members sit at the end of the class; the runtime logic
    /// above them reads and writes the static registration in AccountManagement as well as this
    /// instance's ProjectDetails.
    /// </summary>
    internal class Options :
        DevExpress.XtraEditors.XtraForm
    {

        #region Constructors
        /// <summary>
        /// Progress window used by DoorExtracted and NumberDoorsSet through null-conditional calls,
        /// so both handlers do nothing while it is null; ExtractElements sets it back to null in
        /// its finally block.
        /// </summary>
        private ExtractionProgress EP;
        /// <summary>
        /// Shared commit flag: each method that runs a transaction sets it when it modifies the
        /// document, and its finally block commits when the flag is true and rolls back otherwise.
        /// Because it is an instance field, a handler that does not reset it first starts from
        /// whatever value the previous handler left.
        /// </summary>
        internal bool RevitChanges = false;

        /// <summary>
        /// File groups from the shared parameter file whose names match a built-in parameter group
        /// label, rebuilt on each LoadSharedParameters call; being static, the same list is seen by
        /// every Options instance and is passed on to SelectSharedParameters.
        /// </summary>
        internal static List<RevitDefinitionGroup> SharedGroups;
        /// <summary>
        /// Maps a category built from each matched group's name and GUID to the
        /// RevitDefinitionGroup just appended to SharedGroups; it is rebuilt together with
        /// SharedGroups.
        /// </summary>
        internal static Dictionary<RevitCategory, RevitDefinitionGroup> GroupMapping;
        /// <summary>
        /// Result of ExtractElements: it holds the extracted openings, or null after a cancelled or
        /// failed extraction, and btnRemoveSpecification_Click checks for that null before touching
        /// the document.
        /// </summary>
        internal OpeningsDocument workingDoc = null;

        /// <summary>
        /// Image library size in KB (bytes divided by 1024), set before the download starts; it
        /// becomes the progress bar maximum and the right-hand figure in SetCounter's label.
        /// </summary>
        internal static long maxDownload = 0;
        /// <summary>
        /// Last KB count passed to SetCounter; being static, it is shared by all instances.
        /// </summary>
        internal static long downloadCounter = 0;
        internal static volatile string downloadFile = string.Empty;

        /// <summary>
        /// Runs the designer setup first so the controls exist before they are touched. It starts
        /// both category lists empty, applies the shared form style and stores the Images folder
        /// beside the assembly in the link's Tag, which llImageLibraryFolder_LinkClicked reads.
        /// </summary>
        public Options()
        {
            InitializeComponent();
            this.ClearProject = false;
            SelectedDoorCategories = new List<Category>();
            SelectedWindowCategories = new List<Category>();
            WindowsCustomization.SetFormStyle(this);

            string imageFolder = System.IO.Path.Combine(Files.AssemblyDirectory, "Images");
            llImageLibraryFolder.Tag = imageFolder;

            // Initialize the auto-update disable checkbox from registry
            chkDisableAutoUpdate.Checked = WindowsRegistry.GetAutoUpdateDisabled();
        }

        /// <summary>
        /// Chains to the default constructor, then stores the document in a static property, so the
        /// static helpers use the document of the last dialog built. No registration, or a UserID
        /// of zero or less, gives 'Register Account'; a user with no activation code stored in the
        /// registry gives 'Activate Account'. Both cases force read-only, disable the contact group
        /// and return before isReadOnly is applied.
        /// </summary>
        public Options(Autodesk.Revit.UI.UIDocument? doc, Project? proj, bool isReadOnly = false)
               : this()
        {
            RevitDoc = doc;
            ProjectDetails = proj;

            // Check if use is logged on but account inactive - Special case for renrara.
            // Enable only the account management aspects so user is able to active account.
            if (AccountManagement.RegistrationInfo != null)
            {
                if (AccountManagement.RegistrationInfo.UserID <= 0)
                {
                    IsReadOnly = true;
                    btnEditAccount.Text = "Register Account";
                    grpContact.Enabled = false;
                    return;
                }
                else if (!WindowsRegistry.PluginActivationCodeProvided())
                {
                    IsReadOnly = true;
                    btnEditAccount.Text = "Activate Account";
                    grpContact.Enabled = false;
                    return;
                }
            }
            else if (AccountManagement.RegistrationInfo == null)
            {
                IsReadOnly = true;
                btnEditAccount.Text = "Register Account";
                grpContact.Enabled = false;
                return;
            }

            // Reached only by a registered user whose activation code is stored, so only that user
            // gets the caller's isReadOnly value.
            IsReadOnly = isReadOnly;

        }

        #endregion

        #region dll import stuff  

        /// <summary>
        /// Win32 call that fills DISPLAY_DEVICE for the device named by lpDevice at index iDevNum;
        /// the ANSI charset matches the ByValTStr string fields of the struct. Its only caller
        /// here, GetDisplayDevice, ignores the returned bool.
        /// </summary>
        [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern bool EnumDisplayDevices(string lpDevice, uint iDevNum, ref DISPLAY_DEVICE lpDisplayDevice, uint dwFlags);

        /// <summary>
        /// Sequential ANSI layout that mirrors the Win32 structure; the field order and the fixed
        /// string sizes must stay as they are, or the marshalled size and the field offsets stop
        /// matching.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct DISPLAY_DEVICE
        {
            /// <summary>
            /// Size of the structure in bytes; it must be set before the call, and GetDisplayDevice
            /// sets it with Marshal.SizeOf.
            /// </summary>
            public int cb;

            /// <summary>
            /// Fixed 32-character buffer copied by value; ByValTStr turns it into a managed string
            /// that ends at the first null character.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string DeviceName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceString;

            /// <summary>
            /// Bit flags for the device state; nothing in this class reads them.
            /// </summary>
            public int StateFlags;

            /// <summary>
            /// Hardware ID of the device returned; GetFriendlyMonitorName searches it for the names
            /// of the registry model keys.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceKey;
        }

        #endregion

        /// <summary>
        /// Pairs an integer ID with a text. The parameterless constructor leaves ID at 0 and
        /// Description null, for callers that fill in the properties afterwards.
        /// </summary>
        public class IDDescription
        {
            public IDDescription()
            {
            }

            public IDDescription(int id, string desc)
            {
                ID = id;
                Description = desc;
            }

            public int ID { get; set; }

            public string Description { get; set; }
        }

        #region Properties
        /// <summary>
        /// Only the constructor and UpdateButtonText set it, and ApplyIsReadOnlyToControls and
        /// btnOK_Click read it; when it is true, btnOK_Click closes with Cancel and saves nothing.
        /// </summary>
        internal bool IsReadOnly { get; private set; }

        /// <summary>
        /// Hidden serialization keeps the designer from writing runtime values such as these lists
        /// into InitializeComponent. Options_Load replaces both lists with the categories stored on
        /// the project.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal List<Category> SelectedDoorCategories { get; set; }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal List<Category> SelectedWindowCategories { get; set; }
        /// <summary>
        /// Set by btnRemoveSpecification_Click once extraction succeeds, and it then triggers
        /// ProjectManagement.ClearProjectDocuments. When it is true, RemoveSpecifications also
        /// empties the project's document and hardware set lists.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool ClearProject { get; set; }
        /// <summary>
        /// Chooses the branch in RemoveSpecifications: true removes the named parameters from the
        /// project, false keeps them and reconciles the names instead. Nothing in this class sets
        /// it.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool DeleteParameters { get; set; }
        /// <summary>
        /// Static, so it is shared by every Options instance and by the static
        /// LoadSharedParameters; each call to the second constructor overwrites it.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal static Autodesk.Revit.UI.UIDocument? RevitDoc { get; set; }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Project? ProjectDetails { get; set; }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool UpdateBuildingParameter
        {
            get
            {
                return chkUpdateBuilding.Checked;
            }
        }
        internal bool UpdateClientParameter
        {
            get
            {
                return chkUpdateClientName.Checked;
            }
        }
        internal bool UpdateProjectParameter
        {
            get
            {
                return chkUpdateProject.Checked;
            }
        }
        /// <summary>
        /// Set to true by btnRemoveSpecification_Click before its transaction and never reset in
        /// this class; RemoveSpecifications treats it as a reason to commit.
        /// </summary>
        internal bool ParametersCleared { get; private set; }
        /// <summary>
        /// Set only when the export-parameter mapping dialog closes with OK and reports an updated
        /// mapping.
        /// </summary>
        internal bool ParameterMappingsUpdated { get; private set; }
        /// <summary>
        /// Snapshot of the ironmongery parameter name taken in Options_Load. RemoveSpecifications
        /// compares it with the project's current name to detect a rename, and
        /// txtIronmongeryName_TextChanged compares the text box with it.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal string? OldIronParameterName { get; set; }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal string? OldHWSetParameterName { get; set; }
        /// <summary>
        /// Compared with HandingParameterName and DoorLinkParameterName in RemoveSpecifications,
        /// the same way as the ironmongery and hardware set snapshots; Options_Load does not fill
        /// these two.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal string? oldHandingParameterName { get; set; }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal string? oldDoorLinkParameterName { get; set; }
        /// <summary>
        /// TypeId of the group selected in cmbParameterGroup when the form loaded;
        /// cmbParameterGroup_SelectedIndexChanged unlocks the name boxes only while the selection
        /// still equals it.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal string? OldGroupName { get; set; }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal string? ParameterTemplate { get; set; }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal string? ParameterDelimiter { get; set; }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal byte ParameterOption { get; set; }
        /// <summary>
        /// The contact chosen in cmbContact, captured by btnOK_Click; SpecifierEmail is copied from
        /// it.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal renrara.Revit.ObjectLite.ISpec.ISpecUser? SelectedSpecifier { get; private set; }
        /// <summary>
        /// Position of the chosen monitor in Screen.AllScreens order, because PopulateDisplays
        /// numbers its entries in that order and btnOK_Click stores cmbDisplay.SelectedIndex here.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedMonitor { get; set; }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string? SpecifierEmail { get; set; }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AlwaysDisplayDetailsPane { get; set; }

        #endregion

        #region btn Clicks

        /// <summary>
        /// Opens the category picker seeded with the current door categories. On OK it replaces the
        /// list and rebuilds the button caption, and the new selection exists only in
        /// SelectedDoorCategories, which is why the uncommitted-changes label is shown. Any
        /// exception shows its stack trace in a message box.
        /// </summary>
        private void btnDoor_Click(object sender, EventArgs e)
        {

            try
            {
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, $"{AccountManagement.RegistrationInfo.FirstName} is opening the Select Category Screen.");
                // The picker is disposed at the end of the using block, after its
                // SelectedCategories have been read.
                using (SelectCategory selectCategory = new SelectCategory(RevitDoc, true, SelectedDoorCategories, ProjectDetails))
                {
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, $"Before [{btnDoor.Text}]");
                    if (selectCategory.ShowDialog() == DialogResult.OK)
                    {
                        SelectedDoorCategories = selectCategory.SelectedCategories;
                        string buttonText = "Opening Categories (";
                        foreach (var cat in SelectedDoorCategories)
                        {
                            buttonText += $"{cat.Name},";
                        }
                        // Every name is followed by a comma, and the last character is then
                        // removed. With Doors and Windows selected, 'Opening Categories
                        // (Doors,Windows,' becomes 'Opening Categories (Doors,Windows)'. With an
                        // empty list the removed character is the '(' itself, which gives 'Opening
                        // Categories )'.
                        btnDoor.Text = buttonText.Remove(buttonText.Length - 1, 1) + ")";
                        Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, $"After [{btnDoor.Text}]");
                        lblUncommittedChanges.Visible = true;
                    }
                    else
                    {
                        Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, $"Cancelled changes to categories.");
                    }
                }
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.StackTrace, exc.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Progress callback that advances the progress window by one step for each extracted door.
        /// </summary>
        private void DoorExtracted(object sender, EventArgs e)
        {
            EP?.Step(string.Empty);
        }
        /// <summary>
        /// The door count arrives boxed in sender, so the cast expects an int; a null sender is
        /// ignored.
        /// </summary>
        private void NumberDoorsSet(object sender, EventArgs e)
        {
            if (sender != null)
            {
                EP?.SetNumberDoors((int)sender);
            }
        }


        #endregion
        /// <summary>
        /// Lists the screens by device name only and does no Win32 or registry lookup. ElementID is
        /// the screen's position in Screen.AllScreens, and ' (Primary)' is appended for the primary
        /// screen.
        /// </summary>
        internal List<BaseElement> PopulateDisplays_Windows()
        {
            List<BaseElement> displays = new List<BaseElement>();

            int counter = 0;
            foreach (var screen in Screen.AllScreens)
            {
                try
                {
                    displays.Add(new BaseElement
                    {
                        ElementID = counter,
                        Name = $"{screen.DeviceName}{(screen.Primary ? " (Primary)" : "")}"
                    });
                }
                finally
                {
                    counter++;
                }
            }

            return displays;
        }
        /// <summary>
        /// Builds the monitor list bound to cmbDisplay. For each screen it asks Win32 for the
        /// attached monitor's hardware ID, then looks up a readable name in the EDID stored in the
        /// registry. ElementID is the screen's index, and the name adds a 1-based number, so a
        /// primary second screen with no name found reads 'Unknown (2) (Primary)'.
        /// </summary>
        internal List<BaseElement> PopulateDisplays()
        {
            List<BaseElement> displays = new List<BaseElement>();


            int counter = 0;
            foreach (var screen in Screen.AllScreens)
            {
                // The try/finally has no catch. An exception still increments the counter but then
                // leaves the method, and Options_Load's catch leaves the display combo unfilled.
                try
                {
                    var device = GetDisplayDevice(screen.DeviceName);
                    var friendlyName = GetFriendlyMonitorName(device.DeviceID);

                    displays.Add(new BaseElement
                    {
                        ElementID = counter,
                        Name = $"{friendlyName} ({counter + 1})" +
                               (screen.Primary ? " (Primary)" : "")
                    });
                }
                finally
                {
                    counter++;
                }
            }

            return displays;
        }


        /// <summary>
        /// Index 0 asks for the first device under the given name; for a screen's adapter name that
        /// is the first monitor attached to it, and its DeviceID is what GetFriendlyMonitorName
        /// searches. The size field must hold the struct size before the call.
        /// </summary>
        private static DISPLAY_DEVICE GetDisplayDevice(string deviceName)
        {
            DISPLAY_DEVICE device = new DISPLAY_DEVICE();
            device.cb = Marshal.SizeOf(device);
            EnumDisplayDevices(deviceName, 0, ref device, 0);
            return device;
        }

        /// <summary>
        /// Walks every model key and instance key under the display enumeration branch of HKLM. It
        /// returns the first EDID-derived name from an instance whose model key name appears in
        /// deviceId, ignoring case. A missing key, a missing or short EDID, or a blank name moves
        /// on to the next instance, and 'Unknown' is returned when nothing matches.
        /// </summary>
        private static string GetFriendlyMonitorName(string deviceId)
        {
            using (var monitorsKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                @"SYSTEM\\CurrentControlSet\\Enum\\DISPLAY"))
            {
                if (monitorsKey == null)
                    return "Unknown";

                foreach (var monitorModel in monitorsKey.GetSubKeyNames())
                {
                    using (var monitorInstances = monitorsKey.OpenSubKey(monitorModel))
                    {
                        if (monitorInstances == null) continue;

                        foreach (var instance in monitorInstances.GetSubKeyNames())
                        {
                            using (var instanceKey = monitorInstances.OpenSubKey(instance))
                            {
                                if (instanceKey == null) continue;

                                string? id = instanceKey.GetValue("DeviceDesc") as string;
                                // The model match is a substring test: a model key named ABC1234
                                // matches any deviceId that contains abc1234, and every instance
                                // under a matching model is tried in registry order.
                                if (deviceId.IndexOf(monitorModel, StringComparison.OrdinalIgnoreCase) < 0)
                                    continue;

                                var parameters = instanceKey.OpenSubKey("Device Parameters");
                                if (parameters == null) continue;

                                byte[]? edid = parameters.GetValue("EDID") as byte[];
                                // The base EDID block is 128 bytes and the descriptor scan reads
                                // up to byte 125, so shorter data is skipped.
                                if (edid == null || edid.Length < 128) continue;

                                // EDID name comes from descriptor block starting at byte 0x36 (54),
                                // with descriptor tag 0x FC = Display Name
                                string displayName = ExtractMonitorNameFromEDID(edid);

                                if (!string.IsNullOrWhiteSpace(displayName))
                                    return displayName;
                            }
                        }
                    }
                }
            }

            return "Unknown";
        }

        /// <summary>
        /// Scans the four 18-byte descriptors of the base block, with start taking the values 54,
        /// 72, 90 and 108; the length check stops early on a shorter array. A descriptor holds the
        /// name when its first three bytes are zero and the fourth is the name tag, and the name is
        /// the 13 bytes from start+5.
        /// </summary>
        private static string ExtractMonitorNameFromEDID(byte[] edid)
        {
            // EDID display descriptor offsets:
            // 54–71, 72–89, 90–107, 108–125
            for (int start = 54; start <= 108; start += 18)
            {
                // 18-byte descriptors
                if (edid.Length < start + 18)
                    break;

                if (edid[start] == 0x00 &&
                    edid[start + 1] == 0x00 &&
                    edid[start + 2] == 0x00 &&
                    edid[start + 3] == 0xFC) // Display Name tag
                {
                    // Monitor name is next 13 bytes
                    byte[] nameBytes = edid.Skip(start + 5).Take(13).ToArray();
                    // ASCII decoding. A name shorter than 13 characters ends with a line feed and
                    // space padding, and TrimEnd removes both because both count as whitespace.
                    // The first name descriptor found is returned.
                    string name = Encoding.ASCII.GetString(nameBytes);
                    return name.TrimEnd();
                }
            }

            // Because 'Unknown' is not blank, GetFriendlyMonitorName returns it at once when an
            // EDID has no name descriptor, and does not try further instances.
            return "Unknown";
        }

        #region OK / Cancel / Changes
        /// <summary>
        /// Applies the dialog in a fixed order: the contact to the server, then the theme, monitor,
        /// details-pane flag and auto-update setting to their stores, then the Revit project
        /// information in one transaction. Each stage has its own try, so a failure in one stage
        /// does not stop the rest. The result is OK whenever the dialog is not read-only, even when
        /// the Revit step fails, which is only logged.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {

            if (IsReadOnly)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            try
            {
                // A null SelectedItem casts to null, so SpecifierEmail becomes null and the next
                // line throws; the empty catch then skips the server update.
                SelectedSpecifier = (renrara.Revit.ObjectLite.ISpec.ISpecUser)cmbContact.SelectedItem;

                SpecifierEmail = SelectedSpecifier?.Email;
                AccountManagement.RegistrationInfo.SpecifierID = SelectedSpecifier.UserID;
                // Runs the service call on a pool thread and blocks on Result. The form waits for
                // the server, while the call's own continuations do not need the blocked UI
                // thread.
                bool contactUpdated = Task.Run(() =>
                {
                    return ServiceClient.SetSpecifier(Encryption.SerializeAndEncrypt(AccountManagement.RegistrationInfo)).GetAwaiter().GetResult();
                }).Result;
            }
            catch
            {
            }
            try
            {
                WindowsRegistry.SaveTheme(cmbTheme.SelectedIndex);
            }
            catch
            {
            }
            SelectedMonitor = cmbDisplay.SelectedIndex;
            AlwaysDisplayDetailsPane = chkRenraraDetailsAlways.Checked;
            // Saved on every OK. The theme is saved here too, and also on every change of its
            // combo.
            WindowsRegistry.SaveAutoUpdateDisabled(chkDisableAutoUpdate.Checked);
            try
            {
                // Reset first, so that only the edits made in this transaction decide between
                // commit and rollback.
                RevitChanges = false;
                using (Transaction transaction = new Transaction(RevitDoc.Document))
                {

                    transaction.Start("renrara-ProjectParameters");
                    try
                    {
                        // String.Equals against the Revit value: a null BuildingName never equals
                        // the text, so a checked box writes the text even when it is empty.
                        if (!txtBuildingName.Text.Equals(RevitDoc.Document.ProjectInformation.BuildingName) && UpdateBuildingParameter)
                        {
                            Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, $"Updating Building Parameter: [{RevitDoc.Document.ProjectInformation.BuildingName}] -> [{txtBuildingName.Text}]");
                            RevitDoc.Document.ProjectInformation.BuildingName = txtBuildingName.Text!;
                            RevitChanges = true;
                        }

                        if (!txtClientName.Text.Equals(RevitDoc.Document.ProjectInformation.ClientName) && UpdateClientParameter)
                        {
                            Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, $"Updating Client Name Parameter: [{RevitDoc.Document.ProjectInformation.ClientName}] -> [{txtClientName.Text}]");
                            RevitDoc.Document.ProjectInformation.ClientName = txtClientName.Text!;
                            RevitChanges = true;
                        }

                        if (!txtProjectName.Text.Equals(RevitDoc.Document.ProjectInformation.Name) && UpdateProjectParameter)
                        {
                            Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, $"Updating Name Parameter: [{RevitDoc.Document.ProjectInformation.Name}] -> [{txtProjectName.Text}]");
                            RevitDoc.Document.ProjectInformation.Name = txtProjectName.Text!;
                            RevitChanges = true;
                        }
                        // Runs whatever the checkboxes say: a project with an empty
                        // OrganizationDescription gets a new GUID string there, and that alone is
                        // enough to commit the transaction.
                        if (string.IsNullOrEmpty(RevitDoc.Document.ProjectInformation.OrganizationDescription))
                        {
                            RevitDoc.Document.ProjectInformation.OrganizationDescription = Guid.NewGuid().ToString();
                            RevitChanges = true;
                        }

                    }
                    finally
                    {
                        // The finally block decides even after an exception in the edits, so edits
                        // made before the exception are still committed when RevitChanges was
                        // already true.
                        if (RevitChanges)
                            transaction.Commit();
                        else
                            transaction.RollBack();
                    }
                }
            }
            catch (Exception err)
            {
                RevitLogger.Log("Project Parameter Change", err);
            }

            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Opens the export-parameter mapping editor on the current project. Only OK together with
        /// ParameterMappingUpdated copies the editor's mapping back and sets
        /// ParameterMappingsUpdated. The button is hidden in the designer, so this handler runs
        /// only if the button is made visible.
        /// </summary>
        private void btnUpdateExportedParameters_Click(object sender, EventArgs e)
        {
            try
            {
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Viewing / Updating Exported Parameters");
                using (renrara.Revit.Plugin.Forms.ParameterMapping screen = new ParameterMapping(RevitDoc, ProjectDetails))
                {
                    renrara.Revit.ObjectLibrary.RevitHelper.SetActiveScreen(ProjectDetails, screen);
                    DialogResult dr = screen.ShowDialog();
                    if (dr == DialogResult.OK && screen.ParameterMappingUpdated)
                    {
                        this.ProjectDetails.ParameterMapping = screen.Project.ParameterMapping;
                        lblUncommittedChanges.Visible = true;
                        this.ParameterMappingsUpdated = true;
                    }//if (dr == DialogResult.OK && screen.ParameterMappingUpdated)
                }//using (renrara.Revit.Plugin.Forms.ParameterMapping screen = new ParameterMapping(RevitDoc, ProjectDetails))
            }//try
            catch (Exception ex)
            {
                RevitLogger.Log("UpdateExportParameters()", ex);
            }//catch (Exception ex)

        }
        /// <summary>
        /// Builds workingDoc from the Revit model. Extraction first indexes the elements by
        /// document title, and the counts size the progress window. Openings are then taken either
        /// from every title in ProjectDetails.ExportDocuments or from the active document alone.
        /// workingDoc ends as null after a cancel or any exception, and callers use that null as
        /// the signal to stop.
        /// </summary>
        private void ExtractElements()
        {
            try
            {
                workingDoc = new OpeningsDocument();
                Extraction Ex = new Extraction(RevitDoc.Application, RevitDoc, ProjectDetails, false);

                RevitLogger.Log("Initialization of Extraction class completed.");

                bool useExportDocTitles = false;
                int numberOfOpenings = 0;
                // A non-empty ExportDocuments list switches both the counting and the extraction
                // to those titles.
                if (ProjectDetails.ExportDocuments != null && ProjectDetails.ExportDocuments.Count > 0)
                {
                    useExportDocTitles = true;
                }

                if (useExportDocTitles)
                {
                    RevitLogger.Log("Using Project Export Documents");

                    foreach (var expDocTitle in ProjectDetails.ExportDocuments!)
                    {
                        // DocumentElements is indexed by title, and a title with no entry throws,
                        // which the outer catch turns into a null workingDoc. For example, titles
                        // A with 12 elements and B with 30 give a progress maximum of 42.
                        numberOfOpenings += Ex.DocumentElements[expDocTitle].Count;
                    }

                    RevitLogger.Log($"Number openings set to {numberOfOpenings}");
                }
                else
                {
                    RevitLogger.Log("Using Elements associated with Document: " + RevitDoc.Document.Title);

                    numberOfOpenings = Ex.DocumentElements[RevitDoc.Document.Title].Count;

                    RevitLogger.Log($"Number openings set to {numberOfOpenings}");
                }

                // The progress window is disposed at the end of the using block, after
                // NumberOpenings has been written.
                using (ExtractionProgress progress = new ExtractionProgress(numberOfOpenings))
                {
                    progress.Show();



                    if (useExportDocTitles)
                    {
                        RevitLogger.Log("Using Project Export documents - iterating through documents...");

                        this.workingDoc.Openings = new List<Opening>();

                        foreach (var expDocTitle in ProjectDetails.ExportDocuments!)
                        {
                            RevitLogger.Log("Extracting from Document: " + expDocTitle);
                            // Documents are found by case-insensitive title, while
                            // DocumentElements is indexed with the title exactly as stored in
                            // ExportDocuments. Cancel is checked after each document, and a cancel
                            // drops every opening gathered so far.
                            workingDoc.Openings.AddRange(Ex.ExtractOpeningsFromElementsFAST(Ex.Documents.Find(match => match.Title.Equals(expDocTitle, StringComparison.OrdinalIgnoreCase)), Ex.DocumentElements[expDocTitle], progress));

                            if (progress.Cancelled)
                            {
                                workingDoc = null;
                                return;
                            }
                        }
                    }
                    else
                    {
                        RevitLogger.Log("Not using Project Documents - using Revit Document.");
                        // In the single-document path, ExtractOpeningsDocument runs before the
                        // fast extraction and uses the same progress window.
                        Ex.ExtractOpeningsDocument(RevitDoc!.Document, ProjectDetails, progress);
                        workingDoc.Openings = Ex.ExtractOpeningsFromElementsFAST(RevitDoc!.Document, Ex.DocumentElements[RevitDoc!.Document.Title], progress);
                        if (progress.Cancelled)
                        {
                            workingDoc = null;
                            return;
                        }
                    }

                    // A null result is replaced with an empty list so that NumberOpenings and the
                    // callers' loops still work; an empty list is not treated as a failure.
                    if (workingDoc.Openings == null)
                    {
                        RevitLogger.Log("Extraction of openings has resulted in a null list of openings. Something is wrong.");
                        workingDoc.Openings = new List<Opening>();
                    }
                    workingDoc.NumberOpenings = workingDoc.Openings.Count;
                }
            }
            catch (Exception er)
            {
                RevitLogger.Log("Export()-Extract Openings from Elements", er);
                workingDoc = null;
                return;
            }
            finally
            {
                // Runs on every exit path, including the returns after a cancel.
                EP = null;
            }
        }



        /// <summary>
        /// After a Yes confirmation it extracts the openings, empties the renrara parameters on
        /// each opening in one transaction, and finally clears the project's stored documents. The
        /// shared parameters themselves are kept. A failed or cancelled extraction returns before
        /// ClearProject is set, so nothing is changed or cleared.
        /// </summary>
        private void btnRemoveSpecification_Click(object sender, System.EventArgs e)
        {
            try
            {
                DialogResult? dr = MessageBox.Show("This will remove any information imported from renrara specifications from your project. " +
                    "\r\nThe shared parameters created by renrara will not be removed but will be empty." +
                    "\r\nWould you like to continue?", "Confirm Removal of Specification", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                // A YesNo box can only return Yes or No, so any answer other than No carries on.
                if (dr == DialogResult.No)
                    return;

                #region New coding

                ExtractElements();

                if (workingDoc == null || workingDoc.Openings == null)
                    return;

                // Set before the transaction, so the project documents are still cleared at the
                // end if emptying the parameters throws, because that exception is caught by the
                // inner catch.
                this.ClearProject = true;

                List<Opening> openings = new List<Opening>();

                this.ParametersCleared = true;


                try
                {
                    RevitChanges = false;

                    using (Transaction transaction = new Transaction(RevitDoc.Document))
                    {
                        transaction.Start("renrara-ProjectParameters");

                        try
                        {
                            foreach (Opening opening in this.workingDoc.Openings)
                            {
                                // Openings are looked up in the active document by their GUID; the
                                // null and IsValidObject checks skip any opening not found there.
                                Element element = RevitDoc.Document.GetElement(opening.GUID);
                                if (element != null && element.IsValidObject)
                                {
                                    // With MultipleParameters on, each name in MultiParameterNames
                                    // is also emptied, on top of the five fixed names below.
                                    if (ProjectDetails.MultipleParameters)
                                    {
                                        foreach (var paramName in ProjectDetails.MultiParameterNames)
                                        {
                                            List<Parameter> multiParameters = new List<Parameter>(element.GetParameters(paramName));
                                            if (multiParameters != null && multiParameters.Count > 0)
                                            {
                                                multiParameters[0].Set(string.Empty);
                                                RevitChanges = true;
                                            }
                                        }//foreach (var paramName in ProjectDetails.MultiParameterNames)
                                    }//if (ProjectDetails.MultipleParameters)


                                    // GetParameters returns every parameter with the given name;
                                    // only the first of each list is set to an empty string, and
                                    // any such write marks the transaction for commit.
                                    List<Parameter> parameters = new List<Parameter>(element.GetParameters(ProjectDetails.HardwareSetParameterName));
                                    List<Parameter> ironParameters = new List<Parameter>(element.GetParameters(ProjectDetails.IronmongeryParameterName));
                                    List<Parameter> linkParameters = new List<Parameter>(element.GetParameters(ProjectDetails.DoorLinkParameterName));
                                    List<Parameter> commentParameters = new List<Parameter>(element.GetParameters("renrara Comments"));
                                    List<Parameter> handingParameters = new List<Parameter>(element.GetParameters(ProjectDetails.HandingParameterName));
                                    if (parameters != null && parameters.Count > 0)
                                    {
                                        parameters[0].Set(string.Empty);
                                        RevitChanges = true;
                                    }
                                    if (ironParameters != null && ironParameters.Count > 0)
                                    {
                                        ironParameters[0].Set(string.Empty);
                                        RevitChanges = true;
                                    }
                                    if (linkParameters != null && linkParameters.Count > 0)
                                    {
                                        linkParameters[0].Set(string.Empty);
                                        RevitChanges = true;
                                    }
                                    if (commentParameters != null && commentParameters.Count > 0)
                                    {
                                        commentParameters[0].Set(string.Empty);
                                        RevitChanges = true;
                                    }
                                    if (handingParameters != null && handingParameters.Count > 0)
                                    {
                                        handingParameters[0].Set(string.Empty);
                                        RevitChanges = true;
                                    }

                                }
                            }
                        }
                        finally
                        {
                            // The success message appears only when at least one parameter was
                            // emptied; otherwise the transaction rolls back with no message.
                            // RevitChanges is then cleared so later handlers start from false.
                            if (RevitChanges)
                            {
                                transaction.Commit();
                                MessageBox.Show("Successfully removed imported specification.", "Specification Removed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                                transaction.RollBack();

                            RevitChanges = false;
                        }
                    }
                }
                catch (Exception er)
                {
                    RevitLogger.Log("Error removing data from openings", er);
                    RevitChanges = false;
                }


                #endregion
            }
            catch (Exception err)
            {
                RevitLogger.Log("RemoveSpecification()", err);
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "ERROR - MSG - " + err.Message);
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "ERROR - STACK - " + err.StackTrace);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            // Runs after the cursor reset and outside the try blocks, so an exception here is not
            // caught by this handler.
            if (ClearProject)
                ProjectManagement.ClearProjectDocuments(ProjectDetails!);
        }


        /// <summary>
        /// Reconciles the project with the Revit document in one transaction. With DeleteParameters
        /// false, it copies the Revit project information into ProjectDetails when the name,
        /// building or client differs, and recreates the renrara parameters through
        /// CreateRenraraDetails when a parameter name or the group differs from its snapshot. With
        /// DeleteParameters true, it removes the five named parameters. ClearProject also empties
        /// the project's document and hardware set lists.
        /// </summary>
        private void RemoveSpecifications()
        {
            try
            {
                RevitChanges = false;
                using (Transaction transaction = new Transaction(RevitDoc.Document))
                {
                    transaction.Start("renrara-RemoveSpecification");
                    try
                    {
                        if (ClearProject)
                        {
                            ProjectDetails!.Documents!.Clear();
                            ProjectDetails.HardwareSets.Clear();
                        }


                        if (!DeleteParameters)
                        {
                            // The copy goes one way only: Revit's values overwrite the project's,
                            // never the reverse.
                            if (ProjectDetails.Name != RevitDoc.Document.ProjectInformation.Name
                                    || ProjectDetails.BuildingName != RevitDoc.Document.ProjectInformation.BuildingName
                                    || ProjectDetails.ClientName != RevitDoc.Document.ProjectInformation.ClientName)
                            {
                                RevitLogger.LogInfo("Revit Document Project Information detected.");
                                RevitLogger.LogInfo($"Revit Document Project Information: Name [{RevitDoc.Document.ProjectInformation.Name}]");
                                RevitLogger.LogInfo($"Revit Document Project Information: ClientName [{RevitDoc.Document.ProjectInformation.ClientName}]");
                                RevitLogger.LogInfo($"Revit Document Project Information: BuildingName [{RevitDoc.Document.ProjectInformation.BuildingName}]");
                                RevitLogger.LogInfo($"renrara Project Information: Name [{ProjectDetails.Name}]");
                                RevitLogger.LogInfo($"renrara Project Information: ClientName [{ProjectDetails.ClientName}]");
                                RevitLogger.LogInfo($"renrara Project Information: BuildingName [{ProjectDetails.BuildingName}]");
                                ProjectDetails.Name = RevitDoc.Document.ProjectInformation.Name;
                                ProjectDetails.BuildingName = RevitDoc.Document.ProjectInformation.BuildingName;
                                ProjectDetails.ClientName = RevitDoc.Document.ProjectInformation.ClientName;
                                RevitChanges = true;
                            }



                            if (OldIronParameterName != ProjectDetails.IronmongeryParameterName
                                || OldHWSetParameterName != ProjectDetails.HardwareSetParameterName
                                || oldDoorLinkParameterName != ProjectDetails.DoorLinkParameterName
                                || oldHandingParameterName != ProjectDetails.HandingParameterName
                                || OldGroupName != ProjectDetails.RenraraGroupName)//changes have been made to Iron / HWS / Group
                            {
                                RevitLogger.LogInfo("Parameter changes detected.");
                                RevitLogger.LogInfo($"Old Parameter Value: Iron [{OldIronParameterName}]");
                                RevitLogger.LogInfo($"Old Parameter Value: HW Set [{OldHWSetParameterName}]");
                                RevitLogger.LogInfo($"Old Parameter Value: Link [{oldDoorLinkParameterName}]");
                                RevitLogger.LogInfo($"Old Parameter Value: Handing [{oldHandingParameterName}]");
                                RevitLogger.LogInfo($"Old Parameter Value: Group [{OldGroupName}]");
                                RevitLogger.LogInfo($"Project Parameter Value: Iron [{ProjectDetails.IronmongeryParameterName}]");
                                RevitLogger.LogInfo($"Project Parameter Value: HW Set [{ProjectDetails.HardwareSetParameterName}]");
                                RevitLogger.LogInfo($"Project Parameter Value: Link [{ProjectDetails.DoorLinkParameterName}]");
                                RevitLogger.LogInfo($"Project Parameter Value: Handing [{ProjectDetails.HandingParameterName}]");
                                RevitLogger.LogInfo($"Project Parameter Value: Group [{ProjectDetails.RenraraGroupName}]");

                                // These flags record which names changed, so that exactly those
                                // names can be restored if the update fails.
                                bool updateGroup = false;
                                bool updateIron = false;
                                bool updateHws = false;
                                bool updateLink = false;
                                bool updateHanding = false;
                                // Each unchanged old name is blanked, so CreateRenraraDetails gets
                                // a non-empty old name only for what changed, and the flags keep
                                // the restore step from copying a blank back. Example: if only the
                                // hardware set is renamed from HWS to HW Set,
                                // OldHWSetParameterName stays 'HWS' and the other four become
                                // empty strings.
                                if (OldGroupName != ProjectDetails.RenraraGroupName)
                                {
                                    ProjectDetails.RenraraGroupName = ProjectDetails.RenraraGroupName;
                                    updateGroup = true;
                                }
                                else
                                    OldGroupName = string.Empty;

                                if (OldIronParameterName != ProjectDetails.IronmongeryParameterName)
                                {
                                    ProjectDetails.IronmongeryParameterName = ProjectDetails.IronmongeryParameterName;
                                    updateIron = true;
                                }
                                else
                                    OldIronParameterName = string.Empty;

                                if (OldHWSetParameterName != ProjectDetails.HardwareSetParameterName)
                                {
                                    ProjectDetails.HardwareSetParameterName = ProjectDetails.HardwareSetParameterName;
                                    updateHws = true;
                                }
                                else
                                    OldHWSetParameterName = string.Empty;

                                if (oldDoorLinkParameterName != ProjectDetails.DoorLinkParameterName)
                                {
                                    ProjectDetails.DoorLinkParameterName = ProjectDetails.DoorLinkParameterName;
                                    updateLink = true;
                                }
                                else
                                    oldDoorLinkParameterName = string.Empty;

                                if (oldHandingParameterName != ProjectDetails.HandingParameterName)
                                {
                                    ProjectDetails.HandingParameterName = ProjectDetails.HandingParameterName;
                                    updateHanding = true;
                                }
                                else
                                    oldHandingParameterName = string.Empty;

                                string err = string.Empty;

                                // ConvertLongCategoriesToObjectForType with true gives the door
                                // categories, the same call Options_Load uses for
                                // SelectedDoorCategories; err receives the helper's message on
                                // failure.
                                if (!RevitHelper.CreateRenraraDetails(RevitDoc.Document, RevitDoc.Application.Application, RevitHelper.ConvertLongCategoriesToObjectForType(ProjectDetails!, RevitDoc, true), ProjectDetails, ref err, OldIronParameterName, OldHWSetParameterName, OldGroupName, oldDoorLinkParameterName, oldHandingParameterName))
                                {
                                    // On failure each changed name is restored from its old value,
                                    // so ProjectDetails ends as it was; this branch does not set
                                    // RevitChanges.
                                    MessageBox.Show("Error occurred while attempting to update the Parameters.\n" + err, "Update Parameters Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    if (updateGroup)
                                        ProjectDetails.RenraraGroupName = OldGroupName;
                                    if (updateIron)
                                        ProjectDetails.IronmongeryParameterName = OldIronParameterName;
                                    if (updateHws)
                                        ProjectDetails.HardwareSetParameterName = OldHWSetParameterName;
                                    if (updateLink)
                                        ProjectDetails.DoorLinkParameterName = oldDoorLinkParameterName;
                                    if (updateHanding)
                                        ProjectDetails.HandingParameterName = oldHandingParameterName;
                                }
                                else
                                {
                                    // The export mapping whose ExportParameterName is
                                    // 'Ironmongery' follows the renamed ironmongery parameter;
                                    // FindIndex gives -1 when no such mapping exists, and the
                                    // mapping list is then left alone.
                                    int indexParameter = ProjectDetails.ParameterMapping.FindIndex(match => match.ExportParameterName == "Ironmongery");
                                    if (indexParameter > -1)
                                    {
                                        ProjectDetails.ParameterMapping[indexParameter].RevitParameterName = ProjectDetails.IronmongeryParameterName;
                                    }


                                    RevitChanges = true;
                                }




                            }

                            if (ParametersCleared)//We only need to look at the project and export docs if the project was cleared.
                            {
                                RevitChanges = true;
                            }
                        }
                        else
                        {
                            // All three helpers get the same five names, and the shared and
                            // project parameter removals run only after RemoveParameter returns
                            // true. On false the error is shown, and because nothing else in this
                            // branch sets RevitChanges, the transaction rolls back.
                            if (RevitHelper.RemoveParameter(RevitDoc.Document, ProjectDetails!, new string[] { ProjectDetails!.IronmongeryParameterName!, ProjectDetails.HardwareSetParameterName!, ProjectDetails.DoorLinkParameterName!, ProjectDetails.HandingParameterName!, "renrara Comments" }))
                            {
                                RevitHelper.RemoveSharedParameters(RevitDoc.Document, ProjectDetails, new string[] { ProjectDetails.IronmongeryParameterName!, ProjectDetails.HardwareSetParameterName!, ProjectDetails.DoorLinkParameterName!, ProjectDetails.HandingParameterName!, "renrara Comments" });
                                RevitHelper.RemoveProjectParameters(RevitDoc.Document, ProjectDetails, new string[] { ProjectDetails.IronmongeryParameterName!, ProjectDetails.HardwareSetParameterName!, ProjectDetails.DoorLinkParameterName!, ProjectDetails.HandingParameterName!, "renrara Comments" });
                                RevitChanges = true;
                            }
                            else
                            {
                                MessageBox.Show("Unable to remove parameter from project.\nPlease try again later.", "Remove Parameter Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                    }
                    finally
                    {
                        if (RevitChanges)
                            transaction.Commit();
                        else
                            transaction.RollBack();
                    }
                }
            }
            catch (Exception err)
            {
                RevitLogger.Log("RemoveSpecifications()", err);
            }

        }

        /// <summary>
        /// Opens the import customization dialog. On OK it writes any changed delimiter, template,
        /// option or multiple-parameter setting straight to the project and saves it with
        /// ProjectManagement.SaveProject, without waiting for OK on this form. The audit lines are
        /// written before the comparison, so they appear even when nothing changed, and a change in
        /// both groups saves the project twice.
        /// </summary>
        private void btnImportCustom_Click(object sender, EventArgs e)
        {
            try
            {
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Import Parameter Customization opening...");
                using (ParameterCustomize par = new ParameterCustomize(ProjectDetails!))
                {
                    renrara.Revit.ObjectLibrary.RevitHelper.SetActiveScreen(ProjectDetails, par);
                    var dialogresult = par.ShowDialog();
                    if (dialogresult == DialogResult.OK)
                    {
                        Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, $"Import Parameter Customization Delimiter: [{ProjectDetails.ParameterDelimiter}] -> [{par.SelectedDelimiter}]");
                        Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, $"Import Parameter Customization Template: [{ProjectDetails.ParameterTemplate}] -> [{par.SelectedTemplate}]");
                        Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, $"Import Parameter Customization Option: [{ProjectDetails.ParameterOption}] -> [{par.SelectedOption}]");
                        if (ProjectDetails.ParameterDelimiter != par.SelectedDelimiter || ProjectDetails.ParameterTemplate != par.SelectedTemplate || ProjectDetails.ParameterOption != par.SelectedOption)
                        {
                            RevitLogger.LogInfo("Parameter Format changes detected.");

                            ProjectDetails.ParameterDelimiter = par.SelectedDelimiter!;
                            ProjectDetails.ParameterTemplate = par.SelectedTemplate!;
                            ProjectDetails.ParameterOption = par.SelectedOption;
                            ProjectManagement.SaveProject(ProjectDetails!);


                        }

                        if (ProjectDetails.MultipleParameters != par.MultipleParameters)
                        {
                            RevitLogger.LogInfo($"Multiple Parameter option changed from {ProjectDetails.MultipleParameters} to {par.MultipleParameters}");

                            ProjectDetails.MultipleParameters = par.MultipleParameters;
                            ProjectManagement.SaveProject(ProjectDetails!);
                        }
                    }


                }
            }
            catch (Exception err)
            {
                RevitLogger.Log("Import Parameter Customization error", err);
            }
        }
        #endregion
        private void chkUpdateBuilding_CheckedChanged(object sender, EventArgs e)
        {
            ;
        }

        #region Load Shared params and stuff

        /// <summary>
        /// Reads the shared parameter file, creating it if missing, and rebuilds the static
        /// SharedGroups and GroupMapping from the file groups whose names equal a built-in group
        /// label. The returned list holds one entry per built-in group, followed by one more for
        /// each matched file group. Returns null on an unavailable file, which keeps the old static
        /// values, or on any exception.
        /// </summary>
        internal static List<IDDescription<string>> LoadSharedParameters()
        {
            try
            {
                DefinitionFile definitionFile = RevitHelper.GetOrCreateSharedParameterFile(RevitDoc.Application.Application);
                if (definitionFile == null)
                {
                    RevitLogger.LogInfo("Unable to retrieve the Shared Parameters file. Unable to continue.");
                    return null;
                }

                Options.SharedGroups = new List<RevitDefinitionGroup>();
                List<IDDescription<string>> SharedBuiltInGroupIDandDescription = new List<IDDescription<string>>();
                //fill out groups mapping list with corresponding group, this is used when creating shared parameters on the project. They have definitions that specify the group we need.
                Options.GroupMapping = new Dictionary<RevitCategory, RevitDefinitionGroup>();
                List<RevitCategory> allBuiltInCategories = GetUserAssignableBuiltInParameterGroups();
                foreach (RevitCategory revitCategory in allBuiltInCategories)
                {
                    SharedBuiltInGroupIDandDescription.Add(new IDDescription<string>(revitCategory.TypeID, revitCategory.Name));
                }

                foreach (Autodesk.Revit.DB.DefinitionGroup grp in definitionFile.Groups)
                {
                    //we only want to allow it for those in our category.
                    RevitCategory rc = allBuiltInCategories.Find(match => match.Name == grp.Name);
                    // Matching uses the exact display label, so it depends on the file group
                    // having the same name as the label LabelUtils returns in the running Revit
                    // language.
                    if (rc != null)
                    {
                        SharedBuiltInGroupIDandDescription.Add(new IDDescription<string>(rc.TypeID, rc.Name));
                        Options.SharedGroups.Add(new RevitDefinitionGroup(rc.Name, grp.IsReadOnly, new List<RevitDefinition>()));
                        foreach (Autodesk.Revit.DB.Definition def in grp.Definitions)
                        {
                            // Each definition is added to the group just appended, reached as the
                            // last element of SharedGroups; when GetGroupTypeId returns null, the
                            // TypeId passed on is null.
                            Options.SharedGroups[Options.SharedGroups.Count - 1].Definitions.Add(new RevitDefinition(def.Name, new RevitCategory(rc.Name, -1, rc.GUID), def.GetGroupTypeId()?.TypeId));
                        }
                        // Dictionary.Add throws on a key that compares equal to one already
                        // present; that exception is caught below, and the method then returns
                        // null.
                        Options.GroupMapping.Add(new RevitCategory(rc.Name, -1, rc.GUID), Options.SharedGroups[Options.SharedGroups.Count - 1]);
                    }
                }
                return SharedBuiltInGroupIDandDescription;
            }
            catch (Exception err)
            {
                RevitLogger.Log("LoadSharedParameters()", err);
                return null;
            }
        }

        /// <summary>
        /// Reloads the shared-parameter data and opens the parameter selection dialog with it;
        /// SetSharedGroup runs only for projects that do not use custom parameters. On any result
        /// but Cancel, each differing name, the group, the prefix and the custom flag are copied
        /// from the dialog's ProjectDetails. The name changes are audited, and every copy shows the
        /// uncommitted-changes label.
        /// </summary>
        private void btnUpdateParameters_Click(object sender, EventArgs e)
        {
            List<IDDescription<string>> SharedBuiltInGroupIDandDescription = LoadSharedParameters();
            List<RevitCategory> allBuiltInCategories = GetUserAssignableBuiltInParameterGroups();
            Dictionary<Category, int> docCategories = Extraction.GetCategories();
            using (SelectSharedParameters selectScreen = new SelectSharedParameters(ProjectDetails, allBuiltInCategories, Options.SharedGroups, Options.GroupMapping, SharedBuiltInGroupIDandDescription))
            {
                if (!ProjectDetails!.IsCustomParameters)
                {
                    selectScreen.SetSharedGroup();
                }
                DialogResult result = selectScreen.ShowDialog();
                if (result == DialogResult.Cancel)
                    return;

                // The label starts from the dialog's own flag; the copies below can only turn it
                // on.
                lblUncommittedChanges.Visible = selectScreen.UncommittedChanges;

                if (selectScreen.ProjectDetails!.IronmongeryParameterName != ProjectDetails.IronmongeryParameterName)
                {
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, $"Ironmongery Parameter Name: [{ProjectDetails.IronmongeryParameterName}] -> [{selectScreen.ProjectDetails!.IronmongeryParameterName}]");
                    ProjectDetails.IronmongeryParameterName = selectScreen.ProjectDetails!.IronmongeryParameterName;
                    lblUncommittedChanges.Visible = true;
                }

                if (selectScreen.ProjectDetails!.HardwareSetParameterName != ProjectDetails.HardwareSetParameterName)
                {
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, $"Hardware Set Parameter Name: [{ProjectDetails.HardwareSetParameterName}] -> [{selectScreen.ProjectDetails!.HardwareSetParameterName}]");
                    ProjectDetails.HardwareSetParameterName = selectScreen.ProjectDetails!.HardwareSetParameterName;
                    lblUncommittedChanges.Visible = true;
                }

                if (selectScreen.ProjectDetails!.DoorLinkParameterName != ProjectDetails.DoorLinkParameterName)
                {
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, $"Door Link Parameter Name: [{ProjectDetails.DoorLinkParameterName}] -> [{selectScreen.ProjectDetails!.DoorLinkParameterName}]");
                    ProjectDetails.DoorLinkParameterName = selectScreen.ProjectDetails!.DoorLinkParameterName;
                    lblUncommittedChanges.Visible = true;
                }

                if (selectScreen.ProjectDetails!.HandingParameterName != ProjectDetails.HandingParameterName)
                {
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, $"Handing Parameter Name: [{ProjectDetails.HandingParameterName}] -> [{selectScreen.ProjectDetails!.HandingParameterName}]");
                    ProjectDetails.HandingParameterName = selectScreen.ProjectDetails!.HandingParameterName;
                    lblUncommittedChanges.Visible = true;
                }

                if (selectScreen.ProjectDetails!.RenraraGroupName != ProjectDetails.RenraraGroupName)
                {
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, $"Group Name Change: [{ProjectDetails.RenraraGroupName}] -> [{selectScreen.ProjectDetails!.RenraraGroupName}]");
                    ProjectDetails.RenraraGroupName = selectScreen.ProjectDetails!.RenraraGroupName;
                    lblUncommittedChanges.Visible = true;
                }

                if (selectScreen.ProjectDetails!.MultipleParameterPrefix != ProjectDetails!.MultipleParameterPrefix)
                {
                    ProjectDetails!.MultipleParameterPrefix = selectScreen.ProjectDetails!.MultipleParameterPrefix;
                    lblUncommittedChanges.Visible = true;
                }


                if (selectScreen.IsCustom != ProjectDetails.IsCustomParameters)
                {
                    ProjectDetails.IsCustomParameters = selectScreen.IsCustom;
                    lblUncommittedChanges.Visible = true;
                }

            }
        }


        #endregion

        #region Image Functions
        /// <summary>
        /// An async void handler. It asks the service for the size of the image archive for the
        /// registration's country, confirms the download with the size in MB, then downloads the
        /// zip into the Images folder beside the assembly and extracts it there. Nothing happens
        /// when the size is zero or the country is not found, and exceptions are logged and audited
        /// with the progress controls hidden.
        /// </summary>
        private async void btnUpdateImageLibrary_Click(object sender, EventArgs e)
        {
            try
            {
                RevitLogger.LogInfo("Update Image Library requested");
                VersionFile vf = await ServiceClient.GetImageLibrarySize(Encryption.SerializeAndEncrypt(new Country()
                {
                    CountryCode = AccountManagement.RegistrationInfo.CountryCode
                }));

                var TheCountries = await ServiceClient.GetCountries();
                Country? country = null;
                if (TheCountries.Count > 0)
                {
                    // The country is matched by CountryIdx, while the size request above was made
                    // with CountryCode.
                    country = TheCountries.Find(match => match.CountryIdx == AccountManagement.RegistrationInfo.CountryIdx);
                }

                if (vf.SizeInBytes > 0 && country != null)
                {
                    // Example: 5,242,880 bytes gives SizeInMB 5.0 and maxDownload 5120 KB;
                    // rounding to two places only affects the message.
                    double SizeInMB = vf.SizeInBytes / 1024d / 1024d;
                    SizeInMB = Math.Round(SizeInMB, 2);
                    maxDownload = vf.SizeInBytes / 1024;
                    if (MessageBox.Show($"The image library is {SizeInMB} MB. Please confirm you would like to download the image library now?", $"Confirm {SizeInMB} MB download", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        RevitLogger.LogInfo($"User confirmed download of {SizeInMB}MB zip file.");
                        pbDownload.Visible = true;
                        // Convert.ToInt32 throws on values beyond the int range; with the KB unit
                        // that needs a file of about 2 TB.
                        pbDownload.Properties.Maximum = Convert.ToInt32(maxDownload);
                        pbDownload.EditValue = 0;
                        pbDownload.Refresh();
                        lblDownload.Visible = true;
                        lblDownload.Refresh();

                        Download.ProcessCmd(Download.SplashScreenCommand.SetProgressMax, maxDownload);
                        Download.ProcessCmd(Download.SplashScreenCommand.ChangeText, "Downloading Image Library...");

                        string serverFile = country.FileURL;
                        // The server path is the country's base URL, then /Images/, then the
                        // country code with .zip; the local file has the same name inside the
                        // Images folder.
                        serverFile = serverFile + "/Images/" + country.CountryCode + ".zip";

                        string downloadLocation = Path.Combine(Files.AssemblyDirectory, "Images", country.CountryCode + ".zip");

                        string imageFolder = Path.Combine(Files.AssemblyDirectory, "Images");

                        RevitLogger.LogInfo("Image Location on Server: [" + serverFile + "]");
                        RevitLogger.LogInfo("Image Location on Local: [" + downloadLocation + "]");

                        // An archive already written today prompts before downloading again.
                        // Otherwise, or after a Yes, the old zip is deleted so the download starts
                        // without it.
                        if (File.Exists(downloadLocation))//stop the file from being downloaded again if it exists already
                        {
                            FileInfo fileInfo = new FileInfo(downloadLocation);
                            if (fileInfo.LastWriteTime.Date == DateTime.Today.Date)
                            {
                                RevitLogger.LogInfo("[" + downloadLocation + "] already exists and was downloaded today.");
                                DialogResult dr = MessageBox.Show("Looks like you have already refreshed the image library today." + Environment.NewLine + "Would you like to refresh again?", "Images already refreshed today", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                if (dr == DialogResult.No)
                                {
                                    RevitLogger.LogInfo("User has cancelled download of images again.");
                                    pbDownload.Visible = false;
                                    pbDownload.Refresh();
                                    lblDownload.Visible = false;
                                    lblDownload.Refresh();
                                    return;
                                }
                                else
                                {
                                    RevitLogger.LogInfo("User has confirmed refresh of images again.");
                                }
                            }

                            File.Delete(downloadLocation); //force download again just to make sure we're using the very latest images
                        }

                        // SetProgressMax and SetProgress are passed in as progress callbacks.
                        // Extraction runs only on HTTP 200; any other status skips extraction and
                        // goes straight to hiding the bar.
                        if (await ServiceClient.DownloadCurrent(serverFile, downloadLocation, SetProgressMax, SetProgress, null, null) == HttpStatusCode.OK)
                        {
                            RevitLogger.LogInfo("Image Library Downloaded - Extracting Images...");
                            try
                            {
                                lblDownload.Text = "Extracting images...";
                                lblDownload.Refresh();
                                this.Cursor = Cursors.WaitCursor;
                                // Extracts from a read-only stream over the downloaded zip into
                                // the Images folder; errors are logged, and the cursor is reset in
                                // finally.
                                using (Stream s = new FileStream(downloadLocation, FileMode.Open, FileAccess.Read))
                                {
                                    Files.ExtractZipFile(s, "", imageFolder);
                                }
                            }
                            catch (Exception ex)
                            {
                                RevitLogger.Log("Error while extracting images", ex);
                            }
                            finally
                            {
                                this.Cursor = Cursors.Default;
                            }
                        }

                        pbDownload.Visible = false;
                        pbDownload.Refresh();
                        lblDownload.Text = "Image library refreshed";
                        lblDownload.Refresh();
                    }
                }
            }
            catch (Exception err)
            {
                RevitLogger.Log($"Downloading Image Library", err);
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Downloading Image Library - " + err.Message);
                pbDownload.Visible = false;
                pbDownload.Refresh();
                lblDownload.Visible = false;
                lblDownload.Refresh();
            }
        }
        /// <summary>
        /// Download callback: the new maximum arrives boxed as an int in sender. Invoke runs the
        /// update on the UI thread, because the callback may come from another thread, and blocks
        /// the caller until the update is done.
        /// </summary>
        internal void SetProgressMax(object sender, EventArgs e)
        {
            base.Invoke(new MethodInvoker(delegate { pbDownload.Properties.Maximum = (int)sender; }));
        }



        /// <summary>
        /// Marshals the current progress value onto the UI thread the same way; Refresh repaints
        /// the bar at once.
        /// </summary>
        internal void SetProgress(object sender, EventArgs e)
        {
            base.Invoke(new MethodInvoker(delegate
            {
                pbDownload.EditValue = (int)sender;
                pbDownload.Refresh();
            }));
        }
        /// <summary>
        /// Stores the KB count in the static downloadCounter and shows it against maxDownload, for
        /// example '2048 KB / 5120 KB'. DoEvents lets the form process pending messages, and any
        /// error, including a sender that is not an int, is swallowed.
        /// </summary>
        internal void SetCounter(object sender, EventArgs e)
        {
            try
            {
                base.Invoke(new MethodInvoker(delegate
                {
                    downloadCounter = (int)sender;

                    pbDownload.EditValue = downloadCounter;
                    lblDownload.Text = $"{downloadCounter} KB / {maxDownload} KB";
                    pbDownload.Refresh();
                    lblDownload.Refresh();
                    Application.DoEvents();
                }));
            }
            catch
            {
            }
        }


        #endregion
        #region Supplemental Functions/Routines
        /// <summary>
        /// Returns 43 entries, each pairing a built-in parameter group's display label, as
        /// LabelUtils gives it in the running Revit language, with its ForgeTypeId string. This
        /// order is the order shown in cmbParameterGroup, and the label is what
        /// LoadSharedParameters matches file groups against. Returns null on failure.
        /// </summary>
        internal static List<RevitCategory> GetUserAssignableBuiltInParameterGroups()
        {
            try
            {
                return new List<RevitCategory>(){

                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.AnalysisResults),GroupTypeId.AnalysisResults.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.AnalyticalAlignment),GroupTypeId.AnalyticalAlignment.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.AnalyticalModel),GroupTypeId.AnalyticalModel.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.Constraints),GroupTypeId.Constraints.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.Construction),GroupTypeId.Construction.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.Data),GroupTypeId.Data.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.Geometry),GroupTypeId.Geometry.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.DivisionGeometry),GroupTypeId.DivisionGeometry.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.ElectricalCircuiting),GroupTypeId.ElectricalCircuiting.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.ElectricalLighting),GroupTypeId.ElectricalLighting.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.ElectricalLoads),GroupTypeId.ElectricalLoads.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.Electrical),GroupTypeId.Electrical.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.EnergyAnalysis),GroupTypeId.EnergyAnalysis.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.FireProtection),GroupTypeId.FireProtection.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.Forces),GroupTypeId.Forces.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.General),GroupTypeId.General.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.Graphics),GroupTypeId.Graphics.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.GreenBuilding),GroupTypeId.GreenBuilding.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.IdentityData),GroupTypeId.IdentityData.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.Ifc),GroupTypeId.Ifc.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.RebarSystemLayers),GroupTypeId.RebarSystemLayers.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.Materials),GroupTypeId.Materials.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.Mechanical),GroupTypeId.Mechanical.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.MechanicalAirflow),GroupTypeId.MechanicalAirflow.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.MechanicalLoads),GroupTypeId.MechanicalLoads.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.AdskModelProperties),GroupTypeId.AdskModelProperties.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.Moments),GroupTypeId.Moments.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.OverallLegend),GroupTypeId.OverallLegend.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.Phasing),GroupTypeId.Phasing.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.LightPhotometrics),GroupTypeId.LightPhotometrics.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.Plumbing),GroupTypeId.Plumbing.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.PrimaryEnd),GroupTypeId.PrimaryEnd.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.RebarArray),GroupTypeId.RebarArray.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.ReleasesMemberForces),GroupTypeId.ReleasesMemberForces.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.SecondaryEnd),GroupTypeId.SecondaryEnd.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.SecondaryEnd),GroupTypeId.SecondaryEnd.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.SegmentsFittings),GroupTypeId.SegmentsFittings.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.SlabShapeEdit),GroupTypeId.SlabShapeEdit.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.Structural),GroupTypeId.Structural.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.StructuralAnalysis),GroupTypeId.StructuralAnalysis.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.Text),GroupTypeId.Text.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.Title),GroupTypeId.Title.TypeId),
                new RevitCategory(LabelUtils.GetLabelForGroup(GroupTypeId.Visibility),GroupTypeId.Visibility.TypeId) };

            }
            catch (Exception err)
            {
                RevitLogger.Log("Fetching user assignable built in category groups failed.", err);
                return null;
            }
        }

        #endregion
        /// <summary>
        /// Fills the controls in this order: theme, monitors, opening categories, project labels,
        /// parameter-name snapshots, Revit project information and the parameter group combo, then
        /// the read-only state and, when online, the contacts. The theme and monitor steps swallow
        /// their own errors, and the group step disables its combo and reports. Any other error
        /// ends the load with a log entry, and the cursor is reset.
        /// </summary>
        private void Options_Load(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    // The handler is detached while the saved theme is selected, so loading
                    // neither saves the theme again nor shows the restart message.
                    cmbTheme.SelectedIndexChanged -= cmbTheme_SelectedIndexChanged;
                    cmbTheme.SelectedIndex = WindowsRegistry.GetTheme();
                    cmbTheme.SelectedIndexChanged += cmbTheme_SelectedIndexChanged;
                }
                catch
                {

                }
                try
                {
                    var monitors = PopulateDisplays();
                    cmbDisplay.DisplayMember = "Name";
                    cmbDisplay.ValueMember = "ElementID";
                    cmbDisplay.DataSource = monitors;
                    // An out-of-range DisplayOnScreen throws, and the empty catch leaves the
                    // default selection in place.
                    cmbDisplay.SelectedIndex = this.ProjectDetails!.DisplayOnScreen;
                }
                catch
                {
                }
                #region Cat Selection

                // Both category lists come from the categories stored on the project: true gives
                // the door list and false the window list.
                this.SelectedDoorCategories = RevitHelper.ConvertLongCategoriesToObjectForType(ProjectDetails!, RevitDoc!, true);
                this.SelectedWindowCategories = RevitHelper.ConvertLongCategoriesToObjectForType(ProjectDetails!, RevitDoc!, false);

                string str = "Opening Categories (";
                foreach (var cat in this.SelectedDoorCategories)
                {
                    str += $"{cat.Name},";
                }
                // Same caption rule as btnDoor_Click, including the result for an empty list.
                btnDoor.Text = str.Remove(str.Length - 1, 1) + ")";
                #endregion

                txtEmail.Text = ProjectDetails!.SpecifierEmail;
                lblProjectLocation.Text = ProjectDetails.ProjectFilePath;
                lblProjectName.Text = string.IsNullOrEmpty(ProjectDetails.BuildingName) ? ProjectDetails.Name : ProjectDetails.BuildingName;
                chkRenraraDetailsAlways.Checked = ProjectDetails.AlwaysShowDetailsPane;

                // Only these two snapshots, plus OldGroupName below, are taken here; the text-box
                // and combo handlers compare against them.
                OldHWSetParameterName = ProjectDetails.HardwareSetParameterName;
                OldIronParameterName = ProjectDetails.IronmongeryParameterName;
                txtHWSetName.Text = ProjectDetails.HardwareSetParameterName;
                txtIronmongeryName.Text = ProjectDetails.IronmongeryParameterName;

                #region Project Parameters

                txtBuildingName.Text = RevitDoc.Document.ProjectInformation.BuildingName;
                ttOptions.SetToolTip(txtBuildingName, txtBuildingName.Text);
                txtClientName.Text = RevitDoc.Document.ProjectInformation.ClientName;
                ttOptions.SetToolTip(txtClientName, txtClientName.Text);
                txtProjectName.Text = RevitDoc.Document.ProjectInformation.Name;
                ttOptions.SetToolTip(txtProjectName, txtProjectName.Text);
                #endregion

                #region Parameter Group
                try
                {
                    // Called for its side effect of rebuilding SharedGroups and GroupMapping; the
                    // list it returns is not used here.
                    LoadSharedParameters();
                    List<RevitCategory> allBuiltInCategories = GetUserAssignableBuiltInParameterGroups();
                    Dictionary<Category, int> docCategories = Extraction.GetCategories();
                    cmbParameterGroup.DisplayMember = "Name";
                    cmbParameterGroup.ValueMember = "TypeID";
                    cmbParameterGroup.DataSource = allBuiltInCategories;
                    if (!string.IsNullOrEmpty(ProjectDetails.RenraraGroupName))
                    {
                        // RenraraGroupName is compared against TypeID, not against the display
                        // label.
                        int index = allBuiltInCategories.FindIndex(match => match.TypeID == ProjectDetails.RenraraGroupName);
                        if (index > -1)
                        {
                            cmbParameterGroup.SelectedIndex = index;
                        }
                    }
                    // When there is no match, the combo keeps the first item selected by the
                    // binding, and that group becomes OldGroupName. The change handler is attached
                    // only after this, so loading does not lock the name boxes.
                    OldGroupName = ((RevitCategory)cmbParameterGroup.SelectedItem).TypeID;
                    cmbParameterGroup.SelectedIndexChanged += cmbParameterGroup_SelectedIndexChanged;
                }
                catch (Exception err)
                {
                    RevitLogger.Log("renrara Group Name loading encountered an error - Disabling drop down", err);

                    cmbParameterGroup.Enabled = false;
                    System.Windows.Forms.MessageBox.Show("renrara Group Name is unavailable due to an unexpected load error.\nError message: " + err.Message, "Unexpected Load Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                #endregion

                // Applied after all the data is loaded, so read-only mode disables controls that
                // are already filled.
                ApplyIsReadOnlyToControls();

                // Offline mode disables the contact, account and image groups and returns before
                // PopulateContacts is called.
                if (renraraPlugin.IsOffline)
                {
                    System.Windows.Forms.MessageBox.Show("The renrara Plugin appears to be offline.\n\nThe following sections will be disabled:\n•  Image Library refresh\n•  Account Options\n•  renrara Contact Persion", "Online features unavailable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    grpContact.Enabled = false;
                    grpAccount.Enabled = false;
                    grpImages.Enabled = false;
                    return;
                }
                else
                {
                    // PopulateContacts is async void, so Load finishes and resets the cursor
                    // before the contacts arrive.
                    PopulateContacts();
                }
            }
            catch (Exception err)
            {
                RevitLogger.Log("Options Load encountered a problem.", err);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Fills cmbContact with the users from the registration's country and preselects the
        /// stored specifier. It returns early in read-only mode, with an invalid registration, or
        /// offline. When no specifier ID is stored, it fetches one from the service first. Errors
        /// show a message and disable the contact group.
        /// </summary>
        private async void PopulateContacts()
        {
            try
            {
                if (IsReadOnly)
                    return;

                if (!AccountManagement.IsRegistrationValid(AccountManagement.RegistrationInfo))
                    return;

                if (renraraPlugin.IsOffline)
                {
                    System.Windows.Forms.MessageBox.Show("The renrara plugin appears to be offline. Contact selection will be disabled for this session.", "Contact Selection unavailable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    grpContact.Enabled = false;
                    return;
                }

                if (AccountManagement.RegistrationInfo.SpecifierID <= 0)
                {
                    long SpecifierID = await ServiceClient.GetSpecifier(Encryption.SerializeAndEncrypt(AccountManagement.RegistrationInfo));
                    if (SpecifierID > 0)
                    {
                        AccountManagement.RegistrationInfo.SpecifierID = SpecifierID;
                    }
                }

                var list = await ServiceClient.GetCountryUsers(AccountManagement.RegistrationInfo.CountryIdx);
                // Sorted by first names before filtering; RemoveAll keeps the order.
                list = list.OrderBy(match => match.FirstNames).ToList();
                list.RemoveAll(match => match.UserType.UserTypeID == 2); //Remove those with Renrara as usertype - We're not allowing this to change user type to renrara since we're reallocating project to a renrara location now. 

                // Removes further entries by first-name prefix, compared in lower case, and the
                // entry with UserID 2.
                list.RemoveAll(match => match.FirstNames.ToLower().StartsWith("alexis") || match.FirstNames.ToLower().StartsWith("morgan") || match.UserID == 2);
                cmbContact.DisplayMember = "FirstNames";
                cmbContact.ValueMember = "UserID";

                // DataSource is set after DisplayMember and ValueMember, so the binding uses them
                // from the start; SelectedValue then picks the entry whose UserID equals the
                // stored specifier.
                cmbContact.DataSource = list;

                if (AccountManagement.RegistrationInfo.SpecifierID > 0)
                {
                    cmbContact.SelectedValue = AccountManagement.RegistrationInfo.SpecifierID;
                }

            }
            catch (Exception err)
            {
                RevitLogger.Log("Populate renrara Contacts", err);
                System.Windows.Forms.MessageBox.Show("An error occurred while populating renrara Contacts.", "Contact Selection unavailable", MessageBoxButtons.OK, MessageBoxIcon.Error);
                grpContact.Enabled = false;
            }
        }
        /// <summary>
        /// The account group is not in this list, so the account buttons stay usable in read-only
        /// mode, and an unregistered or unactivated user can still register or activate from this
        /// dialog.
        /// </summary>
        private void ApplyIsReadOnlyToControls()
        {
            grpPluginOptions.Enabled =
            grpProjectInfo.Enabled =
            grpParameters.Enabled =
            grpImages.Enabled =
            grpGeneralOptions.Enabled =
            grpContact.Enabled = !IsReadOnly;
        }

        /// <summary>
        /// Opens the path kept in the link's Tag. A directory opens in the shell, and an existing
        /// file opens Explorer with the file selected. Otherwise the parent directory is opened if
        /// it exists, and anything else is logged. The constructor sets the Tag to the Images
        /// folder.
        /// </summary>
        private void llImageLibraryFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                var tag = llImageLibraryFolder.Tag;
                if (tag == null)
                    return;

                // A Tag that is not a string falls back to its ToString text.
                string path = tag as string ?? tag.ToString() ?? string.Empty;
                if (string.IsNullOrWhiteSpace(path))
                    return;

                if (Directory.Exists(path))
                {
                    Process.Start(new ProcessStartInfo { FileName = path, UseShellExecute = true });
                    return;
                }

                if (File.Exists(path))
                {
                    // Select the file (and ensure Explorer opens at least once) by launching explorer.exe.
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = "explorer.exe",
                        Arguments = $"/select,\"{path}\"",
                        UseShellExecute = true
                    });
                    return;
                }

                string? parentDir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(parentDir) && Directory.Exists(parentDir))
                {
                    Process.Start(new ProcessStartInfo { FileName = parentDir, UseShellExecute = true });
                }
                else
                {
                    RevitLogger.LogInfo("Open Image Library Folder: path does not exist: [" + path + "]");
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Open Image Library Folder error", ex);
            }
        }
        /// <summary>
        /// Locks the two name boxes unless the selected group is still the one loaded. Together
        /// with txtIronmongeryName_TextChanged, this lets the user change either the group or the
        /// names in one session, but not both. A failed cast or a null selection also ends in the
        /// locked state.
        /// </summary>
        private void cmbParameterGroup_SelectedIndexChanged(object? sender, EventArgs e)
        {
            try
            {
                RevitCategory builtInCat = (RevitCategory)cmbParameterGroup.SelectedItem;

                if (!String.IsNullOrEmpty(OldGroupName) && builtInCat.TypeID == OldGroupName)
                {
                    txtHWSetName.Enabled = true;
                    txtIronmongeryName.Enabled = true;
                    return;
                }
            }
            catch
            {

            }
            txtHWSetName.Enabled = false;
            txtIronmongeryName.Enabled = false;
        }
        /// <summary>
        /// The designer wires both name boxes to this handler; the group combo stays enabled only
        /// while both boxes hold exactly the names they were loaded with.
        /// </summary>
        private void txtIronmongeryName_TextChanged(object sender, EventArgs e)
        {
            if (txtIronmongeryName.Text == OldIronParameterName && txtHWSetName.Text == OldHWSetParameterName)
            {
                cmbParameterGroup.Enabled = true;
            }
            else
            {
                cmbParameterGroup.Enabled = false;
            }
        }

        /// <summary>
        /// Stops if the security attempt limit is exceeded. Without a valid registration or a
        /// stored activation code, it runs the account management flow and sets the caption from
        /// the result; Reload also deletes the local registration. Otherwise it makes sure the user
        /// is logged on, then opens the account editor if the edit command is allowed.
        /// </summary>
        private void btnEditAccount_Click(object sender, EventArgs e)
        {
            if (AccountManagement.SecurityAttemptsExceeded())
            {
                System.Windows.Forms.MessageBox.Show(AccountManagement.SecurityMessage, "Security Issue", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            bool licenseExists = WindowsRegistry.PluginActivationCodeProvided();

            if (!AccountManagement.IsRegistrationValid(AccountManagement.RegistrationInfo) || !licenseExists)
            {
                ManageAccountStatus status = AccountManagement.ManageAccount();

                if (status == ManageAccountStatus.Updated)
                {
                    btnEditAccount.Text = "Edit My Account Details";
                    btnLogon.Enabled = false;
                    return;
                }
                else if (status == ManageAccountStatus.Cancelled)
                {
                    return;
                }
                else if (status == ManageAccountStatus.Activate)
                {
                    btnEditAccount.Text = "Activate Account";
                    return;
                }
                else if (status == ManageAccountStatus.Reload)
                {
                    AccountManagement.DeleteRegistration();
                    btnEditAccount.Text = "Register Account";
                }

                return;
            }

            if (!AccountManagement.IsLoggedOn)
            {
                if (!AccountManagement.VisualLogon())
                    return;

                // Continues only when VisualLogon returns true and IsLoggedOn then holds as well.
                if (!AccountManagement.IsLoggedOn)
                    return;
            }

            if (AccountManagement.AllowEditCommand())
            {
                RevitLogger.LogInfo("Edit Account command has been allowed.");
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Edit Account command has been executed and allowed.");

                // Show main dialog
                using (renrara.Revit.Plugin.Forms.NewMain frmManage = new renrara.Revit.Plugin.Forms.NewMain(AccountManagement.RegistrationInfo))
                {
                    if (frmManage.ShowDialog() == DialogResult.Cancel)
                        return;

                    try
                    {
                        // After the editor closes with anything but Cancel, services are
                        // reinitialised with the registration's country code, and then the
                        // registration is saved.
                        Services.Initialize(AccountManagement.RegistrationInfo.CountryCode);
                        // Update registration in static memory and on disk
                        AccountManagement.UpdateRegistration(AccountManagement.RegistrationInfo);
                    }
                    catch (Exception err)
                    {
                        RevitLogger.Log("Setting Service URL", err);
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("The edit account command is not available at this time.\nPlease try again later.", "Edit Account unavailable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                RevitLogger.LogInfo("Edit Account command has been disabled.");
            }
        }
        /// <summary>
        /// Brings the account caption, the sign-out button, the menu visibility and the read-only
        /// state into line with the registration. No registration gives 'Register Account' and
        /// read-only. A valid one gives 'Activate Account' or 'Edit My Account Details', depending
        /// on Activated, and unlocks the form. A registration that exists but is not valid changes
        /// nothing.
        /// </summary>
        private void UpdateButtonText()
        {
            if (AccountManagement.RegistrationInfo == null)
            {
                btnEditAccount.Text = "Register Account";
                btnSignOut.Enabled = false;

                renraraPlugin.MenuManager.UpdateMenuVisibilityBasedOnUserAccess();
                IsReadOnly = true;
                ApplyIsReadOnlyToControls();
            }
            else if (AccountManagement.IsRegistrationValid(AccountManagement.RegistrationInfo))
            {
                // Check if activated or still waiting for activation
                if (!AccountManagement.RegistrationInfo.Activated)
                {
                    btnEditAccount.Text = "Activate Account";
                }
                else
                {
                    btnEditAccount.Text = "Edit My Account Details";
                }

                btnSignOut.Enabled = true;

                renraraPlugin.MenuManager.UpdateMenuVisibilityBasedOnUserAccess();
                IsReadOnly = false;
                ApplyIsReadOnlyToControls();
            }
        }

        /// <summary>
        /// Opens the handing dialog inside a Revit transaction, so changes the dialog makes to the
        /// document are committed when it closes with anything but Cancel. The return on Cancel
        /// still runs the finally block, which commits or rolls back by RevitChanges. The field is
        /// not reset here, so it keeps the value left by earlier handlers. Errors are swallowed.
        /// </summary>
        private void btnHanding_Click(object sender, EventArgs e)
        {
            try
            {
                using (Transaction transaction = new Transaction(RevitDoc.Document))
                {
                    transaction.Start("renrara-DoorHanding");
                    try
                    {
                        using (renrara.Revit.Plugin.Forms.Handing handing = new Handing(RevitDoc!, ProjectDetails!, true))
                        {
                            if (handing.ShowDialog() == DialogResult.Cancel)
                                return;
                            else
                            {
                                RevitChanges = true;
                            }
                        }
                    }
                    finally
                    {
                        if (RevitChanges)
                            transaction.Commit();
                        else
                            transaction.RollBack();

                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the logon dialog. Cancel does nothing, and Abort signs out by deleting the local
        /// registration and refreshing access and menus. Any other result installs the dialog's
        /// user, brings the registry activation store into line with the account's Activated flag,
        /// and refreshes the caption and the contacts.
        /// </summary>
        private void btnLogon_Click(object sender, EventArgs e)
        {
            if (AccountManagement.SecurityAttemptsExceeded())
            {
                System.Windows.Forms.MessageBox.Show(AccountManagement.SecurityMessage, "Security Issue", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Captured before the dialog, because RegistrationInfo is replaced below.
            bool wasLoggedOut = AccountManagement.RegistrationInfo == null;

            using (renrara.Revit.Plugin.Forms.Logon lg = new renrara.Revit.Plugin.Forms.Logon())
            {
                DialogResult dr = lg.ShowDialog();

                if (dr == DialogResult.Cancel)
                {
                    return;
                }

                if (dr == DialogResult.Abort)
                {
                    AccountManagement.DeleteRegistration();
                    btnEditAccount.Text = "Register Account";
                    AccountManagement.RefreshRegistration();
                    AccessManagement.RefreshUserAccess();
                    renraraPlugin.LoggedOnUser = null;
                    renraraPlugin.MenuManager.UpdateMenuVisibilityBasedOnUserAccess();
                    return;
                }

                AccountManagement.RefreshRegistration();

                AccountManagement.RegistrationInfo = lg.LoggedOnUser!;

                // An invalid registration after logon is completed locally: privacy and terms are
                // set, a new machine fingerprint is taken, access is refreshed from the server and
                // the registration is saved. The method then returns without the activation store
                // step.
                if (!AccountManagement.IsRegistrationValid(AccountManagement.RegistrationInfo))
                {
                    AccountManagement.RegistrationInfo.Privacy = true;
                    AccountManagement.RegistrationInfo.Terms = true;
                    AccountManagement.RegistrationInfo.MachineIdentifier = renrara.Revit.Management.FingerPrint.NewValue();

                    // Blocks the UI thread until the access refresh, run on a pool thread,
                    // completes.
                    Task.Run(() => AccessManagement.RefreshUserAccessFromServer()).GetAwaiter().GetResult();
                    renraraPlugin.MenuManager.UpdateMenuVisibilityBasedOnUserAccess();
                    AccountManagement.SaveRegistrationLocal(AccountManagement.RegistrationInfo);

                    AccountManagement.RefreshRegistration();

                    renraraPlugin.LoggedOnUser = AccountManagement.RegistrationInfo;

                    // Update button text before showing form
                    UpdateButtonText();

                    // Populate contacts after logon
                    PopulateContacts();

                    return;
                }

                if (AccountManagement.RegistrationInfo.EmailAddress != lg.LoggedOnUser.EmailAddress)
                {
                    AccountManagement.RegistrationInfo = lg.LoggedOnUser;

                    // Update registration in static memory and on disk
                    AccountManagement.SaveRegistrationLocal(lg.LoggedOnUser);

                    Task.Run(() => AccessManagement.RefreshUserAccessFromServer()).GetAwaiter().GetResult();
                    renraraPlugin.MenuManager.UpdateMenuVisibilityBasedOnUserAccess();
                    renraraPlugin.LoggedOnUser = AccountManagement.RegistrationInfo;
                }

                // An activated account with no stored code gets one written with true. A
                // non-activated account with a stored code gets it rewritten with false. The
                // last-checked date is set in both cases.
                if (AccountManagement.RegistrationInfo.Activated && !WindowsRegistry.PluginActivationCodeProvided())
                {
                    WindowsRegistry.CreatePluginActivationCodeStore(AccountManagement.RegistrationInfo, true);
                    WindowsRegistry.SetLastCheckedDate();

                }
                else if (!AccountManagement.RegistrationInfo.Activated && WindowsRegistry.PluginActivationCodeProvided())
                {
                    WindowsRegistry.CreatePluginActivationCodeStore(AccountManagement.RegistrationInfo, false);
                    WindowsRegistry.SetLastCheckedDate();
                }

                if (wasLoggedOut)
                {
                    renraraPlugin.MenuManager.UpdateMenuVisibilityBasedOnUserAccess();
                }

                renraraPlugin.LoggedOnUser = AccountManagement.RegistrationInfo;

                // Update button text before showing form
                UpdateButtonText();

                // Populate contacts after logon
                PopulateContacts();
            }
        }

        private void pbDownload_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves on every selection, so the theme is stored even if the dialog is later cancelled,
        /// then tells the user that a restart is needed.
        /// </summary>
        private void cmbTheme_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                WindowsRegistry.SaveTheme(cmbTheme.SelectedIndex);
            }
            catch { }
            MessageBox.Show("Changes to the Theme will only take effect on Revit restart.", "Change requires restart", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Deletes the local registration, refreshes registration and access, clears the logged-on
        /// user, and updates the menus and captions. UpdateButtonText then finds no registration
        /// and makes the form read-only, leaving only the account group usable.
        /// </summary>
        private void btnSignOut_Click(object sender, EventArgs e)
        {
            try
            {
                // Delete registration from local storage
                AccountManagement.DeleteRegistration();
                AccountManagement.RefreshRegistration();
                AccessManagement.RefreshUserAccess();
                renraraPlugin.LoggedOnUser = null;

                // Update menu visibility
                renraraPlugin.MenuManager.UpdateMenuVisibilityBasedOnUserAccess();

                // Update button text
                UpdateButtonText();

                MessageBox.Show("You have been signed out.\nDefault access to renrara functions have been provided.\n\nPlease sign in to access your account.", "Signed Out", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception err)
            {
                MessageBox.Show("An error occurred while signing out. Please try again.", "Sign Out Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                RevitLogger.Log("Sign Out error", err);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for components that are not controls, such as ttOptions, which is created with
        /// it in InitializeComponent; Dispose frees it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnDoor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblProjectName;
        private System.Windows.Forms.Label lblProjectLocation;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Bound by Options_Load to the PopulateDisplays list; its index is what btnOK_Click stores
        /// as SelectedMonitor.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbDisplay;
        private System.Windows.Forms.ToolTip ttOptions;
        private System.Windows.Forms.CheckBox chkRenraraDetailsAlways;
        private System.Windows.Forms.Button btnUpdateExportedParameters;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnRemoveSpecification;
        private System.Windows.Forms.Button btnImportCustom;
        private DevExpress.XtraEditors.CheckEdit chkUpdateClientName;
        private DevExpress.XtraEditors.CheckEdit chkUpdateBuilding;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtClientName;
        private DevExpress.XtraEditors.TextEdit txtBuildingName;
        private DevExpress.XtraEditors.CheckEdit chkUpdateProject;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtProjectName;
        private DevExpress.XtraEditors.GroupControl grpProjectInfo;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.GroupControl grpGeneralOptions;
        private DevExpress.XtraEditors.GroupControl grpPluginOptions;
        private DevExpress.XtraEditors.GroupControl grpParameters;
        private DevExpress.XtraEditors.TextEdit txtIronmongeryName;
        private DevExpress.XtraEditors.TextEdit txtHWSetName;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private System.Windows.Forms.Button btnUpdateParameters;
        private DevExpress.XtraEditors.GroupControl grpImages;
        private System.Windows.Forms.Button btnUpdateImageLibrary;
        /// <summary>
        /// Shows download and extraction status; SetCounter writes KB progress into it, and it is
        /// hidden again when the download fails.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblDownload;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        /// <summary>
        /// Created hidden in the designer, yet Options_Load still binds it and attaches its change
        /// handler, and the name-box handler enables and disables it.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbParameterGroup;
        private System.Windows.Forms.LinkLabel llImageLibraryFolder;
        /// <summary>
        /// Shown by the handlers whose changes wait for OK; nothing in this class hides it again.
        /// </summary>
        private System.Windows.Forms.Label lblUncommittedChanges;
        private DevExpress.XtraEditors.GroupControl grpAccount;
        private System.Windows.Forms.Button btnEditAccount;
        private System.Windows.Forms.Button btnHanding;
        private System.Windows.Forms.Button btnLogon;
        /// <summary>
        /// btnUpdateImageLibrary_Click sets its maximum to the size in KB; the download callbacks
        /// then set the maximum and the value from the int in sender.
        /// </summary>
        private DevExpress.XtraEditors.ProgressBarControl pbDownload;
        private DevExpress.XtraEditors.GroupControl grpContact;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Bound to the filtered user list by PopulateContacts; btnOK_Click casts its selected item
        /// to ISpecUser.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbContact;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Holds Light at index 0 and Dark at index 1, and the index itself is what is saved to and
        /// read from the registry.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbTheme;
        private System.Windows.Forms.Button btnSignOut;
        /// <summary>
        /// Loaded from the registry in the constructor and saved back on every OK.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkDisableAutoUpdate;

        /// <summary>
        /// Standard designer dispose: components are freed only when disposing is true, then the
        /// base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated construction and layout. Several controls are created hidden,
        /// including the export-parameter button and labels, panel1 with the email box, the group
        /// combo, the name boxes and the details-pane checkbox. AcceptButton is btnOK, and
        /// CancelButton is btnCancel, whose DialogResult closes the form without running
        /// btnOK_Click. The theme handler is wired here, which is why Options_Load detaches it, and
        /// both name boxes share one TextChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Options));
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblUncommittedChanges = new System.Windows.Forms.Label();
            this.btnUpdateExportedParameters = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.btnRemoveSpecification = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.lblProjectLocation = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.btnDoor = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbDisplay = new System.Windows.Forms.ComboBox();
            this.ttOptions = new System.Windows.Forms.ToolTip(this.components);
            this.btnImportCustom = new System.Windows.Forms.Button();
            this.btnUpdateParameters = new System.Windows.Forms.Button();
            this.btnUpdateImageLibrary = new System.Windows.Forms.Button();
            this.btnEditAccount = new System.Windows.Forms.Button();
            this.cmbParameterGroup = new System.Windows.Forms.ComboBox();
            this.btnHanding = new System.Windows.Forms.Button();
            this.btnLogon = new System.Windows.Forms.Button();
            this.cmbTheme = new System.Windows.Forms.ComboBox();
            this.btnSignOut = new System.Windows.Forms.Button();
            this.chkRenraraDetailsAlways = new System.Windows.Forms.CheckBox();
            this.chkUpdateClientName = new DevExpress.XtraEditors.CheckEdit();
            this.chkUpdateBuilding = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtClientName = new DevExpress.XtraEditors.TextEdit();
            this.txtBuildingName = new DevExpress.XtraEditors.TextEdit();
            this.chkUpdateProject = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtProjectName = new DevExpress.XtraEditors.TextEdit();
            this.grpProjectInfo = new DevExpress.XtraEditors.GroupControl();
            this.label1 = new System.Windows.Forms.Label();
            this.grpGeneralOptions = new DevExpress.XtraEditors.GroupControl();
            this.grpPluginOptions = new DevExpress.XtraEditors.GroupControl();
            this.chkDisableAutoUpdate = new DevExpress.XtraEditors.CheckEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.grpParameters = new DevExpress.XtraEditors.GroupControl();
            this.txtIronmongeryName = new DevExpress.XtraEditors.TextEdit();
            this.txtHWSetName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.grpImages = new DevExpress.XtraEditors.GroupControl();
            this.pbDownload = new DevExpress.XtraEditors.ProgressBarControl();
            this.llImageLibraryFolder = new System.Windows.Forms.LinkLabel();
            this.lblDownload = new DevExpress.XtraEditors.LabelControl();
            this.grpAccount = new DevExpress.XtraEditors.GroupControl();
            this.grpContact = new DevExpress.XtraEditors.GroupControl();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbContact = new System.Windows.Forms.ComboBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUpdateClientName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUpdateBuilding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClientName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuildingName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUpdateProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpProjectInfo)).BeginInit();
            this.grpProjectInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpGeneralOptions)).BeginInit();
            this.grpGeneralOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpPluginOptions)).BeginInit();
            this.grpPluginOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableAutoUpdate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParameters)).BeginInit();
            this.grpParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtIronmongeryName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHWSetName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpImages)).BeginInit();
            this.grpImages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDownload.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAccount)).BeginInit();
            this.grpAccount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpContact)).BeginInit();
            this.grpContact.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.lblUncommittedChanges);
            this.panel2.Controls.Add(this.btnUpdateExportedParameters);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.lblProjectName);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 468);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1002, 46);
            this.panel2.TabIndex = 3;
            // 
            // lblUncommittedChanges
            // 
            this.lblUncommittedChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUncommittedChanges.AutoSize = true;
            this.lblUncommittedChanges.Location = new System.Drawing.Point(501, 14);
            this.lblUncommittedChanges.Name = "lblUncommittedChanges";
            this.lblUncommittedChanges.Size = new System.Drawing.Size(291, 13);
            this.lblUncommittedChanges.TabIndex = 29;
            this.lblUncommittedChanges.Text = "Uncommitted changes detected - please click OK to commit.";
            this.lblUncommittedChanges.Visible = false;
            // 
            // btnUpdateExportedParameters
            // 
            this.btnUpdateExportedParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateExportedParameters.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnUpdateExportedParameters.FlatAppearance.BorderSize = 0;
            this.btnUpdateExportedParameters.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdateExportedParameters.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdateExportedParameters.ForeColor = System.Drawing.Color.White;
            this.btnUpdateExportedParameters.Location = new System.Drawing.Point(242, 7);
            this.btnUpdateExportedParameters.Name = "btnUpdateExportedParameters";
            this.btnUpdateExportedParameters.Size = new System.Drawing.Size(478, 26);
            this.btnUpdateExportedParameters.TabIndex = 27;
            this.btnUpdateExportedParameters.Text = "View / Update Exported Parameters";
            this.ttOptions.SetToolTip(this.btnUpdateExportedParameters, "Provides the abillity to map expected export parameters for \r\nrenrara Specifiers to Revit Parameters of your choosing.");
            this.btnUpdateExportedParameters.UseVisualStyleBackColor = false;
            this.btnUpdateExportedParameters.Visible = false;
            this.btnUpdateExportedParameters.Click += new System.EventHandler(this.btnUpdateExportedParameters_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(228, 0, 43);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(813, 7);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(904, 7);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 26);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(104, 13);
            this.label6.TabIndex = 28;
            this.label6.Text = "Export Parameters :";
            this.label6.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(136, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Project Name :";
            this.label2.Visible = false;
            // 
            // lblProjectName
            // 
            this.lblProjectName.AutoSize = true;
            this.lblProjectName.Location = new System.Drawing.Point(217, 14);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(19, 13);
            this.lblProjectName.TabIndex = 17;
            this.lblProjectName.Text = "...";
            this.ttOptions.SetToolTip(this.lblProjectName, "The name of the current Project. \r\nThis information will be used as part of the export for renrara.");
            this.lblProjectName.Visible = false;
            // 
            // btnRemoveSpecification
            // 
            this.btnRemoveSpecification.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnRemoveSpecification.FlatAppearance.BorderSize = 0;
            this.btnRemoveSpecification.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoveSpecification.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemoveSpecification.ForeColor = System.Drawing.Color.White;
            this.btnRemoveSpecification.Location = new System.Drawing.Point(5, 110);
            this.btnRemoveSpecification.Name = "btnRemoveSpecification";
            this.btnRemoveSpecification.Size = new System.Drawing.Size(478, 26);
            this.btnRemoveSpecification.TabIndex = 29;
            this.btnRemoveSpecification.Text = "Remove Imported Specification";
            this.ttOptions.SetToolTip(this.btnRemoveSpecification, "Removes any information imported from renrara specifications from your project. \r\nThe shared parameters created by renrara will not be removed but will be empty.");
            this.btnRemoveSpecification.UseVisualStyleBackColor = false;
            this.btnRemoveSpecification.Click += new System.EventHandler(this.btnRemoveSpecification_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblProjectLocation);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.txtEmail);
            this.panel1.Location = new System.Drawing.Point(599, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(100, 68);
            this.panel1.TabIndex = 4;
            this.panel1.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Project Location :";
            this.label3.Visible = false;
            // 
            // lblProjectLocation
            // 
            this.lblProjectLocation.AutoSize = true;
            this.lblProjectLocation.Location = new System.Drawing.Point(106, 7);
            this.lblProjectLocation.Name = "lblProjectLocation";
            this.lblProjectLocation.Size = new System.Drawing.Size(19, 13);
            this.lblProjectLocation.TabIndex = 18;
            this.lblProjectLocation.Text = "...";
            this.lblProjectLocation.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(138, 13);
            this.label5.TabIndex = 24;
            this.label5.Text = "renrara Specifier Email :";
            this.label5.Visible = false;
            // 
            // txtEmail
            // 
            this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmail.Location = new System.Drawing.Point(164, 32);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(0, 21);
            this.txtEmail.TabIndex = 22;
            this.txtEmail.Text = "bim@vendor.example";
            this.txtEmail.Visible = false;
            // 
            // btnDoor
            // 
            this.btnDoor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDoor.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnDoor.FlatAppearance.BorderSize = 0;
            this.btnDoor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDoor.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDoor.ForeColor = System.Drawing.Color.White;
            this.btnDoor.Location = new System.Drawing.Point(5, 30);
            this.btnDoor.Name = "btnDoor";
            this.btnDoor.Size = new System.Drawing.Size(478, 26);
            this.btnDoor.TabIndex = 9;
            this.btnDoor.Text = "Opening Categories (Door, Window)";
            this.ttOptions.SetToolTip(this.btnDoor, "Allows selection of the Categories you use to define the openings on your Project.");
            this.btnDoor.UseVisualStyleBackColor = false;
            this.btnDoor.Click += new System.EventHandler(this.btnDoor_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(109, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "Display Windows on :";
            // 
            // cmbDisplay
            // 
            this.cmbDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplay.FormattingEnabled = true;
            this.cmbDisplay.Location = new System.Drawing.Point(131, 28);
            this.cmbDisplay.Name = "cmbDisplay";
            this.cmbDisplay.Size = new System.Drawing.Size(223, 21);
            this.cmbDisplay.TabIndex = 25;
            this.ttOptions.SetToolTip(this.cmbDisplay, "Allows you to choose which Monitor windows from the renrara Plugin will appear.");
            // 
            // ttOptions
            // 
            this.ttOptions.AutoPopDelay = 15000;
            this.ttOptions.InitialDelay = 500;
            this.ttOptions.ReshowDelay = 100;
            this.ttOptions.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ttOptions.ToolTipTitle = "Options Help";
            // 
            // btnImportCustom
            // 
            this.btnImportCustom.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnImportCustom.FlatAppearance.BorderSize = 0;
            this.btnImportCustom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImportCustom.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportCustom.ForeColor = System.Drawing.Color.White;
            this.btnImportCustom.Location = new System.Drawing.Point(5, 70);
            this.btnImportCustom.Name = "btnImportCustom";
            this.btnImportCustom.Size = new System.Drawing.Size(478, 26);
            this.btnImportCustom.TabIndex = 41;
            this.btnImportCustom.Text = "Import Parameter Customization";
            this.ttOptions.SetToolTip(this.btnImportCustom, "Provides ability to customize how information \r\nfrom renrara is Imported to your project.");
            this.btnImportCustom.UseVisualStyleBackColor = false;
            this.btnImportCustom.Click += new System.EventHandler(this.btnImportCustom_Click);
            // 
            // btnUpdateParameters
            // 
            this.btnUpdateParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateParameters.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnUpdateParameters.FlatAppearance.BorderSize = 0;
            this.btnUpdateParameters.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdateParameters.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdateParameters.ForeColor = System.Drawing.Color.White;
            this.btnUpdateParameters.Location = new System.Drawing.Point(5, 36);
            this.btnUpdateParameters.Name = "btnUpdateParameters";
            this.btnUpdateParameters.Size = new System.Drawing.Size(478, 26);
            this.btnUpdateParameters.TabIndex = 58;
            this.btnUpdateParameters.Text = "Opening Parameters";
            this.ttOptions.SetToolTip(this.btnUpdateParameters, "Allows you to rename the renrara Parameters created on your project");
            this.btnUpdateParameters.UseVisualStyleBackColor = false;
            this.btnUpdateParameters.Click += new System.EventHandler(this.btnUpdateParameters_Click);
            // 
            // btnUpdateImageLibrary
            // 
            this.btnUpdateImageLibrary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateImageLibrary.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnUpdateImageLibrary.FlatAppearance.BorderSize = 0;
            this.btnUpdateImageLibrary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdateImageLibrary.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdateImageLibrary.ForeColor = System.Drawing.Color.White;
            this.btnUpdateImageLibrary.Location = new System.Drawing.Point(5, 26);
            this.btnUpdateImageLibrary.Name = "btnUpdateImageLibrary";
            this.btnUpdateImageLibrary.Size = new System.Drawing.Size(478, 26);
            this.btnUpdateImageLibrary.TabIndex = 59;
            this.btnUpdateImageLibrary.Text = "Refresh Image Library";
            this.ttOptions.SetToolTip(this.btnUpdateImageLibrary, "Refresh the Images used on the Opening Viewer for the products specified for your project.");
            this.btnUpdateImageLibrary.UseVisualStyleBackColor = false;
            this.btnUpdateImageLibrary.Click += new System.EventHandler(this.btnUpdateImageLibrary_Click);
            // 
            // btnEditAccount
            // 
            this.btnEditAccount.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnEditAccount.FlatAppearance.BorderSize = 0;
            this.btnEditAccount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEditAccount.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnEditAccount.ForeColor = System.Drawing.Color.White;
            this.btnEditAccount.Location = new System.Drawing.Point(5, 26);
            this.btnEditAccount.Name = "btnEditAccount";
            this.btnEditAccount.Size = new System.Drawing.Size(478, 26);
            this.btnEditAccount.TabIndex = 60;
            this.btnEditAccount.Text = "Edit My Account Details";
            this.ttOptions.SetToolTip(this.btnEditAccount, "Allows you to Edit your account information used to identify you and your project for renrara Specifiers");
            this.btnEditAccount.UseVisualStyleBackColor = false;
            this.btnEditAccount.Click += new System.EventHandler(this.btnEditAccount_Click);
            // 
            // cmbParameterGroup
            // 
            this.cmbParameterGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParameterGroup.FormattingEnabled = true;
            this.cmbParameterGroup.Location = new System.Drawing.Point(175, 28);
            this.cmbParameterGroup.Name = "cmbParameterGroup";
            this.cmbParameterGroup.Size = new System.Drawing.Size(177, 21);
            this.cmbParameterGroup.TabIndex = 61;
            this.ttOptions.SetToolTip(this.cmbParameterGroup, "The Property Group where the renrara Parameters will appear");
            this.cmbParameterGroup.Visible = false;
            // 
            // btnHanding
            // 
            this.btnHanding.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnHanding.FlatAppearance.BorderSize = 0;
            this.btnHanding.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHanding.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHanding.ForeColor = System.Drawing.Color.White;
            this.btnHanding.Location = new System.Drawing.Point(5, 150);
            this.btnHanding.Name = "btnHanding";
            this.btnHanding.Size = new System.Drawing.Size(478, 26);
            this.btnHanding.TabIndex = 45;
            this.btnHanding.Text = "Handing Parameter";
            this.ttOptions.SetToolTip(this.btnHanding, "Removes any information imported from renrara specifications from your project. \r\nThe shared parameters created by renrara will not be removed but will be empty.");
            this.btnHanding.UseVisualStyleBackColor = false;
            this.btnHanding.Click += new System.EventHandler(this.btnHanding_Click);
            // 
            // btnLogon
            // 
            this.btnLogon.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnLogon.FlatAppearance.BorderSize = 0;
            this.btnLogon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogon.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnLogon.ForeColor = System.Drawing.Color.White;
            this.btnLogon.Location = new System.Drawing.Point(6, 62);
            this.btnLogon.Name = "btnLogon";
            this.btnLogon.Size = new System.Drawing.Size(220, 26);
            this.btnLogon.TabIndex = 61;
            this.btnLogon.Text = "Login to Account";
            this.ttOptions.SetToolTip(this.btnLogon, "Logon to a different account");
            this.btnLogon.UseVisualStyleBackColor = false;
            this.btnLogon.Click += new System.EventHandler(this.btnLogon_Click);
            // 
            // cmbTheme
            // 
            this.cmbTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTheme.FormattingEnabled = true;
            this.cmbTheme.Items.AddRange(new object[] {
            "Light",
            "Dark"});
            this.cmbTheme.Location = new System.Drawing.Point(126, 230);
            this.cmbTheme.Name = "cmbTheme";
            this.cmbTheme.Size = new System.Drawing.Size(223, 21);
            this.cmbTheme.TabIndex = 47;
            this.ttOptions.SetToolTip(this.cmbTheme, "Select the Theme of the icons on the Toolbar");
            this.cmbTheme.SelectedIndexChanged += new System.EventHandler(this.cmbTheme_SelectedIndexChanged);
            // 
            // btnSignOut
            // 
            this.btnSignOut.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnSignOut.FlatAppearance.BorderSize = 0;
            this.btnSignOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSignOut.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnSignOut.ForeColor = System.Drawing.Color.White;
            this.btnSignOut.Location = new System.Drawing.Point(263, 62);
            this.btnSignOut.Name = "btnSignOut";
            this.btnSignOut.Size = new System.Drawing.Size(220, 26);
            this.btnSignOut.TabIndex = 62;
            this.btnSignOut.Text = "Sign Out of Account";
            this.ttOptions.SetToolTip(this.btnSignOut, "Sign out and remove local account stores");
            this.btnSignOut.UseVisualStyleBackColor = false;
            this.btnSignOut.Click += new System.EventHandler(this.btnSignOut_Click);
            // 
            // chkRenraraDetailsAlways
            // 
            this.chkRenraraDetailsAlways.AutoSize = true;
            this.chkRenraraDetailsAlways.Location = new System.Drawing.Point(131, 55);
            this.chkRenraraDetailsAlways.Name = "chkRenraraDetailsAlways";
            this.chkRenraraDetailsAlways.Size = new System.Drawing.Size(213, 17);
            this.chkRenraraDetailsAlways.TabIndex = 26;
            this.chkRenraraDetailsAlways.Text = "Always display renrara details pane";
            this.chkRenraraDetailsAlways.UseVisualStyleBackColor = true;
            this.chkRenraraDetailsAlways.Visible = false;
            // 
            // chkUpdateClientName
            // 
            this.chkUpdateClientName.Location = new System.Drawing.Point(304, 80);
            this.chkUpdateClientName.Name = "chkUpdateClientName";
            this.chkUpdateClientName.Properties.Caption = "Update Project Parameter";
            this.chkUpdateClientName.Size = new System.Drawing.Size(160, 19);
            this.chkUpdateClientName.TabIndex = 51;
            this.chkUpdateClientName.ToolTip = "Selecting this option will update the Revit Project property";
            this.chkUpdateClientName.ToolTipAnchor = DevExpress.Utils.ToolTipAnchor.Cursor;
            this.chkUpdateClientName.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.chkUpdateClientName.ToolTipTitle = "Update Project Parameter";
            // 
            // chkUpdateBuilding
            // 
            this.chkUpdateBuilding.Location = new System.Drawing.Point(304, 54);
            this.chkUpdateBuilding.Name = "chkUpdateBuilding";
            this.chkUpdateBuilding.Properties.Caption = "Update Project Parameter";
            this.chkUpdateBuilding.Size = new System.Drawing.Size(160, 19);
            this.chkUpdateBuilding.TabIndex = 50;
            this.chkUpdateBuilding.ToolTip = "Selecting this option will update the Revit Project property";
            this.chkUpdateBuilding.ToolTipAnchor = DevExpress.Utils.ToolTipAnchor.Cursor;
            this.chkUpdateBuilding.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.chkUpdateBuilding.ToolTipTitle = "Update Project Parameter";
            this.chkUpdateBuilding.CheckedChanged += new System.EventHandler(this.chkUpdateBuilding_CheckedChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(23, 83);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(64, 13);
            this.labelControl2.TabIndex = 49;
            this.labelControl2.Text = "Client Name :";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 56);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(73, 13);
            this.labelControl1.TabIndex = 48;
            this.labelControl1.Text = "Building Name :";
            // 
            // txtClientName
            // 
            this.txtClientName.Location = new System.Drawing.Point(93, 80);
            this.txtClientName.Name = "txtClientName";
            this.txtClientName.Size = new System.Drawing.Size(205, 20);
            this.txtClientName.TabIndex = 47;
            // 
            // txtBuildingName
            // 
            this.txtBuildingName.Location = new System.Drawing.Point(93, 54);
            this.txtBuildingName.Name = "txtBuildingName";
            this.txtBuildingName.Size = new System.Drawing.Size(205, 20);
            this.txtBuildingName.TabIndex = 46;
            // 
            // chkUpdateProject
            // 
            this.chkUpdateProject.Location = new System.Drawing.Point(304, 28);
            this.chkUpdateProject.Name = "chkUpdateProject";
            this.chkUpdateProject.Properties.Caption = "Update Project Parameter";
            this.chkUpdateProject.Size = new System.Drawing.Size(160, 19);
            this.chkUpdateProject.TabIndex = 54;
            this.chkUpdateProject.ToolTip = "Selecting this option will update the Revit Project property";
            this.chkUpdateProject.ToolTipAnchor = DevExpress.Utils.ToolTipAnchor.Cursor;
            this.chkUpdateProject.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.chkUpdateProject.ToolTipTitle = "Update Project Parameter";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(16, 31);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(71, 13);
            this.labelControl3.TabIndex = 53;
            this.labelControl3.Text = "Project Name :";
            // 
            // txtProjectName
            // 
            this.txtProjectName.Location = new System.Drawing.Point(93, 28);
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.Size = new System.Drawing.Size(205, 20);
            this.txtProjectName.TabIndex = 52;
            // 
            // grpProjectInfo
            // 
            this.grpProjectInfo.AppearanceCaption.BackColor = System.Drawing.Color.FromArgb(72, 72, 72);
            this.grpProjectInfo.AppearanceCaption.BackColor2 = System.Drawing.Color.FromArgb(72, 72, 72);
            this.grpProjectInfo.AppearanceCaption.BorderColor = System.Drawing.Color.FromArgb(72, 72, 72);
            this.grpProjectInfo.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpProjectInfo.AppearanceCaption.Options.UseBackColor = true;
            this.grpProjectInfo.AppearanceCaption.Options.UseBorderColor = true;
            this.grpProjectInfo.AppearanceCaption.Options.UseFont = true;
            this.grpProjectInfo.Controls.Add(this.label1);
            this.grpProjectInfo.Controls.Add(this.txtProjectName);
            this.grpProjectInfo.Controls.Add(this.txtBuildingName);
            this.grpProjectInfo.Controls.Add(this.chkUpdateProject);
            this.grpProjectInfo.Controls.Add(this.txtClientName);
            this.grpProjectInfo.Controls.Add(this.labelControl3);
            this.grpProjectInfo.Controls.Add(this.labelControl1);
            this.grpProjectInfo.Controls.Add(this.labelControl2);
            this.grpProjectInfo.Controls.Add(this.chkUpdateClientName);
            this.grpProjectInfo.Controls.Add(this.chkUpdateBuilding);
            this.grpProjectInfo.Location = new System.Drawing.Point(12, 12);
            this.grpProjectInfo.LookAndFeel.SkinName = "DevExpress Style";
            this.grpProjectInfo.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpProjectInfo.Name = "grpProjectInfo";
            this.grpProjectInfo.Size = new System.Drawing.Size(488, 161);
            this.grpProjectInfo.TabIndex = 56;
            this.grpProjectInfo.Text = "Project Information used by renrara";
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(5, 103);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(478, 56);
            this.label1.TabIndex = 55;
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grpGeneralOptions
            // 
            this.grpGeneralOptions.AppearanceCaption.BackColor = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpGeneralOptions.AppearanceCaption.BackColor2 = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpGeneralOptions.AppearanceCaption.BorderColor = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpGeneralOptions.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpGeneralOptions.AppearanceCaption.Options.UseBackColor = true;
            this.grpGeneralOptions.AppearanceCaption.Options.UseBorderColor = true;
            this.grpGeneralOptions.AppearanceCaption.Options.UseFont = true;
            this.grpGeneralOptions.Controls.Add(this.cmbDisplay);
            this.grpGeneralOptions.Controls.Add(this.label4);
            this.grpGeneralOptions.Controls.Add(this.chkRenraraDetailsAlways);
            this.grpGeneralOptions.Location = new System.Drawing.Point(506, 12);
            this.grpGeneralOptions.LookAndFeel.SkinName = "DevExpress Style";
            this.grpGeneralOptions.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpGeneralOptions.Name = "grpGeneralOptions";
            this.grpGeneralOptions.Size = new System.Drawing.Size(488, 75);
            this.grpGeneralOptions.TabIndex = 57;
            this.grpGeneralOptions.Text = "Display Options";
            // 
            // grpPluginOptions
            // 
            this.grpPluginOptions.AppearanceCaption.BackColor = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpPluginOptions.AppearanceCaption.BackColor2 = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpPluginOptions.AppearanceCaption.BorderColor = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpPluginOptions.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpPluginOptions.AppearanceCaption.Options.UseBackColor = true;
            this.grpPluginOptions.AppearanceCaption.Options.UseBorderColor = true;
            this.grpPluginOptions.AppearanceCaption.Options.UseFont = true;
            this.grpPluginOptions.Controls.Add(this.chkDisableAutoUpdate);
            this.grpPluginOptions.Controls.Add(this.label8);
            this.grpPluginOptions.Controls.Add(this.cmbTheme);
            this.grpPluginOptions.Controls.Add(this.btnHanding);
            this.grpPluginOptions.Controls.Add(this.btnDoor);
            this.grpPluginOptions.Controls.Add(this.btnRemoveSpecification);
            this.grpPluginOptions.Controls.Add(this.btnImportCustom);
            this.grpPluginOptions.Location = new System.Drawing.Point(12, 179);
            this.grpPluginOptions.LookAndFeel.SkinName = "DevExpress Style";
            this.grpPluginOptions.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpPluginOptions.Name = "grpPluginOptions";
            this.grpPluginOptions.Size = new System.Drawing.Size(488, 269);
            this.grpPluginOptions.TabIndex = 58;
            this.grpPluginOptions.Text = "Plugin Options";
            // 
            // chkDisableAutoUpdate
            // 
            this.chkDisableAutoUpdate.Location = new System.Drawing.Point(11, 188);
            this.chkDisableAutoUpdate.Name = "chkDisableAutoUpdate";
            this.chkDisableAutoUpdate.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.chkDisableAutoUpdate.Properties.Appearance.Options.UseFont = true;
            this.chkDisableAutoUpdate.Properties.Caption = "Disable auto-update on Revit Shutdown";
            this.chkDisableAutoUpdate.Size = new System.Drawing.Size(254, 20);
            this.chkDisableAutoUpdate.TabIndex = 52;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 233);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(109, 13);
            this.label8.TabIndex = 48;
            this.label8.Text = "Toolbar Icon Theme :";
            // 
            // grpParameters
            // 
            this.grpParameters.AppearanceCaption.BackColor = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpParameters.AppearanceCaption.BackColor2 = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpParameters.AppearanceCaption.BorderColor = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpParameters.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpParameters.AppearanceCaption.Options.UseBackColor = true;
            this.grpParameters.AppearanceCaption.Options.UseBorderColor = true;
            this.grpParameters.AppearanceCaption.Options.UseFont = true;
            this.grpParameters.Controls.Add(this.btnUpdateParameters);
            this.grpParameters.Controls.Add(this.txtIronmongeryName);
            this.grpParameters.Controls.Add(this.txtHWSetName);
            this.grpParameters.Controls.Add(this.labelControl4);
            this.grpParameters.Controls.Add(this.labelControl5);
            this.grpParameters.Controls.Add(this.cmbParameterGroup);
            this.grpParameters.Controls.Add(this.labelControl6);
            this.grpParameters.Location = new System.Drawing.Point(506, 93);
            this.grpParameters.LookAndFeel.SkinName = "DevExpress Style";
            this.grpParameters.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpParameters.Name = "grpParameters";
            this.grpParameters.Size = new System.Drawing.Size(488, 80);
            this.grpParameters.TabIndex = 59;
            this.grpParameters.Text = "Opening Parameters";
            // 
            // txtIronmongeryName
            // 
            this.txtIronmongeryName.Location = new System.Drawing.Point(175, 55);
            this.txtIronmongeryName.Name = "txtIronmongeryName";
            this.txtIronmongeryName.Size = new System.Drawing.Size(177, 20);
            this.txtIronmongeryName.TabIndex = 56;
            this.txtIronmongeryName.Visible = false;
            this.txtIronmongeryName.TextChanged += new System.EventHandler(this.txtIronmongeryName_TextChanged);
            // 
            // txtHWSetName
            // 
            this.txtHWSetName.Location = new System.Drawing.Point(175, 81);
            this.txtHWSetName.Name = "txtHWSetName";
            this.txtHWSetName.Size = new System.Drawing.Size(177, 20);
            this.txtHWSetName.TabIndex = 54;
            this.txtHWSetName.Visible = false;
            this.txtHWSetName.TextChanged += new System.EventHandler(this.txtIronmongeryName_TextChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(17, 58);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(152, 13);
            this.labelControl4.TabIndex = 57;
            this.labelControl4.Text = "Ironmongery Parameter Name :";
            this.labelControl4.Visible = false;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(13, 84);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(156, 13);
            this.labelControl5.TabIndex = 55;
            this.labelControl5.Text = "Hardware Set Parameter Name :";
            this.labelControl5.Visible = false;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(47, 31);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(122, 13);
            this.labelControl6.TabIndex = 60;
            this.labelControl6.Text = "renrara Group Name :";
            this.labelControl6.Visible = false;
            // 
            // grpImages
            // 
            this.grpImages.AppearanceCaption.BackColor = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpImages.AppearanceCaption.BackColor2 = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpImages.AppearanceCaption.BorderColor = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpImages.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpImages.AppearanceCaption.Options.UseBackColor = true;
            this.grpImages.AppearanceCaption.Options.UseBorderColor = true;
            this.grpImages.AppearanceCaption.Options.UseFont = true;
            this.grpImages.Controls.Add(this.pbDownload);
            this.grpImages.Controls.Add(this.llImageLibraryFolder);
            this.grpImages.Controls.Add(this.btnUpdateImageLibrary);
            this.grpImages.Controls.Add(this.lblDownload);
            this.grpImages.Location = new System.Drawing.Point(506, 179);
            this.grpImages.LookAndFeel.SkinName = "DevExpress Style";
            this.grpImages.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpImages.Name = "grpImages";
            this.grpImages.Size = new System.Drawing.Size(488, 109);
            this.grpImages.TabIndex = 60;
            this.grpImages.Text = "Product Images";
            // 
            // pbDownload
            // 
            this.pbDownload.Location = new System.Drawing.Point(5, 58);
            this.pbDownload.Name = "pbDownload";
            this.pbDownload.Properties.EndColor = System.Drawing.Color.FromArgb(161, 172, 213);
            this.pbDownload.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pbDownload.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pbDownload.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.pbDownload.Properties.ShowTitle = true;
            this.pbDownload.Properties.StartColor = System.Drawing.Color.FromArgb(161, 172, 213);
            this.pbDownload.Properties.Step = 1;
            this.pbDownload.Size = new System.Drawing.Size(478, 18);
            this.pbDownload.TabIndex = 64;
            this.pbDownload.Visible = false;
            // 
            // llImageLibraryFolder
            // 
            this.llImageLibraryFolder.AutoSize = true;
            this.llImageLibraryFolder.Location = new System.Drawing.Point(5, 87);
            this.llImageLibraryFolder.Name = "llImageLibraryFolder";
            this.llImageLibraryFolder.Size = new System.Drawing.Size(207, 13);
            this.llImageLibraryFolder.TabIndex = 62;
            this.llImageLibraryFolder.TabStop = true;
            this.llImageLibraryFolder.Text = "Click here to open the image library folder";
            this.llImageLibraryFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llImageLibraryFolder_LinkClicked);
            // 
            // lblDownload
            // 
            this.lblDownload.Appearance.Options.UseTextOptions = true;
            this.lblDownload.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblDownload.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.lblDownload.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.lblDownload.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDownload.Location = new System.Drawing.Point(358, 27);
            this.lblDownload.Name = "lblDownload";
            this.lblDownload.Size = new System.Drawing.Size(125, 26);
            this.lblDownload.TabIndex = 61;
            this.lblDownload.Text = "...";
            this.lblDownload.Visible = false;
            // 
            // grpAccount
            // 
            this.grpAccount.AppearanceCaption.BackColor = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpAccount.AppearanceCaption.BackColor2 = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpAccount.AppearanceCaption.BorderColor = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpAccount.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpAccount.AppearanceCaption.Options.UseBackColor = true;
            this.grpAccount.AppearanceCaption.Options.UseBorderColor = true;
            this.grpAccount.AppearanceCaption.Options.UseFont = true;
            this.grpAccount.Controls.Add(this.btnSignOut);
            this.grpAccount.Controls.Add(this.btnLogon);
            this.grpAccount.Controls.Add(this.btnEditAccount);
            this.grpAccount.Location = new System.Drawing.Point(506, 294);
            this.grpAccount.LookAndFeel.SkinName = "DevExpress Style";
            this.grpAccount.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpAccount.Name = "grpAccount";
            this.grpAccount.Size = new System.Drawing.Size(488, 93);
            this.grpAccount.TabIndex = 61;
            this.grpAccount.Text = "Account Details";
            // 
            // grpContact
            // 
            this.grpContact.AppearanceCaption.BackColor = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpContact.AppearanceCaption.BackColor2 = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpContact.AppearanceCaption.BorderColor = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpContact.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpContact.AppearanceCaption.Options.UseBackColor = true;
            this.grpContact.AppearanceCaption.Options.UseBorderColor = true;
            this.grpContact.AppearanceCaption.Options.UseFont = true;
            this.grpContact.Controls.Add(this.label7);
            this.grpContact.Controls.Add(this.cmbContact);
            this.grpContact.Location = new System.Drawing.Point(506, 393);
            this.grpContact.LookAndFeel.SkinName = "DevExpress Style";
            this.grpContact.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpContact.Name = "grpContact";
            this.grpContact.Size = new System.Drawing.Size(488, 55);
            this.grpContact.TabIndex = 62;
            this.grpContact.Text = "renrara Contact Person";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(35, 26);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 13);
            this.label7.TabIndex = 24;
            this.label7.Text = "Contact :";
            // 
            // cmbContact
            // 
            this.cmbContact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContact.FormattingEnabled = true;
            this.cmbContact.Location = new System.Drawing.Point(93, 23);
            this.cmbContact.Name = "cmbContact";
            this.cmbContact.Size = new System.Drawing.Size(371, 21);
            this.cmbContact.TabIndex = 0;
            // 
            // Options
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1002, 514);
            this.Controls.Add(this.grpContact);
            this.Controls.Add(this.grpAccount);
            this.Controls.Add(this.grpImages);
            this.Controls.Add(this.grpParameters);
            this.Controls.Add(this.grpPluginOptions);
            this.Controls.Add(this.grpGeneralOptions);
            this.Controls.Add(this.grpProjectInfo);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.Image = Resources.Options_dark;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1004, 546);
            this.Name = "Options";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.Options_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUpdateClientName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUpdateBuilding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClientName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuildingName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUpdateProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpProjectInfo)).EndInit();
            this.grpProjectInfo.ResumeLayout(false);
            this.grpProjectInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpGeneralOptions)).EndInit();
            this.grpGeneralOptions.ResumeLayout(false);
            this.grpGeneralOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpPluginOptions)).EndInit();
            this.grpPluginOptions.ResumeLayout(false);
            this.grpPluginOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableAutoUpdate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParameters)).EndInit();
            this.grpParameters.ResumeLayout(false);
            this.grpParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtIronmongeryName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHWSetName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpImages)).EndInit();
            this.grpImages.ResumeLayout(false);
            this.grpImages.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDownload.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAccount)).EndInit();
            this.grpAccount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpContact)).EndInit();
            this.grpContact.ResumeLayout(false);
            this.grpContact.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
