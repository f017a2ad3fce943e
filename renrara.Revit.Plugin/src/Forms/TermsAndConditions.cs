using renrara.Chat.ObjectLibrary;
using renrara.Revit.ObjectLite;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using UIFramework;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// Defines the <see cref="TermsAndConditions" />
    /// </summary>
    public partial class TermsAndConditions : DevExpress.XtraEditors.XtraForm
    {
                  
        internal bool TermsAccepted => cbxTerms.Checked;

        internal bool PrivacyAccepted => cbxPrivacy.Checked;

        internal string TermsFilePath = System.IO.Path.Combine(Files.AssemblyDirectory, "renraraRevitPluginTermsAndConditionsJune2025.pdf");

        internal string PrivacyFilePath = System.IO.Path.Combine(Files.AssemblyDirectory, "renraraRevitPluginPrivacyPolicyJune2025.pdf");

        private bool TermsExist = false;

        private bool PrivacyExist = false;

        /// <summary>
        /// Gets or sets the Agreements
        /// </summary>
        internal List<RegistrationAgreement> Agreements { get; set; } = new List<RegistrationAgreement>();

        /// <summary>
        /// Initializes a new instance of the <see cref="TermsAndConditions"/> class.
        /// </summary>
        public TermsAndConditions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TermsAndConditions"/> class.
        /// </summary>
        /// <param name="agreements">The agreements<see cref="List{RegistrationAgreement}"/></param>
        /// <param name="selectTab">The selectTab<see cref="AgreementType"/></param>
        public TermsAndConditions(List<RegistrationAgreement> agreements, AgreementType selectTab, bool showCheckBoxes = true) : this()
        {
            Agreements = agreements;

            // Load the PDF documents.
            if (System.IO.File.Exists(TermsFilePath))
            {
                pdfTerms.LoadDocument(TermsFilePath);
                TermsExist = true;
            }

            if (System.IO.File.Exists(PrivacyFilePath))
            {
                pdfPrivacy.LoadDocument(PrivacyFilePath);
                PrivacyExist = true;
            }

            foreach (RegistrationAgreement ra in Agreements)
            {
                if (ra.AgreementType == AgreementType.Terms)
                {
                    cbxTerms.Checked = ra.AgreementExists;
                }

                if (ra.AgreementType == AgreementType.Privacy)
                {
                    cbxPrivacy.Checked = ra.AgreementExists;
                }
            }

            if (selectTab != AgreementType.None)
            {
                tcDocuments.SelectedTabPage = selectTab == AgreementType.Terms ? tpTerms : tpPrivacy;
            }
            cbxTerms.Visible = showCheckBoxes;
            cbxPrivacy.Visible = showCheckBoxes;
        }

        /// <summary>
        /// Defines the window load event handler.
        /// Downloads the terms and privacy policy documents if they are not already downloaded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event arguments.</param>
        private void TermsAndConditions_Load(object sender, EventArgs e)
        {
            bool bExistsTerms = false;
            bool bExistsPrivacy = false;

            // The terms and conditions should be downloaded from the service and saved to the local file location.
            if (!TermsExist)
            {
                // Find the register agreement for the terms and conditions.
                int termsIndex = Agreements.FindIndex(match => match.AgreementTypeID == (int)AgreementType.Terms);

                // Serialize and encrypt for API call.
                string json = Encryption.SerializeAndEncrypt(Agreements[termsIndex]);

                // call the web api on a different thread.
                byte[] bytes = System.Threading.Tasks.Task.Run(() => ServiceClient.GetAgreement(json)).Result;

                // this means file exists.
                if (bytes.Length > 0)
                {
                    // Write the bytes to the fille.
                    System.IO.File.WriteAllBytes(TermsFilePath, bytes);

                    // check to make sure it exists.
                    bExistsTerms = System.IO.File.Exists(TermsFilePath) && new System.IO.FileInfo(TermsFilePath).Length > 0;
                }
            }

            if (!PrivacyExist)
            {
                // find the register agreement for the privacy policy.
                int privacyIndex = Agreements.FindIndex(match => match.AgreementTypeID == (int)AgreementType.Privacy);

                // serialze and encrypt for API call
                string json = Encryption.SerializeAndEncrypt(Agreements[privacyIndex]);

                // call the web api on a different thread.
                byte[] bytes = System.Threading.Tasks.Task.Run(() => ServiceClient.GetAgreement(json)).Result;

                // this means file exists.
                if (bytes.Length > 0)
                {
                    // Write the bytes to the fille.
                    System.IO.File.WriteAllBytes(PrivacyFilePath, bytes);

                    // check to make sure it exists.
                    bExistsPrivacy = System.IO.File.Exists(PrivacyFilePath) && new System.IO.FileInfo(PrivacyFilePath).Length > 0;
                }
            }

            if (bExistsTerms)
            {
                pdfTerms.LoadDocument(TermsFilePath);
            }

            if (bExistsPrivacy)
            {
                pdfPrivacy.LoadDocument(PrivacyFilePath);
            }
        }

    
        /// <summary>
        /// Defines the event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // If these boolean checkboxes are not showing keep cancel.
            if (!cbxPrivacy.Visible && !cbxTerms.Visible)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }

            // Are the choices unchanged or not.
            bool exists = true;

            // Loop through and set the "exists" boolean. 
            foreach (RegistrationAgreement ra in Agreements)
            {
                if (ra.AgreementType == AgreementType.Terms)
                {
                    exists &= cbxTerms.Checked == ra.AgreementExists;
                }
                if (ra.AgreementType == AgreementType.Privacy)
                {
                    exists &= cbxPrivacy.Checked == ra.AgreementExists;
                }
            }

            // Nothing changed, just abort.
            if (exists)
            {
                DialogResult = DialogResult.Abort;
                return;
            }

            // Check if they accepted neither document.
            if (!cbxPrivacy.Checked && !cbxTerms.Checked)
            {
                XtraMessageBox.Show(
                    "You must accept the Terms and Conditions; Privacy Policy to continue.",
                    "Agreements",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
                DialogResult = DialogResult.Cancel;
                return;
            }

            // Check if they did not accept the terms.
            if (!cbxTerms.Checked)
            {
                XtraMessageBox.Show(
                    "You must accept the Terms and Conditions to continue.",
                    "Terms and Conditions",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
                DialogResult = DialogResult.Cancel;
                return;
            }

            // Check if they did not accept the privacy policy.
            if (!cbxPrivacy.Checked)
            {
                XtraMessageBox.Show(
                    "You must accept the Privacy Policy to continue.",
                    "Privacy Policy",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
                DialogResult = DialogResult.Cancel;
                return;
            }

            // Pull out by agreement types.
            RegistrationAgreement terms = Agreements.FirstOrDefault(match => match.AgreementType == AgreementType.Terms);
            RegistrationAgreement privacy = Agreements.FirstOrDefault(match => match.AgreementType == AgreementType.Privacy);

            // If the agreement exists and they have accepted it. Save.
            if (terms != null && cbxTerms.Checked)
            {
                // Set Date of Acceptance
                terms.AgreementDate = DateTime.Now;

                // update the api on a different thread. 
                bool retn = System.Threading.Tasks.Task.Run(() => ServiceClient.SaveAgreement(Encryption.SerializeAndEncrypt(terms))).Result;

                // Tell them we failed to update the terms.
                terms.AgreementExists = retn;
                if (!retn)
                {
                    XtraMessageBox.Show(
                        "Failed to save the Terms and Conditions agreement. Please try again.",
                        "Error",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }
            }

            // If the agreement exists and they have accepted it. Save.
            if (privacy != null && cbxPrivacy.Checked)
            {
                // Set Date of Acceptance
                privacy.AgreementDate = DateTime.Now;

                // update the api on a different thread. 
                bool retn = System.Threading.Tasks.Task.Run(() => ServiceClient.SaveAgreement(Encryption.SerializeAndEncrypt(privacy))).Result;

                // Tell them we failed to update the privacy policy.
                privacy.AgreementExists = retn;
                if (!retn)
                {
                    XtraMessageBox.Show(
                        "Failed to save the Privacy Policy agreement. Please try again.",
                        "Error",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    DialogResult = DialogResult.Cancel;
                    return;
                }
            }
            // HKCU update
            WindowsRegistry.SaveRegistrationAgreements();

            DialogResult = DialogResult.OK;
        }
    }
}
