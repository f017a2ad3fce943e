/*
 * Shows a modal logon dialog that collects country, email and password, signs the user in through
 * AccountManagement and reports the outcome to its caller through DialogResult. The country list
 * comes from ServiceClient, is filtered and bound to the combo on Load, and choosing a country
 * copies that country's endpoint URLs onto a registration and re-initialises Services with its
 * code. A successful logon stores the registration locally, records the logon date, refreshes user
 * access from the server and updates ribbon visibility. Abort tells the caller to switch to
 * registration, Ignore marks a deactivated account, OK marks a full logon and Cancel comes from
 * the Cancel link.
 */
namespace renrara.Revit.Plugin.Forms;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraEditors;

public class Logon : XtraForm
{
    #region Designer Fields

    private IContainer components;
    private ButtonEdit txtUserPassword;
    private LabelControl lblPassword;
    private TextEdit txtEmail;
    private LabelControl labelControl10;
    private SimpleButton btnLogon;
    private LinkLabel llCancelRegister;
    private LinkLabel llForgotPassword;
    private ToolTip ttLogon;
    private LabelControl labelControl1;
    private ComboBox cmbCountry;

    #endregion Designer Fields

    #region Constructors

    public Logon()
    {
        //
        // The InitializeComponent() call is required for Windows Forms designer support.
        //
        this.InitializeComponent();

        // When no valid registration is stored, the email box is left empty.
        if (AccountManagement.IsRegistrationValid(AccountManagement.RegistrationInfo) == false)
        {
            return;
        }

        this.txtEmail.Text = AccountManagement.RegistrationInfo.EmailAddress;
    }

    /// <summary>
    /// Runs the parameterless constructor first, so a non-empty argument replaces any stored email
    /// and an empty one keeps it.
    /// </summary>
    public Logon(string emailAddress) : this()
    {
        if (string.IsNullOrEmpty(emailAddress) == false)
        {
            this.txtEmail.Text = emailAddress;
        }
    }

    /// <summary>
    /// Sets the email box even when the argument is null or empty. CountryID is only a fallback for
    /// preselecting the combo in PopulateCountryCombo, used when the stored registration's country
    /// is not in the list.
    /// </summary>
    public Logon(string emailAddress, int countryID) : this()
    {
        this.txtEmail.Text = emailAddress;
        this.EmailAddress = emailAddress;
        this.CountryID = countryID;
    }
    #endregion Constructors

    #region Properties

    private string EmailAddress { get; set; }

    private int CountryID { get; set; }

    /// <summary>
    /// Set on the success path of the logon click or after a password reset. It is cleared again
    /// when the account turns out to be removed.
    /// </summary>
    internal ObjectLite.Registration LoggedOnUser { get; private set; }

    #endregion Properties

    #region Event Handlers

    private void btnLogon_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            // Find out chosen country.
            var countryID = (int)this.cmbCountry.SelectedValue;
            // The combo is bound to a sorted copy, so the chosen entry is found in Countries by
            // CountryIdx rather than by SelectedIndex. FindIndex yields -1 when nothing matches.
            var countryIndex = this.Countries.FindIndex(match => match.CountryIdx == countryID);

            // The password is run through Encryption.Encrypt before it is placed on the request.
            // The machine fingerprint is generated anew on each attempt.
            var oRegistration = new ObjectLite.Registration
                                    {
                                        EmailAddress = this.txtEmail.Text,
                                        UserPassword = Encryption.Encrypt(this.txtUserPassword.Text),
                                        MachineIdentifier = renrara.Revit.Management.FingerPrint.NewValue()
                                    };

            // Copies the chosen country's endpoints onto the request and points Services at that
            // country code before PerformLogon runs.
            if (countryIndex > -1)
            {
                oRegistration.CountryIdx = this.Countries[countryIndex].CountryIdx;
                oRegistration.CountryName = this.Countries[countryIndex].CountryName;
                oRegistration.CountryCode = this.Countries[countryIndex].CountryCode;
                oRegistration.ServiceURL = this.Countries[countryIndex].ServiceURL;
                oRegistration.BIMServiceURL = this.Countries[countryIndex].BIMServiceURL;
                oRegistration.CombinedBIMServiceURL = this.Countries[countryIndex].CombinedBIMServiceURL;
                oRegistration.TokenVerificationURL = this.Countries[countryIndex].TokenVerificationURL;
                oRegistration.APIURL = this.Countries[countryIndex].APIURL;
                oRegistration.FileURL = this.Countries[countryIndex].FileURL;

                Services.Initialize(oRegistration.CountryCode);
            }

            var oLoggedOnUserRegistration = new ObjectLite.Registration();

            // The result has three cases: Succeeded continues below, Failed shows an error and
            // leaves the dialog open, and Cancelled closes it with Abort.
            Autodesk.Revit.UI.Result returnResult = AccountManagement.PerformLogon(oRegistration, out oLoggedOnUserRegistration);

            if (returnResult == Autodesk.Revit.UI.Result.Succeeded) // Logon Success
            {
                this.LoggedOnUser = oLoggedOnUserRegistration;

                // An account that is both inactive and deleted is refused outright. An account
                // that is inactive but not deleted carries on and is stored, with Ignore returned
                // further down.
                if (!this.LoggedOnUser.IsActive
                    && this.LoggedOnUser.IsDeleted)
                {
                    MessageBox.Show(
                        "Your account has been removed. Please Register an account.",
                        "Account Removed",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);

                    // Ensure logged on user is null.
                    this.LoggedOnUser = null;

                    // Switch to Register Form
                    this.DialogResult = DialogResult.Abort;
                    return;
                }

                // The returned registration gets the same country fields as the request, so the
                // copy saved locally carries the selected endpoints.
                this.LoggedOnUser.CountryIdx = this.Countries[countryIndex].CountryIdx;
                this.LoggedOnUser.CountryName = this.Countries[countryIndex].CountryName;
                this.LoggedOnUser.CountryCode = this.Countries[countryIndex].CountryCode;
                this.LoggedOnUser.ServiceURL = this.Countries[countryIndex].ServiceURL;
                this.LoggedOnUser.BIMServiceURL = this.Countries[countryIndex].BIMServiceURL;
                this.LoggedOnUser.CombinedBIMServiceURL = this.Countries[countryIndex].CombinedBIMServiceURL;
                this.LoggedOnUser.TokenVerificationURL = this.Countries[countryIndex].TokenVerificationURL;
                this.LoggedOnUser.APIURL = this.Countries[countryIndex].APIURL;
                this.LoggedOnUser.FileURL = this.Countries[countryIndex].FileURL;

                // Saving, writing the logon date, the access refresh and the menu update all
                // happen before the inactive check, so they also run for a deactivated account.
                // The refresh is run on a thread-pool thread and waited on, so the menu update
                // sees the reloaded access.
                AccountManagement.SaveRegistrationLocal(this.LoggedOnUser);

                // Windows registry.
                WindowsRegistry.SaveLogonDate();

                // Reload user access from backend (applies role changes made in Admin Tools).
                Task.Run(async () => await AccessManagement.RefreshUserAccessFromServer()).GetAwaiter().GetResult();

                // Update ribbon visibility based on loaded user access
                renraraPlugin.MenuManager.UpdateMenuVisibilityBasedOnUserAccess();

                // Ignore lets the caller tell a deactivated account apart from a full logon (OK)
                // and from a switch to registration (Abort).
                if (!this.LoggedOnUser.IsActive)
                {
                    // Logon success but user account inactive
                    MessageBox.Show(
                        "You have logged on successfully but your account is deactivated.",
                        "Partial Logon Success",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);

                    this.DialogResult = DialogResult.Ignore;
                    return;
                }

                // Logon success.
                renraraPlugin.LoggedOnUser = AccountManagement.RegistrationInfo;

                MessageBox.Show(
                    "You have logged on successfully",
                    "Logon Success",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                // Setting DialogResult on a form shown with ShowDialog closes it.
                this.DialogResult = DialogResult.OK;
            }
            else if (returnResult == Autodesk.Revit.UI.Result.Failed)
            {
                MessageBox.Show(
                    "Logon failed. Please check email address and password.",
                    "Logon Failed",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else if (returnResult == Autodesk.Revit.UI.Result.Cancelled)
            {
                this.DialogResult = DialogResult.Abort; //(switching to register scren)
            }
        }
        catch (Exception ex)
        {
            // Exceptions are only logged. No message is shown, DialogResult is unchanged and the
            // dialog stays open.
            ObjectLite.RevitLogger.Log("Logon Error", ex);
        }
        finally
        {
            // Runs on every path, including the early returns inside the try.
            this.Cursor = Cursors.Default;
        }
    }

    private void llCancelRegister_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Clicking the eye glyph unmasks the password and removes the button, so the text stays
    /// visible until the form is reopened.
    /// </summary>
    private void txtUserPassword_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
        this.txtUserPassword.Properties.PasswordChar = '\0';
        this.txtUserPassword.Properties.Buttons.Clear();
    }

    /// <summary>
    /// Needs an email and an integer country value, because ResetPassword is built from both.
    /// </summary>
    private void llForgotPassword_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        if (string.IsNullOrEmpty(this.txtEmail.Text))
        {
            MessageBox.Show(
                "Please enter your email address before clicking Forgot Password.",
                "No Email Address provided",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);

            return;
        }

        // The pattern fails when SelectedValue is null or not an int, for example when the combo
        // was never bound.
        if (!(this.cmbCountry.SelectedValue is int countryID))
        {
            MessageBox.Show(
                "Please select your country before clicking Forgot Password.",
                "No Country selected",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);

            return;
        }

        // A non-cancelled reset that leaves AccountManagement logged on closes this dialog with OK
        // and the stored registration. In any other case the logon form stays open.
        using (var oResetPassword = new ResetPassword(this.txtEmail.Text, countryID))
        {
            var oResult = oResetPassword.ShowDialog();

            if (oResult == DialogResult.Cancel)
            {
                return;
            }

            if (AccountManagement.IsLoggedOn)
            {
                this.LoggedOnUser = AccountManagement.RegistrationInfo;
                this.DialogResult = DialogResult.OK;
            }
        }
    }
    #endregion Event Handlers

    /// <summary>
    /// Filled by PopulateCountryCombo. The logon, selection and reset paths look entries up in this
    /// list by CountryIdx. It is hidden from designer serialisation.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    internal List<ObjectLite.Country> Countries { get; set; }

    /// <summary>
    /// Checks the cached AccountManagement.Countries only as a sign that services are reachable.
    /// When the cache is empty or null, the combo is left unbound. Otherwise the list is fetched
    /// again.
    /// </summary>
    private void Logon_Load(object sender, EventArgs e)
    {
        try
        {
            if (AccountManagement.Countries == null
                || AccountManagement.Countries.Count == 0)
            {
                MessageBox.Show(
                    "There is a problem with the Logon screen. Services appear to be down.\n\nPlease try again later.",
                    "Logon Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            PopulateCountryCombo(false);
        }
        catch (Exception ex)
        {
            ObjectLite.RevitLogger.Log("Error loading Logon Screen", ex);
        }
    }

    /// <summary>
    /// SelectedIndexChanged is detached while the data source and selection are set, because both
    /// raise it and the handler would rewrite RegistrationInfo's country. The finally block
    /// attaches it again once, whatever happens.
    /// </summary>
    private void PopulateCountryCombo(bool includeDEVandDEM)
    {
        try
        {
            // Remove event handler while setting datasource
            this.cmbCountry.SelectedIndexChanged -= this.cmbCountry_SelectedIndexChanged;

            // Attempt to refresh the countries to take into account any added
            this.Countries = Task.Run(() => ServiceClient.GetCountries().GetAwaiter().GetResult()).Result;

            // A stored registration whose code is DEV, DEM or GLO always sees those entries. When
            // RegistrationInfo is null, Contains(null) is false.
            if (new List<string> { "DEV", "DEM", "GLO" }.Contains(AccountManagement.RegistrationInfo?.CountryCode))
            {
                includeDEVandDEM = true;
            }

            // FindIndex returns the first match, so only one entry per code is removed.
            if (!includeDEVandDEM)
            {
                // Remove any Development or Demo country entries
                var devCountryIdx = this.Countries.FindIndex(check => check.CountryCode == "DEV");

                if (devCountryIdx > -1)
                {
                    this.Countries.RemoveAt(devCountryIdx);
                }

                var demCountryIdx = this.Countries.FindIndex(check => check.CountryCode == "DEM");

                if (demCountryIdx > -1)
                {
                    this.Countries.RemoveAt(demCountryIdx);
                }

                var gloCountryIdx = this.Countries.FindIndex(check => check.CountryCode == "GLO");

                if (gloCountryIdx > -1)
                {
                    this.Countries.RemoveAt(gloCountryIdx);
                }
            }

            // With ValueMember set to CountryIdx, SelectedValue is the country's integer id, which
            // the cast in the handlers depends on.
            this.cmbCountry.DisplayMember = "CountryName";
            this.cmbCountry.ValueMember = "CountryIdx";
            // ToList creates a separate sorted list, so combo positions no longer match the
            // positions in Countries.
            this.cmbCountry.DataSource = this.Countries.OrderBy(match => match.CountryName).ToList();

            try
            {
                // Check whether logged on user exists, and country can be found
                var countryDefaultIndex = (this.cmbCountry.DataSource as List<ObjectLite.Country>).FindIndex(match => match.CountryIdx == AccountManagement.RegistrationInfo?.CountryIdx);

                // Preselection order: the stored registration's country first, then the
                // constructor's CountryID if it is above zero. For example, with no stored
                // registration and CountryID 0, neither branch runs and the combo keeps its own
                // default selection.
                if (countryDefaultIndex > -1)
                {
                    this.cmbCountry.SelectedIndex = countryDefaultIndex;
                }
                else if (this.CountryID > 0)
                {
                    // If not show selected country.
                    countryDefaultIndex = (this.cmbCountry.DataSource as List<ObjectLite.Country>)
                                          .FindIndex(match => match.CountryIdx == this.CountryID);

                    if (countryDefaultIndex > -1)
                    {
                        this.cmbCountry.SelectedIndex = countryDefaultIndex;
                    }
                }
            }
            catch
            {
                // Eat exception
            }
        }
        catch
        {
            // N/A. not important.
        }
        finally
        {
            // Add event handler back
            this.cmbCountry.SelectedIndexChanged += this.cmbCountry_SelectedIndexChanged;
        }
    }

    /// <summary>
    /// Handle country manual update change of service.
    /// </summary>
    private void cmbCountry_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Fires only for user changes, because PopulateCountryCombo detaches this handler while
        // binding.
        var countryID = (int)this.cmbCountry.SelectedValue;
        var index = this.Countries.FindIndex(match => match.CountryIdx == countryID);

        if (index == -1)
        {
            return;
        }

        // With no stored registration there is nothing to update. The logon click applies the
        // chosen country itself.
        if (AccountManagement.RegistrationInfo == null)
        {
            return;
        }

        // Changes the shared RegistrationInfo in place and re-initialises Services, so a new
        // choice redirects services even before a logon attempt.
        AccountManagement.RegistrationInfo.CountryIdx = this.Countries[index].CountryIdx;
        AccountManagement.RegistrationInfo.CountryName = this.Countries[index].CountryName;
        AccountManagement.RegistrationInfo.CountryCode = this.Countries[index].CountryCode;
        AccountManagement.RegistrationInfo.ServiceURL = this.Countries[index].ServiceURL;
        AccountManagement.RegistrationInfo.BIMServiceURL = this.Countries[index].BIMServiceURL;
        AccountManagement.RegistrationInfo.CombinedBIMServiceURL = this.Countries[index].CombinedBIMServiceURL;
        AccountManagement.RegistrationInfo.TokenVerificationURL = this.Countries[index].TokenVerificationURL;
        AccountManagement.RegistrationInfo.APIURL = this.Countries[index].APIURL;
        AccountManagement.RegistrationInfo.FileURL = this.Countries[index].FileURL;

        Services.Initialize(this.Countries[index].CountryCode);
    }

    /// <summary>
    /// KeyPreview is set in InitializeComponent, so these keys reach the form whichever control has
    /// focus.
    /// </summary>
    private void Logon_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control && e.Alt && e.KeyCode == Keys.L)
        {
            // Ctrl+Alt+L fetches the list again with the DEV, DEM and GLO entries kept.
            this.PopulateCountryCombo(true);
        }

        if (e.KeyCode == Keys.Enter)
        {
            // Enter runs the logon handler directly, with the form as sender.
            this.btnLogon_Click(sender, EventArgs.Empty);
        }
    }

    #region Designer

    /// <summary>
    /// Releases the components container, which owns the tooltip.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the controls and wires every handler. SelectedIndexChanged is attached here first,
    /// so PopulateCountryCombo must detach it before rebinding.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        var editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
        var serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
        var serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
        var serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
        var serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
        this.lblPassword = new LabelControl();
        this.labelControl10 = new LabelControl();
        this.btnLogon = new SimpleButton();
        this.llCancelRegister = new LinkLabel();
        this.txtUserPassword = new ButtonEdit();
        this.txtEmail = new TextEdit();
        this.llForgotPassword = new LinkLabel();
        this.ttLogon = new ToolTip(this.components);
        this.labelControl1 = new LabelControl();
        this.cmbCountry = new ComboBox();
        ((ISupportInitialize)this.txtUserPassword.Properties).BeginInit();
        ((ISupportInitialize)this.txtEmail.Properties).BeginInit();
        this.SuspendLayout();
        //
        // lblPassword
        //
        this.lblPassword.Appearance.Font = new Font("Arial Unicode MS", 10F);
        this.lblPassword.Appearance.ForeColor = Color.FromArgb(0, 53, 148);
        this.lblPassword.Appearance.Options.UseFont = true;
        this.lblPassword.Appearance.Options.UseForeColor = true;
        this.lblPassword.Location = new Point(14, 112);
        this.lblPassword.Name = "lblPassword";
        this.lblPassword.Size = new Size(65, 18);
        this.lblPassword.TabIndex = 26;
        this.lblPassword.Text = "Password :";
        //
        // labelControl10
        //
        this.labelControl10.Appearance.Font = new Font("Arial Unicode MS", 10F);
        this.labelControl10.Appearance.ForeColor = Color.FromArgb(0, 53, 148);
        this.labelControl10.Appearance.Options.UseFont = true;
        this.labelControl10.Appearance.Options.UseForeColor = true;
        this.labelControl10.Location = new Point(14, 62);
        this.labelControl10.Name = "labelControl10";
        this.labelControl10.Size = new Size(93, 18);
        this.labelControl10.TabIndex = 24;
        this.labelControl10.Text = "Email Address :";
        //
        // btnLogon
        //
        this.btnLogon.Appearance.BackColor = Color.FromArgb(0, 53, 148);
        this.btnLogon.Appearance.Font = new Font("Arial Unicode MS", 12F, FontStyle.Bold);
        this.btnLogon.Appearance.ForeColor = Color.White;
        this.btnLogon.Appearance.Options.UseBackColor = true;
        this.btnLogon.Appearance.Options.UseFont = true;
        this.btnLogon.Appearance.Options.UseForeColor = true;
        this.btnLogon.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
        this.btnLogon.Cursor = Cursors.Hand;
        this.btnLogon.Location = new Point(63, 202);
        this.btnLogon.Name = "btnLogon";
        this.btnLogon.Size = new Size(254, 43);
        this.btnLogon.TabIndex = 28;
        this.btnLogon.Text = "Logon";
        this.btnLogon.Click += this.btnLogon_Click;
        //
        // llCancelRegister
        //
        this.llCancelRegister.AutoSize = true;
        this.llCancelRegister.Font = new Font("Arial Unicode MS", 12F, FontStyle.Bold);
        this.llCancelRegister.LinkBehavior = LinkBehavior.NeverUnderline;
        this.llCancelRegister.LinkColor = Color.FromArgb(0, 53, 148);
        this.llCancelRegister.Location = new Point(157, 258);
        this.llCancelRegister.Name = "llCancelRegister";
        this.llCancelRegister.Size = new Size(66, 21);
        this.llCancelRegister.TabIndex = 29;
        this.llCancelRegister.TabStop = true;
        this.llCancelRegister.Text = "Cancel";
        this.llCancelRegister.LinkClicked += this.llCancelRegister_LinkClicked;
        //
        // txtUserPassword
        //
        this.txtUserPassword.Location = new Point(14, 136);
        this.txtUserPassword.Name = "txtUserPassword";
        editorButtonImageOptions1.Image = renrara.Revit.Plugin.Properties.Resources.show_16x16;
        this.txtUserPassword.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(
                DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph,
                "",
                -1,
                true,
                true,
                false,
                editorButtonImageOptions1,
                new DevExpress.Utils.KeyShortcut(Keys.None),
                serializableAppearanceObject1,
                serializableAppearanceObject2,
                serializableAppearanceObject3,
                serializableAppearanceObject4,
                "",
                null,
                null,
                DevExpress.Utils.ToolTipAnchor.Default)
        });
        this.txtUserPassword.Properties.PasswordChar = '*';
        this.txtUserPassword.Size = new Size(352, 24);
        this.txtUserPassword.TabIndex = 27;
        this.txtUserPassword.ButtonClick += this.txtUserPassword_ButtonClick;
        //
        // txtEmail
        //
        this.txtEmail.Location = new Point(14, 86);
        this.txtEmail.Name = "txtEmail";
        this.txtEmail.Size = new Size(352, 20);
        this.txtEmail.TabIndex = 25;
        //
        // llForgotPassword
        //
        this.llForgotPassword.AutoSize = true;
        this.llForgotPassword.Font = new Font("Arial Unicode MS", 12F);
        this.llForgotPassword.LinkBehavior = LinkBehavior.NeverUnderline;
        this.llForgotPassword.LinkColor = Color.FromArgb(0, 53, 148);
        this.llForgotPassword.Location = new Point(120, 163);
        this.llForgotPassword.Name = "llForgotPassword";
        this.llForgotPassword.Size = new Size(140, 21);
        this.llForgotPassword.TabIndex = 30;
        this.llForgotPassword.TabStop = true;
        this.llForgotPassword.Text = "Forgot Password?";
        this.ttLogon.SetToolTip(this.llForgotPassword, "Enter your Email Address above and click this link to be sent a temporary password.\r\nYou will need to change your password when you logon.");
        this.llForgotPassword.LinkClicked += this.llForgotPassword_LinkClicked;
        //
        // labelControl1
        //
        this.labelControl1.Appearance.Font = new Font("Arial Unicode MS", 10F);
        this.labelControl1.Appearance.ForeColor = Color.FromArgb(0, 53, 148);
        this.labelControl1.Appearance.Options.UseFont = true;
        this.labelControl1.Appearance.Options.UseForeColor = true;
        this.labelControl1.Location = new Point(14, 12);
        this.labelControl1.Name = "labelControl1";
        this.labelControl1.Size = new Size(53, 18);
        this.labelControl1.TabIndex = 31;
        this.labelControl1.Text = "Country :";
        //
        // cmbCountry
        //
        this.cmbCountry.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        this.cmbCountry.AutoCompleteSource = AutoCompleteSource.ListItems;
        this.cmbCountry.FormattingEnabled = true;
        this.cmbCountry.Location = new Point(14, 36);
        this.cmbCountry.Name = "cmbCountry";
        this.cmbCountry.Size = new Size(350, 21);
        this.cmbCountry.TabIndex = 32;
        this.cmbCountry.SelectedIndexChanged += this.cmbCountry_SelectedIndexChanged;
        //
        // Logon
        //
        this.Appearance.BackColor = Color.White;
        this.Appearance.Options.UseBackColor = true;
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(376, 284);
        this.Controls.Add(this.cmbCountry);
        this.Controls.Add(this.labelControl1);
        this.Controls.Add(this.llForgotPassword);
        this.Controls.Add(this.llCancelRegister);
        this.Controls.Add(this.btnLogon);
        this.Controls.Add(this.txtUserPassword);
        this.Controls.Add(this.lblPassword);
        this.Controls.Add(this.txtEmail);
        this.Controls.Add(this.labelControl10);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.IconOptions.Image = renrara.Revit.Plugin.Properties.Resources.Account_Icon_dark;
        this.KeyPreview = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "Logon";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "renrara Plugin Login";
        this.Load += this.Logon_Load;
        this.KeyDown += this.Logon_KeyDown;
        ((ISupportInitialize)this.txtUserPassword.Properties).EndInit();
        ((ISupportInitialize)this.txtEmail.Properties).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion Designer
}
