/*
 * Runs a password-reset flow in a dialog. Requesting a code builds a Registration from the stored
 * email, country and a fresh machine fingerprint, and fills in the user ID from the cached account
 * info or the service. It then asks the service to email a reset code and records the send time in
 * challengeCodeSent. Typing a code enables the reset button, which opens the UserPassword dialog
 * in reset mode. Resending is blocked until five minutes have passed since the last send.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using renrara.Revit.ObjectLite;
using renrara.Revit.Management;

namespace renrara.Revit.Plugin
{
    public partial class ResetPassword : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Starts at DateTime.MinValue, so the resend throttle lets calls through until a request
        /// sets it.
        /// </summary>
        private DateTime challengeCodeSent;
        public ResetPassword()
        {
            InitializeComponent();
            // Hooks a static DevExpress event so that errors flagged with ErrorType.User1 show the
            // custom "Default" icon instead of a stock one.
            DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider.GetErrorIcon += DXErrorProvider_GetErrorIcon;
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so the designer controls and the icon
        /// hook exist before the values are stored.
        /// </summary>
        public ResetPassword(string emailAddress, int countryID):this()
        {
            this.Email = emailAddress;
            this.CountryID = countryID;
        }
        private string Email { get;set; }
        private int CountryID { get; set; }
        private void DXErrorProvider_GetErrorIcon(DevExpress.XtraEditors.DXErrorProvider.GetErrorIconEventArgs e)
        {
            if (e.ErrorType == DevExpress.XtraEditors.DXErrorProvider.ErrorType.User1)
                e.ErrorIcon = renrara.Revit.Plugin.Properties.Resources.Default_16x16;
        }
        private void btnRequest_Click(object sender, EventArgs e)
        {
            Registration reg = new Registration()
            {
                MachineIdentifier = FingerPrint.NewValue()
                , EmailAddress = Email
                , CountryIdx = CountryID
            };
            // Takes the user ID from the cached registration when one with a positive ID is
            // present.
            if (AccountManagement.RegistrationInfo != null && AccountManagement.RegistrationInfo.UserID > 0)
            {
                reg.UserID = AccountManagement.RegistrationInfo.UserID;
            }

            if (reg.UserID <= 0)
            {
                // Otherwise asks the service to look up the user, and stops with an error if no
                // positive ID comes back.
                if (AccountManagement.RegistrationInfo == null || AccountManagement.RegistrationInfo?.UserID <= 0)
                {
                    // Runs the service call on the thread pool and blocks the UI thread until it
                    // returns.
                    var registration = Task.Run(() => ServiceClient.GetUserInfo(Encryption.SerializeAndEncrypt(reg))).GetAwaiter().GetResult();
                    if (registration == null || registration.UserID <= 0)
                    {
                        System.Windows.Forms.MessageBox.Show("User Identification not present, unable to request Challenge Code.", "Missing User Identification", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    reg.UserID = registration.UserID;
                }
            }

            // The returned string is only checked for emptiness here; its content is not used.
            var header = Task.Run(() => ServiceClient.ResetAccountPassword(Encryption.SerializeAndEncrypt(reg)).GetAwaiter().GetResult()).Result;
            challengeCodeSent = DateTime.Now;
            if (string.IsNullOrEmpty(header))
            {
                System.Windows.Forms.MessageBox.Show("Empty challenge code returned from Server.\nPlease contact support", "Unknown Issue", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Moves the send time five minutes back so that Resend passes its throttle check
                // right away after an empty reply.
                challengeCodeSent = DateTime.Now.AddMinutes(-5);
                return;
            }
            System.Windows.Forms.MessageBox.Show("An email has been sent to the registered email address with a Reset Code. Please type this code in the field below.", "Reset Code sent", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // After a successful send, only Resend stays available for further requests.
            this.btnRequest.Enabled = false;
            this.btnResend.Enabled = true;
        }

        /// <summary>
        /// Copies the text into a SecureString only to test its length. Any non-empty input counts
        /// as entered and enables reset; empty input shows a critical error.
        /// </summary>
        private void txtChallenge_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                System.Security.SecureString passwordSs = new System.Security.SecureString();
                string text = this.txtChallenge.Text;
                for (int i = 0; i < text.Length; i++)
                {
                    char c = text[i];
                    passwordSs.AppendChar(c);
                }
                // the service checks the code when the password is reset; it does not send the code back
                if (passwordSs.Length > 0)
                {
                    this.epReset.SetError(txtChallenge, "Code entered", DevExpress.XtraEditors.DXErrorProvider.ErrorType.User1);
                    this.btnResetPassword.Enabled = true;
                    this.btnResend.Enabled = false;
                }
                else
                {
                    this.epReset.SetError(txtChallenge, "Invalid Code", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                    this.btnResetPassword.Enabled = false;
                    this.btnResend.Enabled = false;
                }
            }
            catch { }
        }
        private void btnResetPassword_Click(object sender, EventArgs e)
        {
            // Builds a new Registration without a user ID and passes the typed code on to the
            // UserPassword dialog.
            var reg = new Registration();
            reg.EmailAddress = Email;
            reg.CountryIdx = CountryID;
            reg.MachineIdentifier = FingerPrint.NewValue();
            reg.ChallengeCode = this.txtChallenge.Text;
            // This form closes with OK only when the password dialog itself returns OK.
            using(UserPassword up = new UserPassword(reg, isReset: true)) { if (up.ShowDialog() == DialogResult.OK) this.DialogResult = DialogResult.OK; }
        }

        private void llCancelRegister_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnResend_Click(object sender, EventArgs e)
        {
            // Example: with a code sent at minute 0, a click at minute 3 gives now−5 = minute −2,
            // which is earlier than the send time, so it is blocked. At minute 6, now−5 = minute
            // 1, which is not earlier, so the request goes ahead.
            if(DateTime.Now.AddMinutes(-5) < challengeCodeSent)
            {
                System.Windows.Forms.MessageBox.Show($"Please give the email at least 5 minutes to reach you.\nYou can send the Reset Code again shortly.", "Resend Reset Code", MessageBoxButtons.OK);
                return;
            }
            btnRequest_Click(sender, e);
        }

        private void ResetPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter submits the reset only once a code has been typed and the button has been
            // enabled.
            if(e.KeyCode == Keys.Return)
            {
                if(this.btnResetPassword.Enabled)
                {
                    btnResetPassword_Click(sender, e);
                }
            }
        }
    }
}
