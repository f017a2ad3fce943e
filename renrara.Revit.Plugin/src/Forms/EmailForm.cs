using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// An error report to renrara support: the user may add to it, then it is handed to the user's e-mail program.
    /// </summary>
    public partial class EmailForm : DevExpress.XtraEditors.XtraForm
    {
        internal const string SupportAddress = "support@bim-help.example";

        public EmailForm()
        {
            InitializeComponent();
        }

        public EmailForm(UIApplication app, string subject, string body) : this()
        {
            txtTo.Text = SupportAddress;
            txtSubject.Text = subject;
            txtBody.Text = body + "Revit: " + app?.Application?.VersionNumber + Environment.NewLine + "renrara: " + typeof(EmailForm).Assembly.GetName().Version;
        }

        /// <summary>
        /// The mailto: link of the message.
        /// </summary>
        internal string MailTo
        {
            get { return $"mailto:{txtTo.Text}?subject={Uri.EscapeDataString(txtSubject.Text)}&body={Uri.EscapeDataString(txtBody.Text)}"; }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo(MailTo) { UseShellExecute = true });
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("EmailForm - Send", ex);
                Clipboard.SetText(txtBody.Text);
                MessageBox.Show($"Your e-mail program could not be started. The message has been copied; please send it to {txtTo.Text}.", "Unable to send", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
