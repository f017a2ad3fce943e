namespace renrara.Revit.Plugin.Forms
{
    partial class ParameterCustomize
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
            this.lblOption = new DevExpress.XtraEditors.LabelControl();
            this.cmbOption = new System.Windows.Forms.ComboBox();
            this.lblTemplate = new DevExpress.XtraEditors.LabelControl();
            this.txtTemplate = new DevExpress.XtraEditors.TextEdit();
            this.lblDelimiter = new DevExpress.XtraEditors.LabelControl();
            this.txtDelimiter = new DevExpress.XtraEditors.TextEdit();
            this.chkMultipleParameters = new DevExpress.XtraEditors.CheckEdit();
            this.lblExample = new DevExpress.XtraEditors.LabelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblOption
            // 
            this.lblOption.Location = new System.Drawing.Point(12, 15);
            this.lblOption.Name = "lblOption";
            this.lblOption.Size = new System.Drawing.Size(90, 16);
            this.lblOption.TabIndex = 0;
            this.lblOption.Text = "Layout :";
            // 
            // cmbOption
            // 
            this.cmbOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOption.Items.AddRange(new object[] {
            "Code (Description) x Quantity @ Price Unit = Total",
            "Code x Quantity",
            "Fields separated by the delimiter",
            "Custom template"});
            this.cmbOption.Location = new System.Drawing.Point(108, 12);
            this.cmbOption.Name = "cmbOption";
            this.cmbOption.Size = new System.Drawing.Size(464, 21);
            this.cmbOption.TabIndex = 1;
            this.cmbOption.SelectedIndexChanged += new System.EventHandler(this.cmbOption_SelectedIndexChanged);
            // 
            // lblTemplate
            // 
            this.lblTemplate.Location = new System.Drawing.Point(12, 45);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(90, 16);
            this.lblTemplate.TabIndex = 2;
            this.lblTemplate.Text = "Template :";
            // 
            // txtTemplate
            // 
            this.txtTemplate.Location = new System.Drawing.Point(108, 42);
            this.txtTemplate.Name = "txtTemplate";
            this.txtTemplate.Size = new System.Drawing.Size(464, 20);
            this.txtTemplate.TabIndex = 3;
            this.txtTemplate.EditValueChanged += new System.EventHandler(this.txtTemplate_EditValueChanged);
            // 
            // lblDelimiter
            // 
            this.lblDelimiter.Location = new System.Drawing.Point(12, 75);
            this.lblDelimiter.Name = "lblDelimiter";
            this.lblDelimiter.Size = new System.Drawing.Size(90, 16);
            this.lblDelimiter.TabIndex = 4;
            this.lblDelimiter.Text = "Delimiter :";
            // 
            // txtDelimiter
            // 
            this.txtDelimiter.Location = new System.Drawing.Point(108, 72);
            this.txtDelimiter.Name = "txtDelimiter";
            this.txtDelimiter.Size = new System.Drawing.Size(80, 20);
            this.txtDelimiter.TabIndex = 5;
            this.txtDelimiter.EditValueChanged += new System.EventHandler(this.txtTemplate_EditValueChanged);
            // 
            // chkMultipleParameters
            // 
            this.chkMultipleParameters.Location = new System.Drawing.Point(108, 100);
            this.chkMultipleParameters.Name = "chkMultipleParameters";
            this.chkMultipleParameters.Size = new System.Drawing.Size(464, 20);
            this.chkMultipleParameters.TabIndex = 6;
            this.chkMultipleParameters.Text = "One parameter per hardware item group";
            // 
            // lblExample
            // 
            this.lblExample.Location = new System.Drawing.Point(12, 130);
            this.lblExample.Name = "lblExample";
            this.lblExample.Size = new System.Drawing.Size(560, 16);
            this.lblExample.TabIndex = 7;
            this.lblExample.Text = "Example :";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(416, 158);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(497, 158);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            // 
            // ParameterCustomize
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(584, 193);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblExample);
            this.Controls.Add(this.chkMultipleParameters);
            this.Controls.Add(this.txtDelimiter);
            this.Controls.Add(this.lblDelimiter);
            this.Controls.Add(this.txtTemplate);
            this.Controls.Add(this.lblTemplate);
            this.Controls.Add(this.cmbOption);
            this.Controls.Add(this.lblOption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterCustomize";
            this.ShowInTaskbar = false;
            this.Text = "Import Parameter Customization";
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl lblOption;
        private System.Windows.Forms.ComboBox cmbOption;
        private DevExpress.XtraEditors.LabelControl lblTemplate;
        private DevExpress.XtraEditors.TextEdit txtTemplate;
        private DevExpress.XtraEditors.LabelControl lblDelimiter;
        private DevExpress.XtraEditors.TextEdit txtDelimiter;
        private DevExpress.XtraEditors.CheckEdit chkMultipleParameters;
        private DevExpress.XtraEditors.LabelControl lblExample;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
