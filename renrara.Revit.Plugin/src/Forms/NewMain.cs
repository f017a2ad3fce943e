/*
 * Runs a three-page registration and activation wizard for the Revit add-in, built on DevExpress
 * WinForms controls. The constructor sets up the install paths, the release-to-GUID map and
 * network watching. Shown then loads the country list from the service and fills in any stored
 * registration. On the register page, Next validates the fields, checks the email with the service
 * and saves the registration through AccountManagement, or only to the local registry when the
 * service is unreachable, then moves to the code page. Entering the matching activation code marks
 * the registration activated, stores it, prunes uninstall registry entries and shows the finished
 * page.
 */
using DevExpress.XtraEditors;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using renrara.Revit.ObjectLite;
using static renrara.Revit.Plugin.renraraNetwork;
using renrara.Revit.Plugin.Properties;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// Part of the form's state is static (Countries, CanInstall and the path properties), so every
    /// instance shares it. Because the tab headers are hidden, the wizard moves between pages only
    /// by setting tcSteps.SelectedTabPage in code.
    /// </summary>
    public class NewMain
        : XtraForm
    {
        #region constants

        internal Color Happy = Color.FromArgb(23, 103, 25);
        internal Color Unhappy = Color.FromArgb(228, 0, 43);

        /// <summary>
        /// Each release year has its own uninstall subkey name. The constructor turns these into
        /// braced strings with ToString("B"), so 2016 becomes
        /// {7028e8dd-9622-47f2-aad1-98fe90fca361}. CreateUninstaller and RemoveUninstaller use
        /// those strings as subkey names under UninstallRegKeyPath.
        /// </summary>
        private Guid InstallGUID2016 = new Guid("{7028E8DD-9622-47F2-AAD1-98FE90FCA361}");
        private Guid InstallGUID2017 = new Guid("{3632C588-6E48-4421-97E3-B3A6D6D7C174}");
        private Guid InstallGUID2018 = new Guid("{63C686E1-4359-4138-AF71-E30BB7C76D8F}");
        private Guid InstallGUID2019 = new Guid("{0D8687DC-9C7F-4430-86EB-A0C6A5E6FF0E}");
        private Guid InstallGUID2020 = new Guid("{DC820EB3-973D-4716-93C5-73FA6FD3E61F}");
        private Guid InstallGUID2021 = new Guid("{3A9D3E5B-D856-4661-AA02-2BB2716AE767}");
        private Guid InstallGUID2022 = new Guid("{E64FB8EB-D3BA-4EF0-985D-FBDF747D6FB0}");
        private Guid InstallGUID2023 = new Guid("{590E1C91-F1F6-4784-971A-EA541D628CE9}");
        private Guid InstallGUIDAll = new Guid("{AC194086-C370-4850-9E47-ED89DE5B7F03}");

        private Assembly _assembly;
        private Stream _zipStream;

        private StringBuilder Installer;
        /// <summary>
        /// This path is relative to HKEY_LOCAL_MACHINE, and creating or deleting keys under it
        /// needs administrative rights, otherwise the registry calls throw. In a 32-bit process
        /// Windows redirects it to the WOW6432Node view.
        /// </summary>
        private const string UninstallRegKeyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        /// <summary>
        /// This list is static, so reloading it from any instance replaces it for all instances. It
        /// is null until the first PopulateCountryCombo, and after that its index 0 holds the
        /// "Please Select..." entry with CountryIdx -1.
        /// </summary>
        private static List<Country> Countries = null;

        private const string InstalledPassword = @"Software\renrara\BIM App";

        /// <summary>
        /// Plain data holder whose constructors chain: each longer overload delegates to the
        /// shorter one and then sets one more field.
        /// </summary>
        internal class CountryCode
        {
            public CountryCode() { }
            public CountryCode(string code, string name)
            {
                Code = code;
                Name = name;
            }
            public CountryCode(string code, string name, string web) : this(code, name)
            {
                Website = web;
            }
            public CountryCode(string code, string name, string web, int id) : this(code, name, web)
            {
                CountryID = id;
            }

            public int CountryID { get; set; }
            public string Code { get; set; }
            public string Name { get; set; }
            public string Website { get; set; }
        }

        #endregion constants

        #region properties

        /// <summary>
        /// Hidden serialization keeps the designer from writing this runtime flag into
        /// InitializeComponent. It starts true and is refreshed from Services.CheckCanReachServices
        /// in the constructor and in AllowedToContinue.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool CanReachService { get; set; }

        /// <summary>
        /// True only when the second constructor received a registration while an activation code
        /// is already stored. It switches validation, the Next button and the email check to their
        /// edit behaviour.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool IsEdit { get; private set; }

        /// <summary>
        /// Set by the second constructor when no activation code is stored, or by btnNext_Click
        /// after a new registration. While it is true, AllowedToContinue returns after the field
        /// checks and btnInstallPlugin_Click is allowed to activate.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool IsActivation { get; private set; }

        /// <summary>
        /// The registration handed to the second constructor. GetFormRegistrationData writes the
        /// form values into this same object instead of creating a new one.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Registration EditData { get; private set; }

        /// <summary>
        /// Maps a release year such as "2019" to its braced uninstall GUID string.
        /// CreateUninstaller uses the key as the add-in subfolder name and the value as the
        /// registry subkey name.
        /// </summary>
        private Dictionary<string, string> RevitVersions { get; set; }

        private long AllFilesSize { get; set; }
        private List<CountryCode> CountryList { get; set; }
        /// <summary>
        /// Static, so all instances share these values; the constructor assigns all four path
        /// properties below.
        /// </summary>
        private static string ApplicationFiles { get; set; }
        private static string PluginLocation { get; set; }
        private static string ApplicationFileName { get; set; }
        private static string InstallApplicationFileName { get; set; }
        /// <summary>
        /// Set by UserRegistrationLoaded and read by btnInstall_Click to decide between the
        /// activation step and the register page. Being static, the value outlives the form
        /// instance.
        /// </summary>
        private static bool CanInstall { get; set; }

        #endregion properties

        #region events

        /// <summary>
        /// The order matters here: controls must exist before any label or combo box is touched,
        /// and the network handler is attached before the first availability check so later changes
        /// still update the overlay.
        /// </summary>
        public NewMain()
        {
            InitializeComponent();

            // Provisional value; it is overwritten by the service probe further down.
            CanReachService = true;
            CheckAndCreateHostsFileEntry();

            RevitVersions = new Dictionary<string, string>()
            {
                { "2016", InstallGUID2016.ToString("B") },
                { "2017", InstallGUID2017.ToString("B") },
                { "2018", InstallGUID2018.ToString("B") },
                { "2019", InstallGUID2019.ToString("B") },
                { "2020", InstallGUID2020.ToString("B") },
                { "2021", InstallGUID2021.ToString("B") },
                { "2022", InstallGUID2022.ToString("B") },
                { "2023", InstallGUID2023.ToString("B") }
            };

            // GetErrorIcon is reached through the type name, so it is a static DevExpress event.
            // The handler therefore applies to every error provider in the process, not just
            // spRegistration.
            DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider.GetErrorIcon += DXErrorProvider_GetErrorIcon;

            // CommonApplicationData is usually C:\ProgramData, so add-in manifests are looked up
            // in C:\ProgramData\Autodesk\Revit\Addins\<year>.
            var appSettings = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            ApplicationFiles = Path.Combine(appSettings, "renrara", "BIMMApp");
            PluginLocation = Path.Combine(appSettings, @"Autodesk\Revit\Addins");
            ApplicationFileName = Path.Combine(Files.AssemblyDirectory, "renrara.Revit.Plugin.dll");
            // The install target is the ApplicationFiles folder joined by hand with a backslash to
            // the DLL's bare file name, which is taken from the path beside the running assembly.
            InstallApplicationFileName = ApplicationFiles + @"\" + Path.GetFileName(ApplicationFileName);

            NetworkStatus.AvailabilityChanged += NetworkStatus_AvailabilityChanged;
            CanReachService = Services.CheckCanReachServices();

            // With no network, the overlay label covers the whole form and the constructor returns
            // early. That also skips the returning-user check and the unreachable-server warning.
            if (!NetworkStatus.IsAvailable)
            {
                lblNoInternet.BringToFront();
                lblNoInternet.Visible = true;
                return;
            }
            else
            {
                lblNoInternet.SendToBack();
                lblNoInternet.Visible = false;
            }
            // Any stored registration with a non-empty first name counts as a returning user, so
            // the warning below is not shown to them.
            if (AccountManagement.RegistrationInfo != null &&
                !string.IsNullOrEmpty(AccountManagement.RegistrationInfo.FirstName))
            {
                RevitLogger.Log("User is returning, not displaying unreachable server issue.");
                return;
            }

            // This warning is reached only by new users who have a network connection but cannot
            // reach the service. It asks them to register by email instead.
            if (!CanReachService)
            {
                MessageBox.Show("It appears as though you cannot reach our servers.\nPlease fill in the details requested on the form and send an email with the same information to:\n\nregistration@vendor.example\n\nFirst Name\nLast Name\nPhone Number\nEmail Address\nCountry\n\nSomeone from renrara will email you the password to continue.",
                                               "Unable to reach Servers", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The error provider doubles as a success marker: ErrorType.User1 gets the Default_16x16
        /// resource icon, and every other type keeps DevExpress's default icon. txtEmail_Leave and
        /// txtUserPasswordConfirm_Leave set User1 to mark valid input.
        /// </summary>
        private void DXErrorProvider_GetErrorIcon(DevExpress.XtraEditors.DXErrorProvider.GetErrorIconEventArgs e)
        {
            if (e.ErrorType == DevExpress.XtraEditors.DXErrorProvider.ErrorType.User1)
            {
                e.ErrorIcon = Resources.Default_16x16;
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so every path, network and warning step
        /// has already run before the mode is chosen here.
        /// </summary>
        public NewMain(Registration editInfo)
            : this()
        {
            // A null registration leaves the form in new-registration mode with IsEdit and
            // IsActivation both false.
            if (editInfo == null)
            {
                return;
            }

            EditData = editInfo;
            // When no activation code is stored yet, the form reopens as an activation: the stored
            // details are shown and the wizard jumps straight to the code page.
            if (!WindowsRegistry.PluginActivationCodeProvided())
            {
                IsActivation = true;
                DisplayRegInfo(AccountManagement.RegistrationInfo);

                lblMainHeader.Text = "Activate Account";
                lblSubHeader.Text = "Activate your account at renrara";

                tcSteps.SelectedTabPage = tpPassword;
            }
            else
            {
                lblMainHeader.Text = "Edit your Account details";
                lblSubHeader.Text = "Edit your account information at renrara";

                // In edit mode the password fields are disabled; a password can then only be
                // changed through llChangePassword, which becomes visible here.
                txtUserPassword.Enabled = false;
                txtUserPasswordConfirm.Enabled = false;

                llChangePassword.Visible = true;

                btnNext.Text = "Save";

                IsEdit = true;
            }
        }

        /// <summary>
        /// Called with IsEdit from UserRegistrationLoaded, so outside edit mode a stored activation
        /// code disables the personal fields and makes the agreement boxes and company name
        /// read-only.
        /// </summary>
        private void EnableRegistrationControls(bool enable)
        {
            RevitLogger.Log($"Setting Registration Controls enabled to {enable}");
            txtEmail.Enabled = enable;
            txtFirstName.Enabled = enable;
            txtLastName.Enabled = enable;
            txtPhoneNumber.Enabled = enable;
            cmbCountry.Enabled = enable;
            chkPrivacy.ReadOnly = !enable;
            chkTerms.ReadOnly = !enable;
            txtUserPassword.ReadOnly = enable;
            txtUserPasswordConfirm.ReadOnly = enable;
            txtCompanyName.ReadOnly = !enable;
        }

        /// <summary>
        /// Builds the registration that AllowedToContinue saves for a new user. It reuses EditData
        /// when present and otherwise starts a new object with System = 1.
        /// </summary>
        private Registration GetFormRegistrationData()
        {
            Registration registration = null;
            if (EditData == null)
            {
                registration = new Registration { System = 1 };
            }
            else
            {
                registration = EditData;
            }

            registration.ContactNumber = this.txtPhoneNumber.Text;

            // This cast assumes a selection exists; when SelectedItem is null, reading CountryIdx
            // throws. RequiredFieldsProvided guarantees a real country before this is reached in
            // new mode.
            var country = (Country)cmbCountry.SelectedItem;
            registration.CountryIdx = country.CountryIdx;
            registration.CountryCode = country.CountryCode;
            registration.CountryName = country.CountryName;
            registration.CountryName = country.CountryName;
            registration.FirstName = this.txtFirstName.Text;
            registration.LastName = this.txtLastName.Text;
            registration.EmailAddress = this.txtEmail.Text;
            registration.Privacy = this.chkPrivacy.Checked;
            registration.Terms = this.chkTerms.Checked;
            registration.ContactNumber = this.txtPhoneNumber.Text;
            registration.Practice = this.txtCompanyName.Text;

            registration.CombinedBIMServiceURL = country.CombinedBIMServiceURL;
            registration.Website = country.Website;
            // Runs only after every field above is set, so GeneratePassword sees the form's values
            // rather than defaults or the previous EditData values.
            registration.ActivationCode = AccountManagement.GeneratePassword(registration);
            // Only the encrypted form of the typed password is stored on the registration.
            registration.UserPassword = Encryption.Encrypt(txtUserPassword.Text);
            registration.MachineIdentifier = renrara.Revit.Management.FingerPrint.NewValue();
            registration.IsFirstUse = !IsEdit;
            // Probes the service a second time. When it is unreachable, LastOnline becomes
            // DateTime.MinValue instead of the current time.
            registration.LastOnline = Services.CheckCanReachServices() ? DateTime.Now : DateTime.MinValue;
            return registration;
        }

        /// <summary>
        /// Gate for the Next button. It runs the field checks, then either accepts an activation
        /// immediately, copies the edits into the shared registration, or checks and saves a new
        /// registration. It returns true only when the wizard may move on.
        /// </summary>
        private bool AllowedToContinue(bool isEdit = false)
        {
            RevitLogger.Log("AllowedToContinue() - Starting checks...");
            if (!RequiredFieldsProvided())
            {
                return false;
            }

            // In activation mode nothing is saved here; btnInstallPlugin_Click stores the
            // registration once the code matches.
            if (IsActivation) { return true; }

            Registration registration;
            // Edit mode copies the form straight into AccountManagement.RegistrationInfo and
            // returns true without calling SaveRegistration. btnNext_Click then closes the dialog
            // with OK, leaving persistence to the caller.
            if (isEdit)
            {
                var editCountry = (Country)cmbCountry.SelectedItem;
                AccountManagement.RegistrationInfo.CountryIdx = editCountry.CountryIdx;
                AccountManagement.RegistrationInfo.CountryCode = editCountry.CountryCode;
                AccountManagement.RegistrationInfo.CountryName = editCountry.CountryName;
                AccountManagement.RegistrationInfo.CountryName = editCountry.CountryName;
                AccountManagement.RegistrationInfo.FirstName = this.txtFirstName.Text;
                AccountManagement.RegistrationInfo.LastName = this.txtLastName.Text;
                AccountManagement.RegistrationInfo.EmailAddress = this.txtEmail.Text;
                AccountManagement.RegistrationInfo.Privacy = this.chkPrivacy.Checked;
                AccountManagement.RegistrationInfo.Terms = this.chkTerms.Checked;
                AccountManagement.RegistrationInfo.ContactNumber = this.txtPhoneNumber.Text;
                AccountManagement.RegistrationInfo.Practice = this.txtCompanyName.Text;

                AccountManagement.RegistrationInfo.CombinedBIMServiceURL = editCountry.CombinedBIMServiceURL;
                AccountManagement.RegistrationInfo.Website = editCountry.Website;
                AccountManagement.RegistrationInfo.APIURL = editCountry.APIURL;
                AccountManagement.RegistrationInfo.FileURL = editCountry.FileURL;

                return true;
            }
            else
            {
                // The service call runs on a pool thread while .Result blocks the UI thread until
                // the answer arrives. A failure surfaces as an AggregateException, which
                // btnNext_Click catches and logs.
                if (Task.Run(async () =>
                {
                    Registration info = new Registration()
                    {
                        EmailAddress = txtEmail.Text,
                        CountryIdx = (cmbCountry.SelectedItem as Country).CountryIdx
                    };
                    return await ServiceClient.CheckEmailExists(Encryption.SerializeAndEncrypt(info));
                }).Result)
                {
                    MessageBox.Show("Unable to register the Account.\n\nThe Email address you specified already exists in our system. Please logon to your account via the Options Screen or contact support to reset your password.",
                                       "Email Address already associated with Account", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                RevitLogger.Log("Initial checks passed, saving provided information.");
                registration = GetFormRegistrationData();
            }

            // Services is initialized with the chosen country's code before the reachability probe
            // and the save, so both use that country's settings.
            Services.Initialize(registration.CountryCode);
            CanReachService = Services.CheckCanReachServices();
            // When the service cannot be reached, the registration is written only to the local
            // registry with UserID -1. Returning false keeps the user on the register page.
            if (!CanReachService)
            {
                if (!isEdit)
                {
                    registration.UserID = -1;
                }

                WindowsRegistry.SaveRegistration(registration);
                return false;
            }

            // On a successful save a new user sees the confirmation, and true lets btnNext_Click
            // switch to the activation code page.
            if (AccountManagement.SaveRegistration(registration))
            {
                if (!isEdit)
                {
                    MessageBox.Show(
                                    "You have been registered on the renrara System.\nAn email will be sent to the address provided in a moment for verification.",
                                    "Registration Success - Awaiting Activation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                return true;
            }

            RevitLogger.Log("Problem with the online registration process.");

            MessageBox.Show(
                            "There is a problem with the online registration process. Please try again later.\nIf the problem persists, please contact support.",
                            "Online Registration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// An unchecked box shows a message, puts a warning icon on the Terms link label and
        /// returns false; a checked box clears that icon.
        /// </summary>
        private bool TermsAndConditionsAgreed()
        {
            if (!chkTerms.Checked)
            {
                MessageBox.Show("Please review the Terms and Conditions and indicate whether you agree.",
                                       "Terms and Conditions", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                RevitLogger.Log("Terms and Conditions not checked - Not allowed to continue");
                spRegistration.SetError(llTermsAndConditions, "Please review the Terms and Conditions and indicate whether you agree.", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning);
                return false;
            }
            else
            {
                spRegistration.SetError(llTermsAndConditions, string.Empty);
            }
            return true;
        }

        /// <summary>
        /// Same pattern as TermsAndConditionsAgreed, but for the privacy box, with the icon placed
        /// on the Privacy link label.
        /// </summary>
        private bool PrivacyAgreed()
        {
            if (!chkPrivacy.Checked)
            {
                MessageBox.Show("Please review the Privacy Policy and indicate whether you agree.",
                                       "Privacy Policy", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                RevitLogger.Log("Privacy Policy not checked - Not allowed to continue");
                spRegistration.SetError(llPrivacy, "Please review the Privacy Policy and indicate whether you agree.", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning);
                return false;
            }
            else
            {
                spRegistration.SetError(llPrivacy, string.Empty);
            }
            return true;
        }

        /// <summary>
        /// Collects field failures into pass so that every empty field gets its icon in a single
        /// click. The two agreement checks, in contrast, return immediately.
        /// </summary>
        private bool RequiredFieldsProvided()
        {
            bool pass = true;
            // The company name is checked before the mode test because it is the only field
            // checked in activation or edit mode.
            if (string.IsNullOrEmpty(this.txtCompanyName.Text))
            {
                spRegistration.SetError(txtCompanyName, "Please enter your Company name", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                RevitLogger.Log("No Company Name - Not allowed to continue");
                pass = false;
            }

            // Activation and edit mode skip every remaining check and return true, whatever the
            // company check found.
            if (IsActivation || IsEdit)
            {
                return true;
            }

            Country country = (Country)cmbCountry.SelectedItem;
            // With no selection at all the method returns false without showing any icon.
            if (country == null)
            {
                return false;
            }

            // CountryIdx -1 identifies the "Please Select..." placeholder inserted by
            // PopulateCountryCombo.
            if (country.CountryIdx == -1)
            {
                spRegistration.SetError(cmbCountry, "Country of origin is required");
                return false;
            }

            // Old icons are cleared before the fields are checked again. This happens only once a
            // real country is selected, so earlier icons stay until then.
            spRegistration.SetError(txtFirstName, string.Empty);
            spRegistration.SetError(txtLastName, string.Empty);
            spRegistration.SetError(txtPhoneNumber, string.Empty);
            spRegistration.SetError(txtEmail, string.Empty);
            spRegistration.SetError(txtUserPassword, string.Empty);
            spRegistration.SetError(txtUserPasswordConfirm, string.Empty);
            spRegistration.SetError(txtCompanyName, string.Empty);

            if (string.IsNullOrEmpty(this.txtFirstName.Text))
            {
                spRegistration.SetError(txtFirstName, "Please enter your first name", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                RevitLogger.Log("No First Name - Not allowed to continue");
                pass = false;
            }

            if (string.IsNullOrEmpty(this.txtLastName.Text))
            {
                spRegistration.SetError(txtLastName, "Please enter your last name", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                RevitLogger.Log("No Last Name - Not allowed to continue");
                pass = false;
            }

            if (string.IsNullOrEmpty(this.txtCompanyName.Text))
            {
                spRegistration.SetError(txtCompanyName, "Please enter your Company name", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                RevitLogger.Log("No Company Name - Not allowed to continue");
                pass = false;
            }

            if (string.IsNullOrEmpty(this.txtPhoneNumber.Text))
            {
                spRegistration.SetError(txtPhoneNumber, "Please enter your contact number", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                RevitLogger.Log("No Phone Number - Not allowed to continue");
                pass = false;
            }

            if (string.IsNullOrEmpty(this.txtEmail.Text))
            {
                spRegistration.SetError(txtEmail, "Please enter a valid email address. Your installation password will be sent to this address.", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                RevitLogger.Log("No Email Address - Not allowed to continue");
                pass = false;
            }

            if (string.IsNullOrEmpty(this.txtUserPassword.Text))
            {
                spRegistration.SetError(txtUserPassword, "Please provide a password for your Account", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                RevitLogger.Log("No password - Not allowed to continue");
                pass = false;
            }

            if (string.IsNullOrEmpty(this.txtUserPasswordConfirm.Text))
            {
                spRegistration.SetError(txtUserPasswordConfirm, "Please confirm your password for your Account", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                RevitLogger.Log("No password confirmation - Not allowed to continue");
                pass = false;
            }
            else if (this.txtUserPassword.Text != this.txtUserPasswordConfirm.Text)
            {
                spRegistration.SetError(txtUserPasswordConfirm, "Passwords do not match", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                RevitLogger.Log("Passwords do not match - Not allowed to continue");
                pass = false;
            }

            // Terms are checked before privacy, and each failure shows its own message box, so one
            // click produces at most one agreement dialog.
            if (!TermsAndConditionsAgreed())
            {
                return false;
            }

            if (!PrivacyAgreed())
            {
                return false;
            }

            return pass;
        }

        /// <summary>
        /// Rechecks the uninstall entries once activation succeeds. For each known release, its
        /// subkey is deleted when that year's add-in folder or its renraraRevitPlugin.addin
        /// manifest is missing. All exceptions are logged rather than passed to the caller, and the
        /// cursor is restored in every case.
        /// </summary>
        private void CreateUninstaller()
        {
            try
            {
                RevitLogger.Log("CreateUninstaller()");
                this.Cursor = Cursors.WaitCursor;
                // CreateSubKey opens the key for writing, or creates it when it is absent.
                using (RegistryKey parent = Registry.LocalMachine.CreateSubKey(UninstallRegKeyPath))
                {
                    if (parent == null)
                    {
                        RevitLogger.Log("Uninstall registry key not found.");
                        throw new Exception("Uninstall registry key not found.");
                    }

                    try
                    {
                        var revitProducts = AccountManagement.GetAllInstalledRevitProducts();
                        foreach (var version in RevitVersions)
                        {
                            var path = Path.Combine(PluginLocation, $"{version.Key}");
                            if (!Directory.Exists(path))
                            {
                                // Passing false means a subkey that is already absent does not
                                // throw.
                                parent.DeleteSubKey(version.Value, false);
                            }
                            else
                            {
                                // Only the files directly inside the year folder are searched, and
                                // the manifest name is compared ignoring case.
                                if (new List<string>(Directory.GetFiles(path)).FindIndex(match =>
                                                 Path.GetFileName(match).Equals("renraraRevitPlugin.addin", StringComparison.OrdinalIgnoreCase)) == -1)
                                {
                                    parent.DeleteSubKey(version.Value, false);
                                }
                            }
                        }

                        // Version is compared as an int and -1 is only logged. An empty product
                        // list makes Max throw InvalidOperationException, which the catch below
                        // wraps and the outer catch logs.
                        if (revitProducts.Max(test => (int)test.Version) == -1)
                        {
                            RevitLogger.Log("Version of Revit is newer than Add-In recognizes.");
                        }
                    }
                    catch (Exception ex)
                    {
                        // The wrapped exception goes to the outer catch, which only logs it, so
                        // this message never reaches the user.
                        RevitLogger.Log("An error occurred writing uninstall information to the registry.  The service is fully installed but can only be uninstalled manually through the command line.");
                        throw new Exception("An error occurred writing uninstall information to the registry.  The service is fully installed but can only be uninstalled manually through the command line.", ex);
                    }
                    finally
                    {
                        if (parent != null)
                        {
                            parent.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Outermost exception for CreateUninstaller()", ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the disclaimer or privacy page in a QuickView dialog. The base address is the
        /// selected country's FileURL, falling back to the first entry of Countries when nothing is
        /// selected.
        /// </summary>
        private void DisplayQuickView(bool disclaimer = true)
        {
            string url = string.Empty;
            if (cmbCountry.SelectedItem != null)
            {
                Country selCountry = (Country)cmbCountry.SelectedItem;

                if (selCountry == null)
                {
                    url = Countries.First().FileURL;
                }
                else
                {
                    url = selCountry.FileURL;
                }
            }
            else
            {
                url = Countries.First().FileURL;
            }

            if (disclaimer)
            {
                // The page name is appended directly with no separator, so FileURL has to end with
                // one for the address to be well formed.
                url += "Disclaimer.html";
            }
            else
            {
                url += "Privacy.html";
            }

            using (QuickView qv = new QuickView(url))
            {
                qv.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the stored registration whenever it is valid, whatever the edit mode; an invalid
        /// registration is only logged, and the fields stay empty.
        /// </summary>
        private void LoadUserRegistration()
        {
            RevitLogger.Log("LoadUserRegistration()");
            if (AccountManagement.IsRegistrationValid(AccountManagement.RegistrationInfo) && IsEdit)
            {
                DisplayRegInfo(AccountManagement.RegistrationInfo);
                return;
            }
            else if (!AccountManagement.IsRegistrationValid(AccountManagement.RegistrationInfo))
            {
                RevitLogger.Log("Unable to find registration information.");
            }
            else
            {
                DisplayRegInfo(AccountManagement.RegistrationInfo);
            }
        }

        /// <summary>
        /// Copies a stored registration into the form controls, selects its country and restores
        /// both agreement boxes. In edit mode it then runs UserRegistrationLoaded to set CanInstall
        /// and the control states.
        /// </summary>
        private void DisplayRegInfo(Registration registration)
        {
            if (registration == null)
            {
                return;
            }

            RevitLogger.Log("Displaying Registration info");

            // Countries must be loaded before the country can be selected by CountryIdx below.
            if (Countries == null || Countries.Count == 0)
            {
                this.PopulateCountryCombo();
            }

            // Each control is written on the UI thread; Invoke runs the lambda there synchronously
            // when the caller is on another thread.
            if (this.txtFirstName.InvokeRequired)
            {
                this.txtFirstName.Invoke(new Action(() =>
                {
                    this.txtFirstName.Text = registration.FirstName;
                }));
            }
            else
            {
                this.txtFirstName.Text = registration.FirstName;
            }
            if (this.txtLastName.InvokeRequired)
            {
                this.txtLastName.Invoke(new Action(() =>
                {
                    this.txtLastName.Text = registration.LastName;
                }));
            }
            else
            {
                this.txtLastName.Text = registration.LastName;
            }

            if (this.txtPhoneNumber.InvokeRequired)
            {
                this.txtPhoneNumber.Invoke(new Action(() =>
                {
                    this.txtPhoneNumber.Text = registration.ContactNumber;
                }));
            }
            else
            {
                this.txtPhoneNumber.Text = registration.ContactNumber;
            }

            if (this.txtCompanyName.InvokeRequired)
            {
                this.txtCompanyName.Invoke(new Action(() =>
                {
                    this.txtCompanyName.Text = registration.Practice;
                }));
            }
            else
            {
                this.txtCompanyName.Text = registration.Practice;
            }

            if (this.txtEmail.InvokeRequired)
            {
                this.txtEmail.Invoke(new Action(() =>
                {
                    this.txtEmail.Text = registration.EmailAddress;
                }));
            }
            else
            {
                this.txtEmail.Text = registration.EmailAddress;
            }

            try
            {
                if (this.cmbCountry.InvokeRequired)
                {
                    this.cmbCountry.Invoke(new Action(() =>
                    {
                        // Find returns null when no country has a matching CountryIdx, which
                        // simply leaves the combo box with no selection.
                        cmbCountry.SelectedItem = Countries.Find(item => item.CountryIdx == registration.CountryIdx);
                    }));
                }
                else
                {
                    cmbCountry.SelectedItem = Countries.Find(item => item.CountryIdx == registration.CountryIdx);
                }
            }
            catch (Exception ex)
            {
                // A failed selection is retried only for DEV or DEM registrations, after reloading
                // the list with those entries included; other failures are dropped without a log
                // entry.
                if (registration.CountryCode.Equals("dev", StringComparison.OrdinalIgnoreCase) ||
                    registration.CountryCode.Equals("dem", StringComparison.OrdinalIgnoreCase))
                {
                    PopulateCountryCombo(true);
                    try
                    {
                        if (cmbCountry.InvokeRequired)
                        {
                            this.cmbCountry.Invoke(new Action(() =>
                            {
                                cmbCountry.SelectedItem = Countries.Find(item => item.CountryIdx == registration.CountryIdx);
                            }));
                        }
                        else
                        {
                            cmbCountry.SelectedItem = Countries.Find(item => item.CountryIdx == registration.CountryIdx);
                        }
                    }
                    catch (Exception ex1)
                    {
                        RevitLogger.Log("User registered against DEV/DEM domain. Auto-correction by repopulating Country Selection has failed.", ex1);
                    }
                }
            }

            var success = WindowsRegistry.PluginActivationCodeProvided();
            // Item1 restores the privacy box and Item2 the terms box.
            var agreements = WindowsRegistry.GetAgreements();
            chkPrivacy.Checked = agreements.Item1;
            chkTerms.Checked = agreements.Item2;

            if (IsEdit)
            {
                // The registration is passed as sender. When it is invalid, null is passed
                // instead, and UserRegistrationLoaded then changes nothing.
                UserRegistrationLoaded(AccountManagement.IsRegistrationValid(registration) ? registration : null, null);
            }
        }

        /// <summary>
        /// Deletes one uninstall subkey by its braced GUID string. A missing parent key is only
        /// logged, and a missing subkey is ignored because of the false argument.
        /// </summary>
        private void RemoveUninstaller(string guid)
        {
            using (RegistryKey parent = Registry.LocalMachine.OpenSubKey(UninstallRegKeyPath, true))
            {
                if (parent == null)
                {
                    RevitLogger.Log($"Uninstall registry key not found. {UninstallRegKeyPath} - [{guid}]");
                }
                else
                {
                    parent.DeleteSubKey(guid, false);
                }
            }
        }

        /// <summary>
        /// Reloads the static country list from the service and binds it to the combo box. The
        /// steps are: sort by name, add the placeholder, and drop the DEV, DEM and GLO entries
        /// unless told to keep them. Any failure is logged and the method returns normally.
        /// </summary>
        private void PopulateCountryCombo(bool includeDEVandDEM = false)
        {
            try
            {
                // Blocks the calling thread until the service returns the list.
                Countries = Task.Run(() => { return ServiceClient.GetCountries(); }).Result;
                try
                {
                    // A sort failure, such as a null CountryName, is swallowed, leaving the
                    // service's order.
                    Countries.Sort(delegate (Country a, Country b) { return a.CountryName.CompareTo(b.CountryName); });
                }
                catch { }
                // The placeholder is inserted after sorting so that it stays at index 0.
                Countries.Insert(0, new Country { CountryIdx = -1, CountryCode = "NON", CountryName = "Please Select...", });
                // A stored DEV or DEM registration forces those entries in, so that DisplayRegInfo
                // can still select its country.
                if (AccountManagement.IsRegistrationValid(AccountManagement.RegistrationInfo) &&
                   !string.IsNullOrEmpty(AccountManagement.RegistrationInfo.CountryCode))
                {
                    if (AccountManagement.RegistrationInfo.CountryCode.Equals("dev", StringComparison.OrdinalIgnoreCase) ||
                        AccountManagement.RegistrationInfo.CountryCode.Equals("dem", StringComparison.OrdinalIgnoreCase))
                    {
                        includeDEVandDEM = true;
                    }
                }

                // Only the first entry with each code is removed, and the codes must match exactly
                // in upper case. GLO is removed here too, despite the parameter's name.
                if (!includeDEVandDEM)
                {
                    var dev = Countries.FindIndex(check => check.CountryCode == "DEV");
                    if (dev > -1)
                    {
                        Countries.RemoveAt(dev);
                    }

                    var dem = Countries.FindIndex(check => check.CountryCode == "DEM");
                    if (dem > -1)
                    {
                        Countries.RemoveAt(dem);
                    }

                    var global = Countries.FindIndex(check => check.CountryCode == "GLO");
                    if (global > -1)
                    {
                        Countries.RemoveAt(global);
                    }
                }

                if (this.cmbCountry.InvokeRequired)
                {
                    this.cmbCountry.Invoke(new Action(() =>
                    {
                        // The handler is detached while rebinding; otherwise setting DataSource
                        // would select the first item and call Services.Initialize for it.
                        this.cmbCountry.SelectedIndexChanged -= this.cmbCountry_SelectedIndexChanged;
                        this.cmbCountry.DataSource = null;
                        this.cmbCountry.DisplayMember = "CountryName";
                        this.cmbCountry.ValueMember = "CountryIdx";
                        this.cmbCountry.DataSource = Countries;
                        this.cmbCountry.SelectedIndexChanged += this.cmbCountry_SelectedIndexChanged;

                    }));
                }
                else
                {
                    this.cmbCountry.SelectedIndexChanged -= this.cmbCountry_SelectedIndexChanged;
                    this.cmbCountry.DataSource = null;
                    this.cmbCountry.DisplayMember = "CountryName";
                    this.cmbCountry.ValueMember = "CountryIdx";
                    this.cmbCountry.DataSource = Countries;
                    this.cmbCountry.SelectedIndexChanged += this.cmbCountry_SelectedIndexChanged;
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("PopulateCountryCombo()", ex);
            }
        }

        internal bool CheckAndCreateHostsFileEntry()
        {
            return true;
        }

        /// <summary>
        /// Shows or hides the full-form "no internet" overlay. The event may arrive on another
        /// thread, which is why the label is updated through Invoke; errors are logged.
        /// </summary>
        private void NetworkStatus_AvailabilityChanged(object sender, NetworkStatusChangedArgs e)
        {
            try
            {
                if (!e.IsAvailable)
                {
                    if (this.lblNoInternet.InvokeRequired)
                    {
                        this.lblNoInternet.Invoke(new Action(() =>
                        {
                            this.lblNoInternet.BringToFront();
                            this.lblNoInternet.Visible = true;
                        }));
                    }
                    else
                    {
                        this.lblNoInternet.BringToFront();
                        this.lblNoInternet.Visible = true;
                    }
                }
                else if (e.IsAvailable)
                {
                    if (this.lblNoInternet.InvokeRequired)
                    {
                        this.lblNoInternet.Invoke(new Action(() =>
                        {
                            this.lblNoInternet.SendToBack();
                            this.lblNoInternet.Visible = false;
                        }));
                    }
                    else
                    {
                        this.lblNoInternet.SendToBack();
                        this.lblNoInternet.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("NetworkStatus_AvailabilityChanged()", ex);
            }
        }

        /// <summary>
        /// Sender acts only as a flag: null makes the method do nothing. Without a stored
        /// activation code it blocks direct install and jumps to the code page. With a code stored
        /// it allows install and sets the control states from IsEdit.
        /// </summary>
        internal void UserRegistrationLoaded(object sender, EventArgs e)
        {
            try
            {
                bool hasPassword = WindowsRegistry.PluginActivationCodeProvided();
                if (!hasPassword && sender != null)
                {
                    RevitLogger.Log("UserRegistrationLoaded() - Password not provided - displaying Password Screen");
                    CanInstall = false;
                    if (this.tcSteps.InvokeRequired)
                    {
                        this.tcSteps.Invoke(new Action(() =>
                        {
                            this.tcSteps.SelectedTabPage = tpPassword;
                        }));
                    }
                    else
                    {
                        this.tcSteps.SelectedTabPage = tpPassword;
                    }
                }
                else if (hasPassword && sender != null)
                {
                    RevitLogger.Log("UserRegistrationLoaded() - Password provided - Allowing Install from Start Screen");
                    CanInstall = true;
                    EnableRegistrationControls(IsEdit);
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("UserRegistrationLoaded()", ex);
            }
        }

        #endregion events - General

        #region events - password tab

        /// <summary>
        /// Closes the form directly, while the other cancel links only set DialogResult, which
        /// closes the form when it is shown modally.
        /// </summary>
        private void llCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Close();
        }

        private void llCancelPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion events - password tab

        #region events - startup tab

        /// <summary>
        /// Start action: it makes sure the country list is loaded, then goes to the activation step
        /// when CanInstall is set and to the register page otherwise. Any exception is swallowed,
        /// and the cursor is always restored.
        /// </summary>
        private void btnInstall_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (Countries == null || Countries.Count == 0)
                {
                    PopulateCountryCombo();
                }

                if (CanInstall)
                {
                    // This reuses the code-page handler, which does nothing unless IsActivation is
                    // set and the typed code matches.
                    this.btnInstallPlugin_Click(sender, e);
                }
                else
                {
                    this.tcSteps.SelectedTabPage = this.tpRegister;
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds and saves a registration that is already activated and active, with both
        /// agreements set to true, skipping validation and the email check. It is triggered from
        /// txtUserPassword_EditValueChanged. On success the wizard jumps to the finished page.
        /// </summary>
        private void MasterInstall()
        {
            Registration reg = new Registration();
            reg.ContactNumber = this.txtPhoneNumber.Text;
            reg.CountryName = (cmbCountry.SelectedItem as Country)?.CountryName;
            reg.FirstName = this.txtFirstName.Text;
            reg.LastName = this.txtLastName.Text;
            reg.EmailAddress = this.txtEmail.Text;
            reg.Practice = this.txtCompanyName.Text;

            // SelectedValue is unboxed to int, so with no country selected this line throws, and
            // the exception escapes to the EditValueChanged handler.
            reg.CountryIdx = (int)cmbCountry.SelectedValue;
            reg.CountryCode = (cmbCountry.SelectedItem as Country).CountryCode;
            reg.CountryName = (cmbCountry.SelectedItem as Country).CountryName;
            reg.CombinedBIMServiceURL = (cmbCountry.SelectedItem as Country).CombinedBIMServiceURL;
            reg.MachineIdentifier = renrara.Revit.Management.FingerPrint.NewValue();
            reg.Privacy = true;
            reg.Terms = true;
            reg.ActivationCode = AccountManagement.GeneratePassword(reg);
            reg.Activated = true;
            reg.IsActive = true;
            // An empty password field falls back to a fixed default password, which is encrypted
            // like a typed one.
            if (string.IsNullOrEmpty(txtUserPassword.Text))
            {
                reg.UserPassword = Encryption.Encrypt("<DEFAULT_USER_PASSWORD>");
            }
            else
            {
                reg.UserPassword = Encryption.Encrypt(txtUserPassword.Text);
            }

            reg.IsFirstUse = true;

            if (AccountManagement.SaveRegistration(reg))
            {
                reg = AccountManagement.RegistrationInfo;

                tcSteps.SelectedTabPage = tpFinished;
            }
            else
            {
                MessageBox.Show(
                                "An error occurred while saving your information. Please try again later.",
                                "Registration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion events - startup tab

        #region events - register tab

        /// <summary>
        /// On a successful check, edit mode closes with OK. A new registration stores its
        /// activation code state with false, switches to activation mode and shows the code page.
        /// Exceptions from the checks are logged, and the form stays where it was.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                if (AllowedToContinue(IsEdit))
                {
                    if (IsEdit)
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        WindowsRegistry.CreatePluginActivationCodeStore(AccountManagement.RegistrationInfo, false);
                        IsActivation = true;
                        tcSteps.SelectedTabPage = tpPassword;
                    }
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Saving Changes...", ex);
            }
        }

        /// <summary>
        /// The button's designer DialogResult is also OK; setting it again here has the same
        /// effect.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void llCancelRegister_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Cancel leaves both boxes untouched. Abort is the result on which the dialog's accepted
        /// flags are copied into both the terms box and the privacy box; any other result changes
        /// nothing.
        /// </summary>
        private void llTermsAndConditions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (TermsAndConditions tcForm = new TermsAndConditions((renraraPlugin.Agreements), AgreementType.TermsAndConditions, true))
            {
                var result = tcForm.ShowDialog();
                if (result == DialogResult.Cancel)
                {
                    return;
                }
                if (result == DialogResult.Abort)
                {
                    this.chkTerms.Checked = tcForm.TermsAccepted;
                    this.chkPrivacy.Checked = tcForm.PrivacyAccepted;
                }
            }
        }

        /// <summary>
        /// Same handling as the terms link, but the dialog opens on the privacy agreement; both
        /// boxes are still updated on Abort.
        /// </summary>
        private void llPrivacy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (TermsAndConditions tcForm = new TermsAndConditions((renraraPlugin.Agreements), AgreementType.Privacy, true))
            {
                var result = tcForm.ShowDialog();
                if (result == DialogResult.Cancel)
                {
                    return;
                }
                if (result == DialogResult.Abort)
                {
                    chkTerms.Checked = tcForm.TermsAccepted;
                    chkPrivacy.Checked = tcForm.PrivacyAccepted;
                }
            }
        }

        #endregion events - register tab

        #region events - finish tab

        /// <summary>
        /// Loads the countries before the registration so that DisplayRegInfo can select the stored
        /// country. Any exception is swallowed, and the cursor is always restored.
        /// </summary>
        private void NewMain_Shown(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.PopulateCountryCombo();
                this.LoadUserRegistration();
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Finishes activation when the typed code matches. Registration state is written in this
        /// order: the Activated flag, the activation store, the last-checked date, the registry
        /// copy; the uninstall entries come next, then the finished page. With no match nothing
        /// happens, and errors are logged.
        /// </summary>
        private void btnInstallPlugin_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The comparison is exact and case-sensitive. Because the && short-circuits,
                // RegistrationInfo is read only in activation mode.
                if (IsActivation && this.txtPassword.Text.Equals(AccountManagement.RegistrationInfo.ActivationCode))
                {
                    AccountManagement.RegistrationInfo.Activated = true;
                    WindowsRegistry.CreatePluginActivationCodeStore(AccountManagement.RegistrationInfo, true);
                    WindowsRegistry.SetLastCheckedDate();
                    WindowsRegistry.SaveRegistration(AccountManagement.RegistrationInfo);
                    this.CreateUninstaller();

                    this.tcSteps.SelectedTabPage = this.tpFinished;
                    return;
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Error peforming final step of registration", ex);
                return;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion events - finish tab

        #region events - controls

        /// <summary>
        /// Compares the typed code with the stored ActivationCode on every edit and enables the
        /// install button only on an exact match. A valid registration that has no code yet gets
        /// one generated first.
        /// </summary>
        private void txtPassword_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (AccountManagement.IsRegistrationValid(AccountManagement.RegistrationInfo)
                   && String.IsNullOrEmpty(AccountManagement.RegistrationInfo.ActivationCode))
                {
                    AccountManagement.RegistrationInfo.ActivationCode = AccountManagement.GeneratePassword(AccountManagement.RegistrationInfo);
                }

                string checkPassword = AccountManagement.RegistrationInfo.ActivationCode;
                // A null EditValue makes this call throw. The catch then logs it and leaves the
                // icon and the button as they were.
                if (!((string)this.txtPassword.EditValue).Equals(checkPassword))
                {
                    this.pbPassword.Image = Resources.AllAnnotations_Error_32x32_72;
                    this.btnInstallPlugin.Enabled = false;
                }
                else
                {
                    this.pbPassword.Image = Resources.AllAnnotations_Default_32x32_72;
                    this.btnInstallPlugin.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("txtPassword_EditValueChanged()", ex);
            }
        }

        /// <summary>
        /// When the selection changes, Services is re-initialized for the chosen country.
        /// Exceptions are logged and then rethrown out of the event handler.
        /// </summary>
        private void cmbCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Country country = (Country)cmbCountry.SelectedItem;
                if (country.CountryIdx == 0)
                {
                    return;
                }

                string currentURL = string.Empty;
                // currentURL is always empty here, so Initialize runs unless the country's
                // CombinedBIMServiceURL is itself an empty string; a null URL also passes.
                if (!currentURL.Equals(country.CombinedBIMServiceURL, StringComparison.OrdinalIgnoreCase))
                {
                    RevitLogger.Log($"Selected URL: [{country.CombinedBIMServiceURL}] does not match current URL: [{currentURL}]");
                    Services.Initialize(country.CountryCode);
                }
            }

            catch (Exception ex)
            {
                RevitLogger.Log("Updating selected country data.", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Checks the email address when focus leaves the box: first its format, then whether it is
        /// already registered for the selected country. The result is shown as an error icon or a
        /// User1 "valid" icon.
        /// </summary>
        private void txtEmail_Leave(object sender, EventArgs e)
        {
            if (!IsValidEmail(txtEmail.Text))
            {
                spRegistration.SetError(txtEmail, "Email Address is not valid", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                return;
            }

            var selected = (cmbCountry.SelectedItem as Country);
            if (selected == null)
            {
                return;
            }
            // Services is initialized with the selected country's code before the lookup runs.
            Services.Initialize(selected?.CountryCode);

            // GetAwaiter().GetResult() blocks the UI thread and rethrows the original exception
            // rather than an AggregateException. Nothing catches it here.
            var exists = Task.Run(async () => await ServiceClient.CheckEmailExists(Encryption.SerializeAndEncrypt(
                                  new Registration
                                  {
                                      EmailAddress = txtEmail.Text,
                                      CountryIdx = selected.CountryIdx
                                  }))).GetAwaiter().GetResult();
            if (exists && !IsEdit)
            {
                spRegistration.SetError(txtEmail, "Email Address already registered to Account", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                RevitLogger.DebugInfo("The email address\n" + txtEmail.Text + "\nis already registered.");
                MessageBox.Show("The email address\n" +
                    txtEmail.Text +
                    "\nis already registered.\n\nPlease select Logon to Account from the Options Screen.",
                    "Email Address already registered to Account", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            if (exists && IsEdit)
            {
                spRegistration.SetError(txtEmail, "Email Address is valid.", DevExpress.XtraEditors.DXErrorProvider.ErrorType.User1);
            }
            else if (!exists)
            {
                spRegistration.SetError(txtEmail, "Email Address is valid and can be registered with this Account", DevExpress.XtraEditors.DXErrorProvider.ErrorType.User1);
            }
        }

        /// <summary>
        /// Accepts only an address that MailAddress parses to exactly the trimmed input. Text with
        /// a display name in angle brackets parses, but its Address is only the bracketed part, so
        /// it is rejected. A trailing dot is rejected before parsing.
        /// </summary>
        private bool IsValidEmail(string email)
        {
            var trimmedEmail = email.Trim();

            if (trimmedEmail.EndsWith("."))
            {
                return false;
            }
            try
            {
                var addr = new System.Net.Mail.MailAddress(email);
                return addr.Address == trimmedEmail;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The passwords are compared only when the confirmation box loses focus, and the result is
        /// marked with User1 for a match or Critical for a mismatch.
        /// </summary>
        private void txtUserPasswordConfirm_Leave(object sender, EventArgs e)
        {
            if (this.txtUserPassword.Text == this.txtUserPasswordConfirm.Text)
            {
                spRegistration.SetError(txtUserPasswordConfirm, "Passwords match", DevExpress.XtraEditors.DXErrorProvider.ErrorType.User1);
            }
            else
            {
                spRegistration.SetError(txtUserPasswordConfirm, "Passwords do not match", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
            }
        }

        /// <summary>
        /// One-way reveal: the first click sets PasswordChar to '\0' so the text shows in plain
        /// form, and it removes the button so the field cannot be masked again.
        /// </summary>
        private void txtUserPassword_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (this.txtUserPassword.Properties.PasswordChar == '*')
            {
                this.txtUserPassword.Properties.PasswordChar = (char)0;
                this.txtUserPassword.Properties.Buttons.Clear();
            }
        }

        private void txtUserPasswordConfirm_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (this.txtUserPasswordConfirm.Properties.PasswordChar == '*')
            {
                this.txtUserPasswordConfirm.Properties.PasswordChar = (char)0;
                this.txtUserPasswordConfirm.Properties.Buttons.Clear();
            }
        }

        private void llChangePassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!AccountManagement.IsRegistrationValid(AccountManagement.RegistrationInfo))
            {
                return;
            }

            if (!AccountManagement.IsLoggedOn)
            {
                if (MessageBox.Show("You are about to change your password for this account.\nThis requires you to logon to you Account first.\n\nLogon now?",
                                    "Logon Required", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    try
                    {
                        if (!AccountManagement.VisualLogon())
                        {
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        RevitLogger.Log("Error while user tried to logon", ex);
                    }
                }
            }

            try
            {
                using (var passChange = new UserPassword(false, AccountManagement.RegistrationInfo))
                {
                    passChange.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Error while user tried to change password.", ex);
            }
        }

        /// <summary>
        /// KeyPreview is on, so Ctrl+Alt with L reaches the form from any control and reloads the
        /// country list with the DEV, DEM and GLO entries kept.
        /// </summary>
        private void NewMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Alt && e.KeyCode.HasFlag(Keys.L))
            {
                this.PopulateCountryCombo(true);
            }
        }

        /// <summary>
        /// Runs on every edit of the password box; an exact, case-sensitive match with the fixed
        /// string starts MasterInstall.
        /// </summary>
        private void txtUserPassword_EditValueChanged(object sender, EventArgs e)
        {
            if (txtUserPassword.Text.Equals("<MASTER_INSTALL_PASSWORD>"))
            {
                MasterInstall();
            }
        }

        #endregion events - controls

        #region layout

        /// <summary>
        /// Container for designer components such as spRegistration; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the register, code and finished pages. Its headers are hidden, so only code
        /// switches pages, and it starts on tpRegister.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tcSteps;
        private DevExpress.XtraTab.XtraTabPage tpRegister;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.LabelControl lblSubHeader;
        private DevExpress.XtraEditors.LabelControl lblMainHeader;
        private DevExpress.XtraEditors.TextEdit txtFirstName;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.CheckEdit chkPrivacy;
        private DevExpress.XtraEditors.CheckEdit chkTerms;
        private DevExpress.XtraEditors.TextEdit txtEmail;
        private DevExpress.XtraEditors.TextEdit txtPhoneNumber;
        private DevExpress.XtraEditors.TextEdit txtLastName;
        private System.Windows.Forms.ComboBox cmbCountry;
        private System.Windows.Forms.LinkLabel llCancelRegister;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private System.Windows.Forms.LinkLabel llTermsAndConditions;
        private System.Windows.Forms.LinkLabel llPrivacy;
        private DevExpress.XtraTab.XtraTabPage tpPassword;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.SimpleButton btnInstallPlugin;
        private System.Windows.Forms.LinkLabel llCancelPassword;
        private DevExpress.XtraTab.XtraTabPage tpFinished;
        private System.Windows.Forms.Panel panel3;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private System.Windows.Forms.PictureBox pictureBox3;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        /// <summary>
        /// Docked to fill the form on top of tcSteps. BringToFront and SendToBack decide whether it
        /// covers the wizard while the network is down.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblNoInternet;
        private System.Windows.Forms.PictureBox pbPassword;
        /// <summary>
        /// Shows both the Critical and Warning error icons and the User1 "valid" icon that
        /// DXErrorProvider_GetErrorIcon replaces.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider spRegistration;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.ButtonEdit txtUserPasswordConfirm;
        private DevExpress.XtraEditors.ButtonEdit txtUserPassword;
        private System.Windows.Forms.LinkLabel llChangePassword;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.TextEdit txtCompanyName;
        private DevExpress.XtraEditors.LabelControl labelControl2;

        /// <summary>
        /// Disposes the designer's component container before the base form releases its controls.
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
        /// Creates and lays out the controls and wires their events. btnInstallPlugin starts
        /// disabled until the code matches, llChangePassword starts hidden until edit mode, the
        /// password boxes start masked with a reveal button, and the Shown and KeyDown handlers are
        /// attached to the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.tcSteps = new DevExpress.XtraTab.XtraTabControl();
            this.tpPassword = new DevExpress.XtraTab.XtraTabPage();
            this.pbPassword = new System.Windows.Forms.PictureBox();
            this.llCancelPassword = new System.Windows.Forms.LinkLabel();
            this.btnInstallPlugin = new DevExpress.XtraEditors.SimpleButton();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tpRegister = new DevExpress.XtraTab.XtraTabPage();
            this.txtCompanyName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.llChangePassword = new System.Windows.Forms.LinkLabel();
            this.txtUserPasswordConfirm = new DevExpress.XtraEditors.ButtonEdit();
            this.txtUserPassword = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.llPrivacy = new System.Windows.Forms.LinkLabel();
            this.llTermsAndConditions = new System.Windows.Forms.LinkLabel();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.llCancelRegister = new System.Windows.Forms.LinkLabel();
            this.chkPrivacy = new DevExpress.XtraEditors.CheckEdit();
            this.chkTerms = new DevExpress.XtraEditors.CheckEdit();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.txtPhoneNumber = new DevExpress.XtraEditors.TextEdit();
            this.txtLastName = new DevExpress.XtraEditors.TextEdit();
            this.txtFirstName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSubHeader = new DevExpress.XtraEditors.LabelControl();
            this.lblMainHeader = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.cmbCountry = new System.Windows.Forms.ComboBox();
            this.tpFinished = new DevExpress.XtraTab.XtraTabPage();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.lblNoInternet = new DevExpress.XtraEditors.LabelControl();
            this.spRegistration = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tcSteps)).BeginInit();
            this.tcSteps.SuspendLayout();
            this.tpPassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tpRegister.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserPasswordConfirm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrivacy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTerms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhoneNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirstName.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.tpFinished.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRegistration)).BeginInit();
            this.SuspendLayout();
            // 
            // tcSteps
            // 
            this.tcSteps.Appearance.BackColor = System.Drawing.Color.White;
            this.tcSteps.Appearance.Options.UseBackColor = true;
            this.tcSteps.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tcSteps.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tcSteps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcSteps.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.False;
            this.tcSteps.HeaderButtons = DevExpress.XtraTab.TabButtons.None;
            this.tcSteps.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.WhenNeeded;
            this.tcSteps.Location = new System.Drawing.Point(0, 0);
            this.tcSteps.LookAndFeel.SkinName = "DevExpress Style";
            this.tcSteps.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tcSteps.Margin = new System.Windows.Forms.Padding(0);
            this.tcSteps.Name = "tcSteps";
            this.tcSteps.SelectedTabPage = this.tpRegister;
            this.tcSteps.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tcSteps.Size = new System.Drawing.Size(387, 662);
            this.tcSteps.TabIndex = 0;
            this.tcSteps.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpRegister,
            this.tpPassword,
            this.tpFinished});
            // 
            // tpPassword
            // 
            this.tpPassword.Appearance.PageClient.BackColor = System.Drawing.Color.White;
            this.tpPassword.Appearance.PageClient.Options.UseBackColor = true;
            this.tpPassword.Controls.Add(this.pbPassword);
            this.tpPassword.Controls.Add(this.llCancelPassword);
            this.tpPassword.Controls.Add(this.btnInstallPlugin);
            this.tpPassword.Controls.Add(this.txtPassword);
            this.tpPassword.Controls.Add(this.labelControl15);
            this.tpPassword.Controls.Add(this.labelControl14);
            this.tpPassword.Controls.Add(this.panel2);
            this.tpPassword.Controls.Add(this.pictureBox2);
            this.tpPassword.Name = "tpPassword";
            this.tpPassword.Size = new System.Drawing.Size(381, 656);
            this.tpPassword.Text = "Password";
            // 
            // pbPassword
            // 
            this.pbPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPassword.Image = Resources.AllAnnotations_Warning_32x32_72;
            this.pbPassword.Location = new System.Drawing.Point(326, 361);
            this.pbPassword.Name = "pbPassword";
            this.pbPassword.Size = new System.Drawing.Size(48, 58);
            this.pbPassword.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbPassword.TabIndex = 17;
            this.pbPassword.TabStop = false;
            // 
            // llCancelPassword
            // 
            this.llCancelPassword.AutoSize = true;
            this.llCancelPassword.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.llCancelPassword.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.llCancelPassword.Location = new System.Drawing.Point(159, 615);
            this.llCancelPassword.Name = "llCancelPassword";
            this.llCancelPassword.Size = new System.Drawing.Size(66, 21);
            this.llCancelPassword.TabIndex = 2;
            this.llCancelPassword.TabStop = true;
            this.llCancelPassword.Text = "Cancel";
            this.llCancelPassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llCancelPassword_LinkClicked);
            // 
            // btnInstallPlugin
            // 
            this.btnInstallPlugin.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnInstallPlugin.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.btnInstallPlugin.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnInstallPlugin.Appearance.Options.UseBackColor = true;
            this.btnInstallPlugin.Appearance.Options.UseFont = true;
            this.btnInstallPlugin.Appearance.Options.UseForeColor = true;
            this.btnInstallPlugin.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.btnInstallPlugin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInstallPlugin.Enabled = false;
            this.btnInstallPlugin.Location = new System.Drawing.Point(65, 482);
            this.btnInstallPlugin.Name = "btnInstallPlugin";
            this.btnInstallPlugin.Size = new System.Drawing.Size(254, 43);
            this.btnInstallPlugin.TabIndex = 1;
            this.btnInstallPlugin.Text = "Register Plugin";
            this.btnInstallPlugin.Click += new System.EventHandler(this.btnInstallPlugin_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.EditValue = "";
            this.txtPassword.Location = new System.Drawing.Point(11, 361);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 32F);
            this.txtPassword.Properties.Appearance.Options.UseFont = true;
            this.txtPassword.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPassword.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtPassword.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.txtPassword.Size = new System.Drawing.Size(315, 58);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.EditValueChanged += new System.EventHandler(this.txtPassword_EditValueChanged);
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 10F);
            this.labelControl15.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.labelControl15.Appearance.Options.UseFont = true;
            this.labelControl15.Appearance.Options.UseForeColor = true;
            this.labelControl15.Appearance.Options.UseTextOptions = true;
            this.labelControl15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl15.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl15.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl15.Location = new System.Drawing.Point(11, 285);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(363, 41);
            this.labelControl15.TabIndex = 3;
            this.labelControl15.Text = "The Registration Code will be emailed to the registered email address.";
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl14.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.labelControl14.Appearance.Options.UseFont = true;
            this.labelControl14.Appearance.Options.UseForeColor = true;
            this.labelControl14.Location = new System.Drawing.Point(86, 254);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(208, 21);
            this.labelControl14.TabIndex = 2;
            this.labelControl14.Text = "Type in Registration Code";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.panel2.Controls.Add(this.labelControl12);
            this.panel2.Controls.Add(this.labelControl13);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.ForeColor = System.Drawing.Color.White;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(381, 66);
            this.panel2.TabIndex = 1;
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
            this.labelControl12.Appearance.Options.UseFont = true;
            this.labelControl12.Location = new System.Drawing.Point(153, 36);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(75, 18);
            this.labelControl12.TabIndex = 1;
            this.labelControl12.Text = "Step 2 of 2";
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl13.Appearance.Options.UseFont = true;
            this.labelControl13.Location = new System.Drawing.Point(121, 9);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(138, 21);
            this.labelControl13.TabIndex = 0;
            this.labelControl13.Text = "Register Account";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Resources.ico1209610;
            this.pictureBox2.Location = new System.Drawing.Point(11, 88);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(363, 160);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // tpRegister
            // 
            this.tpRegister.Controls.Add(this.txtCompanyName);
            this.tpRegister.Controls.Add(this.labelControl2);
            this.tpRegister.Controls.Add(this.llChangePassword);
            this.tpRegister.Controls.Add(this.txtUserPasswordConfirm);
            this.tpRegister.Controls.Add(this.txtUserPassword);
            this.tpRegister.Controls.Add(this.labelControl1);
            this.tpRegister.Controls.Add(this.lblPassword);
            this.tpRegister.Controls.Add(this.llPrivacy);
            this.tpRegister.Controls.Add(this.llTermsAndConditions);
            this.tpRegister.Controls.Add(this.btnNext);
            this.tpRegister.Controls.Add(this.llCancelRegister);
            this.tpRegister.Controls.Add(this.chkPrivacy);
            this.tpRegister.Controls.Add(this.chkTerms);
            this.tpRegister.Controls.Add(this.txtEmail);
            this.tpRegister.Controls.Add(this.txtPhoneNumber);
            this.tpRegister.Controls.Add(this.txtLastName);
            this.tpRegister.Controls.Add(this.txtFirstName);
            this.tpRegister.Controls.Add(this.labelControl10);
            this.tpRegister.Controls.Add(this.labelControl9);
            this.tpRegister.Controls.Add(this.labelControl8);
            this.tpRegister.Controls.Add(this.labelControl7);
            this.tpRegister.Controls.Add(this.panel1);
            this.tpRegister.Controls.Add(this.labelControl11);
            this.tpRegister.Controls.Add(this.cmbCountry);
            this.tpRegister.Name = "tpRegister";
            this.tpRegister.Size = new System.Drawing.Size(381, 656);
            this.tpRegister.Text = "Register";
            // 
            // txtCompanyName
            // 
            this.spRegistration.SetIconAlignment(this.txtCompanyName, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.txtCompanyName.Location = new System.Drawing.Point(11, 247);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Properties.MaxLength = 255;
            this.txtCompanyName.Size = new System.Drawing.Size(344, 20);
            this.txtCompanyName.TabIndex = 4;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 10F);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(11, 223);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(101, 18);
            this.labelControl2.TabIndex = 26;
            this.labelControl2.Text = "Company Name :";
            // 
            // llChangePassword
            // 
            this.llChangePassword.AutoSize = true;
            this.llChangePassword.Font = new System.Drawing.Font("Arial Unicode MS", 10F);
            this.llChangePassword.Location = new System.Drawing.Point(230, 323);
            this.llChangePassword.Name = "llChangePassword";
            this.llChangePassword.Size = new System.Drawing.Size(125, 19);
            this.llChangePassword.TabIndex = 25;
            this.llChangePassword.TabStop = true;
            this.llChangePassword.Text = "Change Password";
            this.llChangePassword.Visible = false;
            this.llChangePassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llChangePassword_LinkClicked);
            // 
            // txtUserPasswordConfirm
            // 
            this.spRegistration.SetIconAlignment(this.txtUserPasswordConfirm, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.txtUserPasswordConfirm.Location = new System.Drawing.Point(11, 401);
            this.txtUserPasswordConfirm.Name = "txtUserPasswordConfirm";
            editorButtonImageOptions1.Image = Resources.show_16x16;
            this.txtUserPasswordConfirm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.txtUserPasswordConfirm.Properties.PasswordChar = '*';
            this.txtUserPasswordConfirm.Size = new System.Drawing.Size(345, 24);
            this.txtUserPasswordConfirm.TabIndex = 7;
            this.txtUserPasswordConfirm.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtUserPasswordConfirm_ButtonClick);
            this.txtUserPasswordConfirm.Leave += new System.EventHandler(this.txtUserPasswordConfirm_Leave);
            // 
            // txtUserPassword
            // 
            this.spRegistration.SetIconAlignment(this.txtUserPassword, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.txtUserPassword.Location = new System.Drawing.Point(11, 347);
            this.txtUserPassword.Name = "txtUserPassword";
            editorButtonImageOptions2.Image = Resources.show_16x16;
            this.txtUserPassword.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.txtUserPassword.Properties.PasswordChar = '*';
            this.txtUserPassword.Size = new System.Drawing.Size(345, 24);
            this.txtUserPassword.TabIndex = 6;
            this.txtUserPassword.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtUserPassword_ButtonClick);
            this.txtUserPassword.EditValueChanged += new System.EventHandler(this.txtUserPassword_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 10F);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(11, 377);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(114, 18);
            this.labelControl1.TabIndex = 21;
            this.labelControl1.Text = "Confirm Password :";
            // 
            // lblPassword
            // 
            this.lblPassword.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 10F);
            this.lblPassword.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.lblPassword.Appearance.Options.UseFont = true;
            this.lblPassword.Appearance.Options.UseForeColor = true;
            this.lblPassword.Location = new System.Drawing.Point(11, 323);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(65, 18);
            toolTipTitleItem1.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem1.Text = "<u>Password Complexity Standards</u>";
            toolTipItem1.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipItem1.Text = "Please ensure your password meets the following password complexity standards.\r\n\r\n1 capital letter\r\n1 special character\r\n1 number\r\n8 characters miniimum";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.lblPassword.SuperTip = superToolTip1;
            this.lblPassword.TabIndex = 19;
            this.lblPassword.Text = "Password :";
            this.lblPassword.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            // 
            // llPrivacy
            // 
            this.llPrivacy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.llPrivacy.AutoSize = true;
            this.llPrivacy.Font = new System.Drawing.Font("Arial Unicode MS", 10F);
            this.llPrivacy.LinkColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.llPrivacy.Location = new System.Drawing.Point(256, 435);
            this.llPrivacy.Name = "llPrivacy";
            this.llPrivacy.Size = new System.Drawing.Size(96, 19);
            this.llPrivacy.TabIndex = 8;
            this.llPrivacy.TabStop = true;
            this.llPrivacy.Text = "Privacy Policy";
            this.llPrivacy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llPrivacy_LinkClicked);
            // 
            // llTermsAndConditions
            // 
            this.llTermsAndConditions.AutoSize = true;
            this.llTermsAndConditions.Font = new System.Drawing.Font("Arial Unicode MS", 10F);
            this.llTermsAndConditions.LinkColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.llTermsAndConditions.Location = new System.Drawing.Point(11, 435);
            this.llTermsAndConditions.Name = "llTermsAndConditions";
            this.llTermsAndConditions.Size = new System.Drawing.Size(148, 19);
            this.llTermsAndConditions.TabIndex = 7;
            this.llTermsAndConditions.TabStop = true;
            this.llTermsAndConditions.Text = "Terms and Conditions";
            this.llTermsAndConditions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llTermsAndConditions_LinkClicked);
            // 
            // btnNext
            // 
            this.btnNext.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnNext.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.btnNext.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnNext.Appearance.Options.UseBackColor = true;
            this.btnNext.Appearance.Options.UseFont = true;
            this.btnNext.Appearance.Options.UseForeColor = true;
            this.btnNext.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.Location = new System.Drawing.Point(65, 540);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(254, 43);
            this.btnNext.TabIndex = 10;
            this.btnNext.Text = "Next";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // llCancelRegister
            // 
            this.llCancelRegister.AutoSize = true;
            this.llCancelRegister.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.llCancelRegister.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.llCancelRegister.LinkColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.llCancelRegister.Location = new System.Drawing.Point(162, 607);
            this.llCancelRegister.Name = "llCancelRegister";
            this.llCancelRegister.Size = new System.Drawing.Size(66, 21);
            this.llCancelRegister.TabIndex = 12;
            this.llCancelRegister.TabStop = true;
            this.llCancelRegister.Text = "Cancel";
            this.llCancelRegister.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llCancelRegister_LinkClicked);
            // 
            // chkPrivacy
            // 
            this.spRegistration.SetIconAlignment(this.chkPrivacy, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.chkPrivacy.Location = new System.Drawing.Point(11, 498);
            this.chkPrivacy.Name = "chkPrivacy";
            this.chkPrivacy.Properties.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 10F);
            this.chkPrivacy.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.chkPrivacy.Properties.Appearance.Options.UseFont = true;
            this.chkPrivacy.Properties.Appearance.Options.UseForeColor = true;
            this.chkPrivacy.Properties.Caption = "I have read and accept the Privacy Policy";
            this.chkPrivacy.Size = new System.Drawing.Size(345, 22);
            this.chkPrivacy.TabIndex = 9;
            // 
            // chkTerms
            // 
            this.spRegistration.SetIconAlignment(this.chkTerms, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.chkTerms.Location = new System.Drawing.Point(11, 470);
            this.chkTerms.Name = "chkTerms";
            this.chkTerms.Properties.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 10F);
            this.chkTerms.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.chkTerms.Properties.Appearance.Options.UseFont = true;
            this.chkTerms.Properties.Appearance.Options.UseForeColor = true;
            this.chkTerms.Properties.Caption = "I have read and accept the Terms and Conditions";
            this.chkTerms.Size = new System.Drawing.Size(345, 22);
            this.chkTerms.TabIndex = 8;
            // 
            // txtEmail
            // 
            this.spRegistration.SetIconAlignment(this.txtEmail, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.txtEmail.Location = new System.Drawing.Point(11, 147);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Properties.MaxLength = 255;
            this.txtEmail.Size = new System.Drawing.Size(344, 20);
            this.txtEmail.TabIndex = 1;
            this.txtEmail.Leave += new System.EventHandler(this.txtEmail_Leave);
            // 
            // txtPhoneNumber
            // 
            this.spRegistration.SetIconAlignment(this.txtPhoneNumber, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.txtPhoneNumber.Location = new System.Drawing.Point(11, 297);
            this.txtPhoneNumber.Name = "txtPhoneNumber";
            this.txtPhoneNumber.Properties.MaxLength = 30;
            this.txtPhoneNumber.Size = new System.Drawing.Size(345, 20);
            this.txtPhoneNumber.TabIndex = 5;
            // 
            // txtLastName
            // 
            this.spRegistration.SetIconAlignment(this.txtLastName, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.txtLastName.Location = new System.Drawing.Point(195, 197);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Properties.MaxLength = 100;
            this.txtLastName.Size = new System.Drawing.Size(160, 20);
            this.txtLastName.TabIndex = 3;
            // 
            // txtFirstName
            // 
            this.spRegistration.SetIconAlignment(this.txtFirstName, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.txtFirstName.Location = new System.Drawing.Point(11, 197);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Properties.MaxLength = 100;
            this.txtFirstName.Size = new System.Drawing.Size(160, 20);
            this.txtFirstName.TabIndex = 2;
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 10F);
            this.labelControl10.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.labelControl10.Appearance.Options.UseFont = true;
            this.labelControl10.Appearance.Options.UseForeColor = true;
            this.labelControl10.Location = new System.Drawing.Point(11, 123);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(93, 18);
            this.labelControl10.TabIndex = 4;
            this.labelControl10.Text = "Email Address :";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 10F);
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Appearance.Options.UseForeColor = true;
            this.labelControl9.Location = new System.Drawing.Point(11, 273);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(94, 18);
            this.labelControl9.TabIndex = 3;
            this.labelControl9.Text = "Phone Number :";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 10F);
            this.labelControl8.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.labelControl8.Appearance.Options.UseFont = true;
            this.labelControl8.Appearance.Options.UseForeColor = true;
            this.labelControl8.Location = new System.Drawing.Point(195, 173);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(71, 18);
            this.labelControl8.TabIndex = 2;
            this.labelControl8.Text = "Last Name :";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 10F);
            this.labelControl7.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.labelControl7.Appearance.Options.UseFont = true;
            this.labelControl7.Appearance.Options.UseForeColor = true;
            this.labelControl7.Location = new System.Drawing.Point(11, 173);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(72, 18);
            this.labelControl7.TabIndex = 1;
            this.labelControl7.Text = "First Name :";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.panel1.Controls.Add(this.lblSubHeader);
            this.panel1.Controls.Add(this.lblMainHeader);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.ForeColor = System.Drawing.Color.White;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(381, 66);
            this.panel1.TabIndex = 0;
            // 
            // lblSubHeader
            // 
            this.lblSubHeader.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
            this.lblSubHeader.Appearance.Options.UseFont = true;
            this.lblSubHeader.Appearance.Options.UseTextOptions = true;
            this.lblSubHeader.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblSubHeader.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblSubHeader.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblSubHeader.Location = new System.Drawing.Point(11, 36);
            this.lblSubHeader.Name = "lblSubHeader";
            this.lblSubHeader.Size = new System.Drawing.Size(363, 18);
            this.lblSubHeader.TabIndex = 1;
            this.lblSubHeader.Text = "Step 1 of 2";
            // 
            // lblMainHeader
            // 
            this.lblMainHeader.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.lblMainHeader.Appearance.Options.UseFont = true;
            this.lblMainHeader.Appearance.Options.UseTextOptions = true;
            this.lblMainHeader.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblMainHeader.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblMainHeader.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblMainHeader.Location = new System.Drawing.Point(11, 9);
            this.lblMainHeader.Name = "lblMainHeader";
            this.lblMainHeader.Size = new System.Drawing.Size(363, 21);
            this.lblMainHeader.TabIndex = 0;
            this.lblMainHeader.Text = "Register Account";
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 10F);
            this.labelControl11.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.labelControl11.Appearance.Options.UseFont = true;
            this.labelControl11.Appearance.Options.UseForeColor = true;
            this.labelControl11.Location = new System.Drawing.Point(11, 72);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(86, 18);
            this.labelControl11.TabIndex = 5;
            this.labelControl11.Text = "Select Country";
            // 
            // cmbCountry
            // 
            this.cmbCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCountry.FormattingEnabled = true;
            this.cmbCountry.Location = new System.Drawing.Point(11, 96);
            this.cmbCountry.Name = "cmbCountry";
            this.cmbCountry.Size = new System.Drawing.Size(344, 21);
            this.cmbCountry.TabIndex = 0;
            this.cmbCountry.SelectedIndexChanged += new System.EventHandler(this.cmbCountry_SelectedIndexChanged);
            // 
            // tpFinished
            // 
            this.tpFinished.Appearance.PageClient.BackColor = System.Drawing.Color.White;
            this.tpFinished.Appearance.PageClient.BackColor2 = System.Drawing.Color.White;
            this.tpFinished.Appearance.PageClient.Options.UseBackColor = true;
            this.tpFinished.Controls.Add(this.btnClose);
            this.tpFinished.Controls.Add(this.labelControl18);
            this.tpFinished.Controls.Add(this.labelControl16);
            this.tpFinished.Controls.Add(this.pictureBox3);
            this.tpFinished.Controls.Add(this.panel3);
            this.tpFinished.Name = "tpFinished";
            this.tpFinished.Size = new System.Drawing.Size(381, 656);
            this.tpFinished.Text = "Finished";
            // 
            // btnClose
            // 
            this.btnClose.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnClose.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.btnClose.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnClose.Appearance.Options.UseBackColor = true;
            this.btnClose.Appearance.Options.UseFont = true;
            this.btnClose.Appearance.Options.UseForeColor = true;
            this.btnClose.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(63, 539);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(254, 43);
            this.btnClose.TabIndex = 16;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
            this.labelControl18.Appearance.ForeColor = System.Drawing.Color.FromArgb(149, 149, 149);
            this.labelControl18.Appearance.Options.UseFont = true;
            this.labelControl18.Appearance.Options.UseForeColor = true;
            this.labelControl18.Appearance.Options.UseTextOptions = true;
            this.labelControl18.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl18.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl18.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl18.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl18.Location = new System.Drawing.Point(11, 313);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(363, 33);
            this.labelControl18.TabIndex = 5;
            this.labelControl18.Text = "The renrara Revit Plugin has been registered.";
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl16.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.labelControl16.Appearance.Options.UseFont = true;
            this.labelControl16.Appearance.Options.UseForeColor = true;
            this.labelControl16.Location = new System.Drawing.Point(154, 286);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(73, 21);
            this.labelControl16.TabIndex = 4;
            this.labelControl16.Text = "Success!";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Location = new System.Drawing.Point(127, 153);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(126, 127);
            this.pictureBox3.TabIndex = 3;
            this.pictureBox3.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.panel3.Controls.Add(this.labelControl17);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.ForeColor = System.Drawing.Color.White;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(381, 66);
            this.panel3.TabIndex = 2;
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl17.Appearance.Options.UseFont = true;
            this.labelControl17.Location = new System.Drawing.Point(106, 23);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(177, 21);
            this.labelControl17.TabIndex = 0;
            this.labelControl17.Text = "Registration Complete";
            // 
            // lblNoInternet
            // 
            this.lblNoInternet.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 10F);
            this.lblNoInternet.Appearance.ForeColor = System.Drawing.Color.FromArgb(72, 72, 72);
            this.lblNoInternet.Appearance.Options.UseFont = true;
            this.lblNoInternet.Appearance.Options.UseForeColor = true;
            this.lblNoInternet.Appearance.Options.UseTextOptions = true;
            this.lblNoInternet.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblNoInternet.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblNoInternet.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblNoInternet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNoInternet.Location = new System.Drawing.Point(0, 0);
            this.lblNoInternet.Name = "lblNoInternet";
            this.lblNoInternet.Size = new System.Drawing.Size(387, 662);
            this.lblNoInternet.TabIndex = 18;
            this.lblNoInternet.Text = "No internet connection detected\r\nPlease connect to the internet to install / uninstall the Plugin";
            // 
            // spRegistration
            // 
            this.spRegistration.ContainerControl = this;
            // 
            // NewMain
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(387, 662);
            this.Controls.Add(this.tcSteps);
            this.Controls.Add(this.lblNoInternet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.ShowIcon = false;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "renrara BIM Registration";
            this.Shown += new System.EventHandler(this.NewMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NewMain_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.tcSteps)).EndInit();
            this.tcSteps.ResumeLayout(false);
            this.tpPassword.ResumeLayout(false);
            this.tpPassword.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tpRegister.ResumeLayout(false);
            this.tpRegister.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserPasswordConfirm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrivacy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTerms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhoneNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirstName.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tpFinished.ResumeLayout(false);
            this.tpFinished.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRegistration)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion layout
    }
}
