namespace renrara.Revit.Plugin.Forms
{
    partial class FloorPlanAndScheduleExport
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
            this.btnFloorPlans = new System.Windows.Forms.Button();
            this.lblFloorPlans = new DevExpress.XtraEditors.LabelControl();
            this.btnSchedules = new System.Windows.Forms.Button();
            this.lblSchedules = new DevExpress.XtraEditors.LabelControl();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnFloorPlans
            // 
            this.btnFloorPlans.Location = new System.Drawing.Point(12, 14);
            this.btnFloorPlans.Name = "btnFloorPlans";
            this.btnFloorPlans.Size = new System.Drawing.Size(110, 24);
            this.btnFloorPlans.TabIndex = 0;
            this.btnFloorPlans.Text = "Floor plans...";
            this.btnFloorPlans.Click += new System.EventHandler(this.btnFloorPlans_Click);
            // 
            // lblFloorPlans
            // 
            this.lblFloorPlans.Location = new System.Drawing.Point(130, 19);
            this.lblFloorPlans.Name = "lblFloorPlans";
            this.lblFloorPlans.TabIndex = 1;
            // 
            // btnSchedules
            // 
            this.btnSchedules.Location = new System.Drawing.Point(12, 44);
            this.btnSchedules.Name = "btnSchedules";
            this.btnSchedules.Size = new System.Drawing.Size(110, 24);
            this.btnSchedules.TabIndex = 2;
            this.btnSchedules.Text = "Schedules...";
            this.btnSchedules.Click += new System.EventHandler(this.btnSchedules_Click);
            // 
            // lblSchedules
            // 
            this.lblSchedules.Location = new System.Drawing.Point(130, 49);
            this.lblSchedules.Name = "lblSchedules";
            this.lblSchedules.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(364, 86);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 26);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(454, 86);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 26);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            // 
            // FloorPlanAndScheduleExport
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(550, 124);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblSchedules);
            this.Controls.Add(this.btnSchedules);
            this.Controls.Add(this.lblFloorPlans);
            this.Controls.Add(this.btnFloorPlans);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FloorPlanAndScheduleExport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Floor Plans and Schedules";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnFloorPlans;
        private DevExpress.XtraEditors.LabelControl lblFloorPlans;
        private System.Windows.Forms.Button btnSchedules;
        private DevExpress.XtraEditors.LabelControl lblSchedules;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
