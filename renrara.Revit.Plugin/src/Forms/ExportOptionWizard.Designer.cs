namespace renrara.Revit.Plugin.Forms
{
    partial class ExportOptionWizard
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
            this.lblOpenings = new DevExpress.XtraEditors.LabelControl();
            this.cbxAllOpenings = new System.Windows.Forms.CheckBox();
            this.clbOpenings = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.lblParameters = new DevExpress.XtraEditors.LabelControl();
            this.cbxAllParameters = new System.Windows.Forms.CheckBox();
            this.clbParameters = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.cbxDirect = new System.Windows.Forms.CheckBox();
            this.btnFloorPlans = new System.Windows.Forms.Button();
            this.lblFloorPlans = new DevExpress.XtraEditors.LabelControl();
            this.btnSchedules = new System.Windows.Forms.Button();
            this.lblSchedules = new DevExpress.XtraEditors.LabelControl();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.clbOpenings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbParameters)).BeginInit();
            this.SuspendLayout();
            // 
            // lblOpenings
            // 
            this.lblOpenings.Location = new System.Drawing.Point(12, 14);
            this.lblOpenings.Name = "lblOpenings";
            this.lblOpenings.TabIndex = 0;
            this.lblOpenings.Text = "1. Openings to export";
            // 
            // cbxAllOpenings
            // 
            this.cbxAllOpenings.Checked = true;
            this.cbxAllOpenings.Location = new System.Drawing.Point(300, 10);
            this.cbxAllOpenings.Name = "cbxAllOpenings";
            this.cbxAllOpenings.Size = new System.Drawing.Size(72, 22);
            this.cbxAllOpenings.TabIndex = 1;
            this.cbxAllOpenings.Text = "All";
            this.cbxAllOpenings.CheckedChanged += new System.EventHandler(this.cbxAllOpenings_CheckedChanged);
            // 
            // clbOpenings
            // 
            this.clbOpenings.CheckOnClick = true;
            this.clbOpenings.Location = new System.Drawing.Point(12, 36);
            this.clbOpenings.Name = "clbOpenings";
            this.clbOpenings.Size = new System.Drawing.Size(360, 340);
            this.clbOpenings.TabIndex = 2;
            // 
            // lblParameters
            // 
            this.lblParameters.Location = new System.Drawing.Point(388, 14);
            this.lblParameters.Name = "lblParameters";
            this.lblParameters.TabIndex = 3;
            this.lblParameters.Text = "2. Parameters to export";
            // 
            // cbxAllParameters
            // 
            this.cbxAllParameters.Checked = true;
            this.cbxAllParameters.Location = new System.Drawing.Point(676, 10);
            this.cbxAllParameters.Name = "cbxAllParameters";
            this.cbxAllParameters.Size = new System.Drawing.Size(72, 22);
            this.cbxAllParameters.TabIndex = 4;
            this.cbxAllParameters.Text = "All";
            this.cbxAllParameters.CheckedChanged += new System.EventHandler(this.cbxAllParameters_CheckedChanged);
            // 
            // clbParameters
            // 
            this.clbParameters.CheckOnClick = true;
            this.clbParameters.Location = new System.Drawing.Point(388, 36);
            this.clbParameters.Name = "clbParameters";
            this.clbParameters.Size = new System.Drawing.Size(360, 340);
            this.clbParameters.TabIndex = 5;
            // 
            // cbxDirect
            // 
            this.cbxDirect.Location = new System.Drawing.Point(12, 386);
            this.cbxDirect.Name = "cbxDirect";
            this.cbxDirect.Size = new System.Drawing.Size(360, 22);
            this.cbxDirect.TabIndex = 6;
            this.cbxDirect.Text = "3. Send directly to renrara";
            // 
            // btnFloorPlans
            // 
            this.btnFloorPlans.Location = new System.Drawing.Point(30, 412);
            this.btnFloorPlans.Name = "btnFloorPlans";
            this.btnFloorPlans.Size = new System.Drawing.Size(110, 24);
            this.btnFloorPlans.TabIndex = 7;
            this.btnFloorPlans.Text = "Floor plans...";
            this.btnFloorPlans.Click += new System.EventHandler(this.btnFloorPlans_Click);
            // 
            // lblFloorPlans
            // 
            this.lblFloorPlans.Location = new System.Drawing.Point(148, 417);
            this.lblFloorPlans.Name = "lblFloorPlans";
            this.lblFloorPlans.TabIndex = 8;
            // 
            // btnSchedules
            // 
            this.btnSchedules.Location = new System.Drawing.Point(30, 442);
            this.btnSchedules.Name = "btnSchedules";
            this.btnSchedules.Size = new System.Drawing.Size(110, 24);
            this.btnSchedules.TabIndex = 9;
            this.btnSchedules.Text = "Schedules...";
            this.btnSchedules.Click += new System.EventHandler(this.btnSchedules_Click);
            // 
            // lblSchedules
            // 
            this.lblSchedules.Location = new System.Drawing.Point(148, 447);
            this.lblSchedules.Name = "lblSchedules";
            this.lblSchedules.TabIndex = 10;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(574, 480);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 26);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "Export";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(664, 480);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 26);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            // 
            // ExportOptionWizard
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(760, 518);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblSchedules);
            this.Controls.Add(this.btnSchedules);
            this.Controls.Add(this.lblFloorPlans);
            this.Controls.Add(this.btnFloorPlans);
            this.Controls.Add(this.cbxDirect);
            this.Controls.Add(this.clbParameters);
            this.Controls.Add(this.cbxAllParameters);
            this.Controls.Add(this.lblParameters);
            this.Controls.Add(this.clbOpenings);
            this.Controls.Add(this.cbxAllOpenings);
            this.Controls.Add(this.lblOpenings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportOptionWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export Openings";
            this.Load += new System.EventHandler(this.ExportOptionWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.clbOpenings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbParameters)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblOpenings;
        private System.Windows.Forms.CheckBox cbxAllOpenings;
        private DevExpress.XtraEditors.CheckedListBoxControl clbOpenings;
        private DevExpress.XtraEditors.LabelControl lblParameters;
        private System.Windows.Forms.CheckBox cbxAllParameters;
        private DevExpress.XtraEditors.CheckedListBoxControl clbParameters;
        private System.Windows.Forms.CheckBox cbxDirect;
        private System.Windows.Forms.Button btnFloorPlans;
        private DevExpress.XtraEditors.LabelControl lblFloorPlans;
        private System.Windows.Forms.Button btnSchedules;
        private DevExpress.XtraEditors.LabelControl lblSchedules;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
