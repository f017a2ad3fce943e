namespace renrara.Revit.Plugin.Forms
{
    partial class SpecificationOptions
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
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem2 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecificationOptions));
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem3 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnInspection = new DevExpress.XtraEditors.SimpleButton();
            this.btnDownloadSpecification = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportCtrlList = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // btnInspection
            // 
            this.btnInspection.Appearance.BackColor = System.Drawing.Color.Red;
            this.btnInspection.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnInspection.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnInspection.Appearance.Options.UseBackColor = true;
            this.btnInspection.Appearance.Options.UseFont = true;
            this.btnInspection.Appearance.Options.UseForeColor = true;
            this.btnInspection.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnInspection.Location = new System.Drawing.Point(12, 118);
            this.btnInspection.Name = "btnInspection";
            this.btnInspection.Size = new System.Drawing.Size(282, 36);
            toolTipTitleItem1.ImageOptions.Image = global::renrara.Revit.Plugin.Properties.Resources.info_16x16;
            toolTipTitleItem1.Text = "Inspections";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Import the latest Inspection data from site provided by renrara.";
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "renrara Help";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.btnInspection.SuperTip = superToolTip1;
            this.btnInspection.TabIndex = 18;
            this.btnInspection.Text = "Cancel";
            this.btnInspection.Visible = false;
            // 
            // btnDownloadSpecification
            // 
            this.btnDownloadSpecification.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(53)))), ((int)(((byte)(148)))));
            this.btnDownloadSpecification.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnDownloadSpecification.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnDownloadSpecification.Appearance.Options.UseBackColor = true;
            this.btnDownloadSpecification.Appearance.Options.UseFont = true;
            this.btnDownloadSpecification.Appearance.Options.UseForeColor = true;
            this.btnDownloadSpecification.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnDownloadSpecification.Location = new System.Drawing.Point(12, 54);
            this.btnDownloadSpecification.Name = "btnDownloadSpecification";
            this.btnDownloadSpecification.Size = new System.Drawing.Size(282, 36);
            toolTipTitleItem3.ImageOptions.Image = global::renrara.Revit.Plugin.Properties.Resources.info_16x16;
            toolTipTitleItem3.Text = "Control List Document";
            toolTipItem2.LeftIndent = 6;
            toolTipTitleItem4.LeftIndent = 6;
            toolTipTitleItem4.Text = "renrara Help";
            superToolTip2.Items.Add(toolTipTitleItem3);
            superToolTip2.Items.Add(toolTipItem2);
            superToolTip2.Items.Add(toolTipSeparatorItem2);
            superToolTip2.Items.Add(toolTipTitleItem4);
            this.btnDownloadSpecification.SuperTip = superToolTip2;
            this.btnDownloadSpecification.TabIndex = 17;
            this.btnDownloadSpecification.Text = "Download Specification";
            // 
            // btnImportCtrlList
            // 
            this.btnImportCtrlList.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(53)))), ((int)(((byte)(148)))));
            this.btnImportCtrlList.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnImportCtrlList.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnImportCtrlList.Appearance.Image = global::renrara.Revit.Plugin.Properties.Resources.ico16060;
            this.btnImportCtrlList.Appearance.Options.UseBackColor = true;
            this.btnImportCtrlList.Appearance.Options.UseFont = true;
            this.btnImportCtrlList.Appearance.Options.UseForeColor = true;
            this.btnImportCtrlList.Appearance.Options.UseImage = true;
            this.btnImportCtrlList.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnImportCtrlList.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnImportCtrlList.Location = new System.Drawing.Point(12, 12);
            this.btnImportCtrlList.Name = "btnImportCtrlList";
            this.btnImportCtrlList.Size = new System.Drawing.Size(282, 36);
            toolTipTitleItem5.ImageOptions.Image = global::renrara.Revit.Plugin.Properties.Resources.info_16x16;
            toolTipTitleItem5.Text = "Control List Document";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = resources.GetString("toolTipItem3.Text");
            toolTipTitleItem6.LeftIndent = 6;
            toolTipTitleItem6.Text = "renrara Help";
            superToolTip3.Items.Add(toolTipTitleItem5);
            superToolTip3.Items.Add(toolTipItem3);
            superToolTip3.Items.Add(toolTipSeparatorItem3);
            superToolTip3.Items.Add(toolTipTitleItem6);
            this.btnImportCtrlList.SuperTip = superToolTip3;
            this.btnImportCtrlList.TabIndex = 16;
            this.btnImportCtrlList.Text = "Import Document";
            // 
            // SpecificationOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(306, 162);
            this.Controls.Add(this.btnInspection);
            this.Controls.Add(this.btnDownloadSpecification);
            this.Controls.Add(this.btnImportCtrlList);
            this.Name = "SpecificationOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Specification Options";
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton btnInspection;
        private DevExpress.XtraEditors.SimpleButton btnDownloadSpecification;
        private DevExpress.XtraEditors.SimpleButton btnImportCtrlList;
    }
}
