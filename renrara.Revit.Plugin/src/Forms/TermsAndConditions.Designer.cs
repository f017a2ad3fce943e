namespace renrara.Revit.Plugin.Forms
{
    partial class TermsAndConditions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbxTerms = new DevExpress.XtraEditors.CheckEdit();
            this.cbxPrivacy = new DevExpress.XtraEditors.CheckEdit();
            this.tcDocuments = new DevExpress.XtraTab.XtraTabControl();
            this.tpTerms = new DevExpress.XtraTab.XtraTabPage();
            this.pdfTerms = new DevExpress.XtraPdfViewer.PdfViewer();
            this.tpPrivacy = new DevExpress.XtraTab.XtraTabPage();
            this.pdfPrivacy = new DevExpress.XtraPdfViewer.PdfViewer();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTerms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxPrivacy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcDocuments)).BeginInit();
            this.tcDocuments.SuspendLayout();
            this.tpTerms.SuspendLayout();
            this.tpPrivacy.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbxTerms
            // 
            this.cbxTerms.Location = new System.Drawing.Point(10, 12);
            this.cbxTerms.Name = "cbxTerms";
            this.cbxTerms.Properties.Caption = "I agree to the Terms and Conditions";
            this.cbxTerms.Size = new System.Drawing.Size(236, 20);
            this.cbxTerms.TabIndex = 1;
            // 
            // cbxPrivacy
            // 
            this.cbxPrivacy.Location = new System.Drawing.Point(252, 12);
            this.cbxPrivacy.Name = "cbxPrivacy";
            this.cbxPrivacy.Properties.Caption = "I agree to the Privacy Policy";
            this.cbxPrivacy.Size = new System.Drawing.Size(215, 20);
            this.cbxPrivacy.TabIndex = 2;
            // 
            // tcDocuments
            // 
            this.tcDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcDocuments.Appearance.Options.UseTextOptions = true;
            this.tcDocuments.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tcDocuments.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.True;
            this.tcDocuments.Location = new System.Drawing.Point(12, 12);
            this.tcDocuments.Name = "tcDocuments";
            this.tcDocuments.SelectedTabPage = this.tpTerms;
            this.tcDocuments.Size = new System.Drawing.Size(896, 601);
            this.tcDocuments.TabIndex = 3;
            this.tcDocuments.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpTerms,
            this.tpPrivacy});
            this.tcDocuments.TabPageWidth = 400;
            // 
            // tpTerms
            // 
            this.tpTerms.Appearance.Header.Options.UseTextOptions = true;
            this.tpTerms.Appearance.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tpTerms.Controls.Add(this.pdfTerms);
            this.tpTerms.Name = "tpTerms";
            this.tpTerms.Size = new System.Drawing.Size(894, 576);
            this.tpTerms.Text = "Terms and Conditions";
            // 
            // pdfTerms
            // 
            this.pdfTerms.AllowCommentFiltering = false;
            this.pdfTerms.AllowCommentSorting = false;
            this.pdfTerms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pdfTerms.Location = new System.Drawing.Point(0, 0);
            this.pdfTerms.Name = "pdfTerms";
            this.pdfTerms.NavigationPaneInitialVisibility = DevExpress.XtraPdfViewer.PdfNavigationPaneVisibility.Hidden;
            this.pdfTerms.NavigationPanePageVisibility = DevExpress.XtraPdfViewer.PdfNavigationPanePageVisibility.None;
            this.pdfTerms.ReadOnly = true;
            this.pdfTerms.Size = new System.Drawing.Size(894, 576);
            this.pdfTerms.TabIndex = 1;
            // 
            // tpPrivacy
            // 
            this.tpPrivacy.Appearance.Header.Options.UseTextOptions = true;
            this.tpPrivacy.Appearance.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tpPrivacy.Controls.Add(this.pdfPrivacy);
            this.tpPrivacy.Name = "tpPrivacy";
            this.tpPrivacy.Size = new System.Drawing.Size(894, 576);
            this.tpPrivacy.Text = "Privacy Policy";
            // 
            // pdfPrivacy
            // 
            this.pdfPrivacy.AllowCommentFiltering = false;
            this.pdfPrivacy.AllowCommentSorting = false;
            this.pdfPrivacy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pdfPrivacy.Location = new System.Drawing.Point(0, 0);
            this.pdfPrivacy.Name = "pdfPrivacy";
            this.pdfPrivacy.NavigationPaneInitialVisibility = DevExpress.XtraPdfViewer.PdfNavigationPaneVisibility.Hidden;
            this.pdfPrivacy.Size = new System.Drawing.Size(894, 576);
            this.pdfPrivacy.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.cbxTerms);
            this.pnlButtons.Controls.Add(this.cbxPrivacy);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 619);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(920, 46);
            this.pnlButtons.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(53)))), ((int)(((byte)(148)))));
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(806, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 26);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // TermsAndConditions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(920, 665);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.tcDocuments);
            this.IconOptions.Image = global::renrara.Revit.Plugin.Properties.Resources.AllAnnotations_Default_32x32_72;
            this.Name = "TermsAndConditions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Please review the updated Terms & Conditions; Privacy Policy";
            this.Load += new System.EventHandler(this.TermsAndConditions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cbxTerms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxPrivacy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcDocuments)).EndInit();
            this.tcDocuments.ResumeLayout(false);
            this.tpTerms.ResumeLayout(false);
            this.tpPrivacy.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.CheckEdit cbxTerms;
        private DevExpress.XtraEditors.CheckEdit cbxPrivacy;
        private DevExpress.XtraTab.XtraTabControl tcDocuments;
        private DevExpress.XtraTab.XtraTabPage tpTerms;
        private DevExpress.XtraPdfViewer.PdfViewer pdfTerms;
        private DevExpress.XtraTab.XtraTabPage tpPrivacy;
        private DevExpress.XtraPdfViewer.PdfViewer pdfPrivacy;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnOK;
    }
}
