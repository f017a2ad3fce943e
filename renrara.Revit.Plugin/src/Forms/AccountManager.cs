using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using renrara.Revit.ObjectLite;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// The renrara account of the user (the Account command): the registration kept on this machine, and what can be done
    /// with it, as the account part of Forms.Options does it: register, activate or edit it (Forms.NewMain, which also
    /// changes the password), log on (Forms.Logon, which also resets a forgotten password) and sign out.
    /// </summary>
    public partial class AccountManager : XtraForm
    {
        public AccountManager()
        {
            InitializeComponent();
            DisplayAccount();
        }

        /// <summary>
        /// Shows the registration and its state, and names the account button after what it will do.
        /// </summary>
        private void DisplayAccount()
        {
            Registration registration = AccountManagement.RegistrationInfo;
            bool registered = AccountManagement.IsRegistrationValid(registration);

            lblName.Text = registered ? $"{registration.FirstName} {registration.LastName}" : string.Empty;
            lblEmail.Text = registered ? registration.EmailAddress : string.Empty;
            lblCompany.Text = registered ? registration.Practice : string.Empty;
            lblCountry.Text = registered ? registration.CountryName : string.Empty;

            if (!registered)
            {
                lblStatus.Text = "Not registered";
                btnEditAccount.Text = "Register Account";
            }
            else if (!WindowsRegistry.PluginActivationCodeProvided())
            {
                lblStatus.Text = "Awaiting activation";
                btnEditAccount.Text = "Activate Account";
            }
            else
            {
                lblStatus.Text = AccountManagement.IsLoggedOn ? "Activated - logged on" : "Activated - not logged on";
                btnEditAccount.Text = "Edit My Account Details";
            }

            btnSignOut.Enabled = registered;
        }

        private void btnEditAccount_Click(object sender, EventArgs e)
        {
            try
            {
                if (AccountManagement.SecurityAttemptsExceeded())
                {
                    MessageBox.Show(AccountManagement.SecurityMessage, "Security Issue", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!AccountManagement.IsRegistrationValid(AccountManagement.RegistrationInfo) || !WindowsRegistry.PluginActivationCodeProvided())
                {
                    if (AccountManagement.ManageAccount(this) == ManageAccountStatus.Reload)
                    {
                        AccountManagement.DeleteRegistration();
                    }
                    renraraPlugin.MenuManager.UpdateMenuVisibilityBasedOnUserAccess();
                    return;
                }

                if (!AccountManagement.IsLoggedOn && !AccountManagement.VisualLogon())
                {
                    return;
                }

                if (!AccountManagement.AllowEditCommand())
                {
                    MessageBox.Show("The edit account command is not available at this time.\nPlease try again later.", "Edit Account unavailable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    RevitLogger.LogInfo("Edit Account command has been disabled.");
                    return;
                }

                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Edit Account command has been executed and allowed.");
                using (NewMain frmManage = new NewMain(AccountManagement.RegistrationInfo))
                {
                    if (frmManage.ShowDialog(this) == DialogResult.Cancel)
                        return;

                    Services.Initialize(AccountManagement.RegistrationInfo.CountryCode);
                    if (!AccountManagement.UpdateRegistration(AccountManagement.RegistrationInfo))
                    {
                        MessageBox.Show("Your account details could not be saved.\nPlease try again later.", "Edit Account", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Account Manager - edit account", ex);
            }
            finally
            {
                DisplayAccount();
            }
        }

        private void btnLogon_Click(object sender, EventArgs e)
        {
            try
            {
                if (AccountManagement.SecurityAttemptsExceeded())
                {
                    MessageBox.Show(AccountManagement.SecurityMessage, "Security Issue", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                using (Logon logon = new Logon())
                {
                    DialogResult result = logon.ShowDialog(this);
                    if (result == DialogResult.Cancel)
                        return;

                    if (result == DialogResult.Abort)
                    {
                        // The service does not know the user (or has removed the account): register again.
                        AccountManagement.DeleteRegistration();
                        AccessManagement.RefreshUserAccess();
                        renraraPlugin.LoggedOnUser = null;
                    }
                    else
                    {
                        // The service says whether the account is activated; this machine follows it.
                        Registration registration = AccountManagement.RegistrationInfo;
                        if (registration.Activated != WindowsRegistry.PluginActivationCodeProvided())
                        {
                            WindowsRegistry.CreatePluginActivationCodeStore(registration, registration.Activated);
                            WindowsRegistry.SetLastCheckedDate();
                        }
                        renraraPlugin.LoggedOnUser = registration;
                    }
                    renraraPlugin.MenuManager.UpdateMenuVisibilityBasedOnUserAccess();
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Account Manager - logon", ex);
            }
            finally
            {
                DisplayAccount();
            }
        }

        private void btnSignOut_Click(object sender, EventArgs e)
        {
            try
            {
                AccountManagement.DeleteRegistration();
                AccountManagement.RefreshRegistration();
                AccessManagement.RefreshUserAccess();
                renraraPlugin.LoggedOnUser = null;

                renraraPlugin.MenuManager.UpdateMenuVisibilityBasedOnUserAccess();
                DisplayAccount();

                MessageBox.Show("You have been signed out.\nDefault access to renrara functions have been provided.\n\nPlease sign in to access your account.", "Signed Out", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error occurred while signing out. Please try again.", "Sign Out Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                RevitLogger.Log("Sign Out error", ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}
