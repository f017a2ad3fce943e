namespace renrara.Revit.Plugin.Forms
{
    partial class ExportOptions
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblDocuments = new DevExpress.XtraEditors.LabelControl();
            this.clbDocuments = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.lblViews = new DevExpress.XtraEditors.LabelControl();
            this.clbViews = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.lblPhase = new DevExpress.XtraEditors.LabelControl();
            this.cbPhase = new System.Windows.Forms.ComboBox();
            this.lblWorksets = new DevExpress.XtraEditors.LabelControl();
            this.clbWorksets = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clbDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbViews)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbWorksets)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 354);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(524, 46);
            this.panel2.TabIndex = 9;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(336, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 26);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(428, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 26);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfo.Location = new System.Drawing.Point(0, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.lblInfo.Size = new System.Drawing.Size(524, 26);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Choose the openings to export. The choice is kept with the project.";
            // 
            // lblDocuments
            // 
            this.lblDocuments.Location = new System.Drawing.Point(12, 34);
            this.lblDocuments.Name = "lblDocuments";
            this.lblDocuments.TabIndex = 1;
            this.lblDocuments.Text = "Linked models (the active model is always included)";
            // 
            // clbDocuments
            // 
            this.clbDocuments.Location = new System.Drawing.Point(12, 54);
            this.clbDocuments.Name = "clbDocuments";
            this.clbDocuments.Size = new System.Drawing.Size(242, 130);
            this.clbDocuments.TabIndex = 2;
            // 
            // lblViews
            // 
            this.lblViews.Location = new System.Drawing.Point(270, 34);
            this.lblViews.Name = "lblViews";
            this.lblViews.TabIndex = 3;
            this.lblViews.Text = "Only the openings in these views (none: all)";
            // 
            // clbViews
            // 
            this.clbViews.Location = new System.Drawing.Point(270, 54);
            this.clbViews.Name = "clbViews";
            this.clbViews.Size = new System.Drawing.Size(242, 130);
            this.clbViews.TabIndex = 4;
            // 
            // lblPhase
            // 
            this.lblPhase.Location = new System.Drawing.Point(12, 196);
            this.lblPhase.Name = "lblPhase";
            this.lblPhase.TabIndex = 5;
            this.lblPhase.Text = "Phase created";
            // 
            // cbPhase
            // 
            this.cbPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPhase.Location = new System.Drawing.Point(12, 216);
            this.cbPhase.Name = "cbPhase";
            this.cbPhase.Size = new System.Drawing.Size(242, 21);
            this.cbPhase.TabIndex = 6;
            // 
            // lblWorksets
            // 
            this.lblWorksets.Location = new System.Drawing.Point(270, 196);
            this.lblWorksets.Name = "lblWorksets";
            this.lblWorksets.TabIndex = 7;
            this.lblWorksets.Text = "Only these worksets (none: all)";
            // 
            // clbWorksets
            // 
            this.clbWorksets.Location = new System.Drawing.Point(270, 216);
            this.clbWorksets.Name = "clbWorksets";
            this.clbWorksets.Size = new System.Drawing.Size(242, 130);
            this.clbWorksets.TabIndex = 8;
            // 
            // ExportOptions
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(524, 400);
            this.Controls.Add(this.clbWorksets);
            this.Controls.Add(this.lblWorksets);
            this.Controls.Add(this.cbPhase);
            this.Controls.Add(this.lblPhase);
            this.Controls.Add(this.clbViews);
            this.Controls.Add(this.lblViews);
            this.Controls.Add(this.clbDocuments);
            this.Controls.Add(this.lblDocuments);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export Options";
            this.Load += new System.EventHandler(this.ExportOptions_Load);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.clbDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbViews)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbWorksets)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblInfo;
        private DevExpress.XtraEditors.LabelControl lblDocuments;
        private DevExpress.XtraEditors.CheckedListBoxControl clbDocuments;
        private DevExpress.XtraEditors.LabelControl lblViews;
        private DevExpress.XtraEditors.CheckedListBoxControl clbViews;
        private DevExpress.XtraEditors.LabelControl lblPhase;
        private System.Windows.Forms.ComboBox cbPhase;
        private DevExpress.XtraEditors.LabelControl lblWorksets;
        private DevExpress.XtraEditors.CheckedListBoxControl clbWorksets;
    }
}
