namespace renrara.Revit.Plugin
{
    partial class Download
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
            this.lblText = new DevExpress.XtraEditors.LabelControl();
            this.pbFile = new DevExpress.XtraEditors.ProgressBarControl();
            this.pbTotal = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblItem = new DevExpress.XtraEditors.LabelControl();
            this.lblSpeed = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.Location = new System.Drawing.Point(12, 12);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(400, 16);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "Downloading...";
            // 
            // pbFile
            // 
            this.pbFile.Location = new System.Drawing.Point(12, 36);
            this.pbFile.Name = "pbFile";
            this.pbFile.Size = new System.Drawing.Size(400, 18);
            this.pbFile.TabIndex = 1;
            // 
            // pbTotal
            // 
            this.pbTotal.Location = new System.Drawing.Point(12, 62);
            this.pbTotal.Name = "pbTotal";
            this.pbTotal.Size = new System.Drawing.Size(400, 18);
            this.pbTotal.TabIndex = 2;
            // 
            // lblItem
            // 
            this.lblItem.Location = new System.Drawing.Point(12, 88);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(250, 16);
            this.lblItem.TabIndex = 3;
            // 
            // lblSpeed
            // 
            this.lblSpeed.Location = new System.Drawing.Point(300, 88);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(112, 16);
            this.lblSpeed.TabIndex = 4;
            // 
            // Download
            // 
            this.ClientSize = new System.Drawing.Size(424, 114);
            this.ControlBox = false;
            this.Controls.Add(this.lblSpeed);
            this.Controls.Add(this.lblItem);
            this.Controls.Add(this.pbTotal);
            this.Controls.Add(this.pbFile);
            this.Controls.Add(this.lblText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Download";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "renrara";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl lblText;
        private DevExpress.XtraEditors.ProgressBarControl pbFile;
        private DevExpress.XtraEditors.ProgressBarControl pbTotal;
        private DevExpress.XtraEditors.LabelControl lblItem;
        private DevExpress.XtraEditors.LabelControl lblSpeed;
    }
}
