namespace renrara.Revit.Plugin
{
    partial class SelectSharedParameters
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grpParameters = new DevExpress.XtraEditors.GroupControl();
            this.txtHanding = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtDoorLink = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.cmbParameterGroup = new System.Windows.Forms.ComboBox();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtIronmongeryName = new DevExpress.XtraEditors.TextEdit();
            this.txtHWSetName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.btnUpdateParameters = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSetShared = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpExisting = new DevExpress.XtraEditors.GroupControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.cmbSharedHanding = new System.Windows.Forms.ComboBox();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.cmbSharedDoorLink = new System.Windows.Forms.ComboBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cmbSharedHardware = new System.Windows.Forms.ComboBox();
            this.cmbSharedIronmongery = new System.Windows.Forms.ComboBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cmbSharedGroup = new System.Windows.Forms.ComboBox();
            this.rbExisting = new System.Windows.Forms.RadioButton();
            this.rbCustom = new System.Windows.Forms.RadioButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.txtItemGroupPrefix = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.grpParameters)).BeginInit();
            this.grpParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHanding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDoorLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIronmongeryName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHWSetName.Properties)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpExisting)).BeginInit();
            this.grpExisting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemGroupPrefix.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grpParameters
            // 
            this.grpParameters.AppearanceCaption.BackColor = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpParameters.AppearanceCaption.BackColor2 = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpParameters.AppearanceCaption.BorderColor = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpParameters.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpParameters.AppearanceCaption.Options.UseBackColor = true;
            this.grpParameters.AppearanceCaption.Options.UseBorderColor = true;
            this.grpParameters.AppearanceCaption.Options.UseFont = true;
            this.grpParameters.Controls.Add(this.txtHanding);
            this.grpParameters.Controls.Add(this.labelControl9);
            this.grpParameters.Controls.Add(this.txtDoorLink);
            this.grpParameters.Controls.Add(this.labelControl7);
            this.grpParameters.Controls.Add(this.cmbParameterGroup);
            this.grpParameters.Controls.Add(this.labelControl6);
            this.grpParameters.Controls.Add(this.txtIronmongeryName);
            this.grpParameters.Controls.Add(this.txtHWSetName);
            this.grpParameters.Controls.Add(this.labelControl4);
            this.grpParameters.Controls.Add(this.labelControl5);
            this.grpParameters.Location = new System.Drawing.Point(12, 12);
            this.grpParameters.LookAndFeel.SkinName = "DevExpress Style";
            this.grpParameters.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpParameters.Name = "grpParameters";
            this.grpParameters.Size = new System.Drawing.Size(443, 163);
            this.grpParameters.TabIndex = 60;
            this.grpParameters.Text = "    Opening Parameters";
            // 
            // txtHanding
            // 
            this.txtHanding.Location = new System.Drawing.Point(175, 133);
            this.txtHanding.Name = "txtHanding";
            this.txtHanding.Size = new System.Drawing.Size(256, 20);
            this.txtHanding.TabIndex = 64;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(97, 136);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(72, 13);
            this.labelControl9.TabIndex = 65;
            this.labelControl9.Text = "Door Handing :";
            // 
            // txtDoorLink
            // 
            this.txtDoorLink.Location = new System.Drawing.Point(175, 107);
            this.txtDoorLink.Name = "txtDoorLink";
            this.txtDoorLink.Size = new System.Drawing.Size(256, 20);
            this.txtDoorLink.TabIndex = 62;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(62, 110);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(107, 13);
            this.labelControl7.TabIndex = 63;
            this.labelControl7.Text = "renrara Door Link :";
            // 
            // cmbParameterGroup
            // 
            this.cmbParameterGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParameterGroup.FormattingEnabled = true;
            this.cmbParameterGroup.Location = new System.Drawing.Point(175, 28);
            this.cmbParameterGroup.Name = "cmbParameterGroup";
            this.cmbParameterGroup.Size = new System.Drawing.Size(256, 21);
            this.cmbParameterGroup.TabIndex = 61;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(47, 31);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(122, 13);
            this.labelControl6.TabIndex = 60;
            this.labelControl6.Text = "renrara Group Name :";
            // 
            // txtIronmongeryName
            // 
            this.txtIronmongeryName.Location = new System.Drawing.Point(175, 55);
            this.txtIronmongeryName.Name = "txtIronmongeryName";
            this.txtIronmongeryName.Size = new System.Drawing.Size(256, 20);
            this.txtIronmongeryName.TabIndex = 56;
            // 
            // txtHWSetName
            // 
            this.txtHWSetName.Location = new System.Drawing.Point(175, 81);
            this.txtHWSetName.Name = "txtHWSetName";
            this.txtHWSetName.Size = new System.Drawing.Size(256, 20);
            this.txtHWSetName.TabIndex = 54;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(17, 58);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(152, 13);
            this.labelControl4.TabIndex = 57;
            this.labelControl4.Text = "Ironmongery Parameter Name :";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(13, 84);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(156, 13);
            this.labelControl5.TabIndex = 55;
            this.labelControl5.Text = "Hardware Set Parameter Name :";
            // 
            // btnUpdateParameters
            // 
            this.btnUpdateParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateParameters.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnUpdateParameters.FlatAppearance.BorderSize = 0;
            this.btnUpdateParameters.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdateParameters.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdateParameters.ForeColor = System.Drawing.Color.White;
            this.btnUpdateParameters.Location = new System.Drawing.Point(10, 7);
            this.btnUpdateParameters.Name = "btnUpdateParameters";
            this.btnUpdateParameters.Size = new System.Drawing.Size(0, 26);
            this.btnUpdateParameters.TabIndex = 58;
            this.btnUpdateParameters.Text = "Update";
            this.btnUpdateParameters.UseVisualStyleBackColor = false;
            this.btnUpdateParameters.Visible = false;
            this.btnUpdateParameters.Click += new System.EventHandler(this.btnUpdateParameters_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.btnSetShared);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.btnUpdateParameters);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 437);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(467, 46);
            this.panel2.TabIndex = 62;
            // 
            // btnSetShared
            // 
            this.btnSetShared.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetShared.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnSetShared.FlatAppearance.BorderSize = 0;
            this.btnSetShared.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetShared.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetShared.ForeColor = System.Drawing.Color.White;
            this.btnSetShared.Location = new System.Drawing.Point(100, 7);
            this.btnSetShared.Name = "btnSetShared";
            this.btnSetShared.Size = new System.Drawing.Size(0, 26);
            this.btnSetShared.TabIndex = 68;
            this.btnSetShared.Text = "Set";
            this.btnSetShared.UseVisualStyleBackColor = false;
            this.btnSetShared.Visible = false;
            this.btnSetShared.Click += new System.EventHandler(this.btnSetShared_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(228, 0, 43);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(278, 7);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(369, 7);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 26);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpExisting
            // 
            this.grpExisting.AppearanceCaption.BackColor = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpExisting.AppearanceCaption.BackColor2 = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpExisting.AppearanceCaption.BorderColor = System.Drawing.Color.FromArgb(112, 134, 190);
            this.grpExisting.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpExisting.AppearanceCaption.Options.UseBackColor = true;
            this.grpExisting.AppearanceCaption.Options.UseBorderColor = true;
            this.grpExisting.AppearanceCaption.Options.UseFont = true;
            this.grpExisting.Controls.Add(this.labelControl10);
            this.grpExisting.Controls.Add(this.cmbSharedHanding);
            this.grpExisting.Controls.Add(this.labelControl8);
            this.grpExisting.Controls.Add(this.cmbSharedDoorLink);
            this.grpExisting.Controls.Add(this.labelControl3);
            this.grpExisting.Controls.Add(this.labelControl2);
            this.grpExisting.Controls.Add(this.cmbSharedHardware);
            this.grpExisting.Controls.Add(this.cmbSharedIronmongery);
            this.grpExisting.Controls.Add(this.labelControl1);
            this.grpExisting.Controls.Add(this.cmbSharedGroup);
            this.grpExisting.Enabled = false;
            this.grpExisting.Location = new System.Drawing.Point(12, 181);
            this.grpExisting.LookAndFeel.SkinName = "DevExpress Style";
            this.grpExisting.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpExisting.Name = "grpExisting";
            this.grpExisting.Size = new System.Drawing.Size(443, 178);
            this.grpExisting.TabIndex = 63;
            this.grpExisting.Text = "    Use existing Shared Parameter";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(97, 137);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(72, 13);
            this.labelControl10.TabIndex = 71;
            this.labelControl10.Text = "Door Handing :";
            // 
            // cmbSharedHanding
            // 
            this.cmbSharedHanding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSharedHanding.FormattingEnabled = true;
            this.cmbSharedHanding.Location = new System.Drawing.Point(175, 134);
            this.cmbSharedHanding.Name = "cmbSharedHanding";
            this.cmbSharedHanding.Size = new System.Drawing.Size(256, 21);
            this.cmbSharedHanding.TabIndex = 70;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(62, 110);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(107, 13);
            this.labelControl8.TabIndex = 69;
            this.labelControl8.Text = "renrara Door Link :";
            // 
            // cmbSharedDoorLink
            // 
            this.cmbSharedDoorLink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSharedDoorLink.FormattingEnabled = true;
            this.cmbSharedDoorLink.Location = new System.Drawing.Point(175, 107);
            this.cmbSharedDoorLink.Name = "cmbSharedDoorLink";
            this.cmbSharedDoorLink.Size = new System.Drawing.Size(256, 21);
            this.cmbSharedDoorLink.TabIndex = 68;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(13, 83);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(156, 13);
            this.labelControl3.TabIndex = 67;
            this.labelControl3.Text = "Hardware Set Parameter Name :";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(17, 56);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(152, 13);
            this.labelControl2.TabIndex = 66;
            this.labelControl2.Text = "Ironmongery Parameter Name :";
            // 
            // cmbSharedHardware
            // 
            this.cmbSharedHardware.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSharedHardware.FormattingEnabled = true;
            this.cmbSharedHardware.Location = new System.Drawing.Point(175, 80);
            this.cmbSharedHardware.Name = "cmbSharedHardware";
            this.cmbSharedHardware.Size = new System.Drawing.Size(256, 21);
            this.cmbSharedHardware.TabIndex = 65;
            // 
            // cmbSharedIronmongery
            // 
            this.cmbSharedIronmongery.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSharedIronmongery.FormattingEnabled = true;
            this.cmbSharedIronmongery.Location = new System.Drawing.Point(175, 53);
            this.cmbSharedIronmongery.Name = "cmbSharedIronmongery";
            this.cmbSharedIronmongery.Size = new System.Drawing.Size(256, 21);
            this.cmbSharedIronmongery.TabIndex = 64;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(43, 29);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(126, 13);
            this.labelControl1.TabIndex = 63;
            this.labelControl1.Text = "Shared Parameter Group :";
            // 
            // cmbSharedGroup
            // 
            this.cmbSharedGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSharedGroup.FormattingEnabled = true;
            this.cmbSharedGroup.Location = new System.Drawing.Point(175, 26);
            this.cmbSharedGroup.Name = "cmbSharedGroup";
            this.cmbSharedGroup.Size = new System.Drawing.Size(256, 21);
            this.cmbSharedGroup.TabIndex = 62;
            this.cmbSharedGroup.SelectedIndexChanged += new System.EventHandler(this.cmbSharedGroup_SelectedIndexChanged);
            // 
            // rbExisting
            // 
            this.rbExisting.AutoSize = true;
            this.rbExisting.BackColor = System.Drawing.Color.FromArgb(112, 134, 190);
            this.rbExisting.Location = new System.Drawing.Point(16, 185);
            this.rbExisting.Name = "rbExisting";
            this.rbExisting.Size = new System.Drawing.Size(14, 13);
            this.rbExisting.TabIndex = 64;
            this.rbExisting.UseVisualStyleBackColor = false;
            // 
            // rbCustom
            // 
            this.rbCustom.AutoSize = true;
            this.rbCustom.BackColor = System.Drawing.Color.FromArgb(112, 134, 190);
            this.rbCustom.Checked = true;
            this.rbCustom.Location = new System.Drawing.Point(16, 16);
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.Size = new System.Drawing.Size(14, 13);
            this.rbCustom.TabIndex = 64;
            this.rbCustom.TabStop = true;
            this.rbCustom.UseVisualStyleBackColor = false;
            this.rbCustom.CheckedChanged += new System.EventHandler(this.rbCustom_CheckedChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.AppearanceCaption.BackColor = System.Drawing.Color.FromArgb(112, 134, 190);
            this.groupControl1.AppearanceCaption.BackColor2 = System.Drawing.Color.FromArgb(112, 134, 190);
            this.groupControl1.AppearanceCaption.BorderColor = System.Drawing.Color.FromArgb(112, 134, 190);
            this.groupControl1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControl1.AppearanceCaption.Options.UseBackColor = true;
            this.groupControl1.AppearanceCaption.Options.UseBorderColor = true;
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.txtItemGroupPrefix);
            this.groupControl1.Controls.Add(this.labelControl11);
            this.groupControl1.Location = new System.Drawing.Point(12, 365);
            this.groupControl1.LookAndFeel.SkinName = "DevExpress Style";
            this.groupControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(443, 63);
            this.groupControl1.TabIndex = 65;
            this.groupControl1.Text = "Item Group Customization";
            // 
            // txtItemGroupPrefix
            // 
            this.txtItemGroupPrefix.EditValue = "renrara";
            this.txtItemGroupPrefix.Location = new System.Drawing.Point(175, 32);
            this.txtItemGroupPrefix.Name = "txtItemGroupPrefix";
            this.txtItemGroupPrefix.Size = new System.Drawing.Size(256, 20);
            this.txtItemGroupPrefix.TabIndex = 64;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(77, 35);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(92, 13);
            this.labelControl11.TabIndex = 65;
            this.labelControl11.Text = "Item Group Prefix :";
            // 
            // SelectSharedParameters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 483);
            this.ControlBox = false;
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.rbExisting);
            this.Controls.Add(this.rbCustom);
            this.Controls.Add(this.grpExisting);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.grpParameters);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.Image = global::renrara.Revit.Plugin.Properties.Resources.ico14001;
            this.Name = "SelectSharedParameters";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Opening Parameters Customization";
            this.Load += new System.EventHandler(this.SelectSharedParameters_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grpParameters)).EndInit();
            this.grpParameters.ResumeLayout(false);
            this.grpParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHanding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDoorLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIronmongeryName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHWSetName.Properties)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpExisting)).EndInit();
            this.grpExisting.ResumeLayout(false);
            this.grpExisting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemGroupPrefix.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.GroupControl grpParameters;
        private System.Windows.Forms.ComboBox cmbParameterGroup;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private System.Windows.Forms.Button btnUpdateParameters;
        private DevExpress.XtraEditors.TextEdit txtIronmongeryName;
        private DevExpress.XtraEditors.TextEdit txtHWSetName;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.RadioButton rbCustom;
        private DevExpress.XtraEditors.GroupControl grpExisting;
        private System.Windows.Forms.RadioButton rbExisting;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.ComboBox cmbSharedHardware;
        private System.Windows.Forms.ComboBox cmbSharedIronmongery;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.ComboBox cmbSharedGroup;
        private System.Windows.Forms.Button btnSetShared;
        private DevExpress.XtraEditors.TextEdit txtDoorLink;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private System.Windows.Forms.ComboBox cmbSharedDoorLink;
        private DevExpress.XtraEditors.TextEdit txtHanding;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private System.Windows.Forms.ComboBox cmbSharedHanding;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.TextEdit txtItemGroupPrefix;
        private DevExpress.XtraEditors.LabelControl labelControl11;
    }
}
