namespace renrara.Revit.Plugin
{
    partial class ResetPassword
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
            this.components = new System.ComponentModel.Container();
            this.txtChallenge = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.epReset = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.llCancelRegister = new System.Windows.Forms.LinkLabel();
            this.btnRequest = new DevExpress.XtraEditors.SimpleButton();
            this.btnResetPassword = new DevExpress.XtraEditors.SimpleButton();
            this.btnResend = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtChallenge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epReset)).BeginInit();
            this.SuspendLayout();
            // 
            // txtChallenge
            // 
            this.epReset.SetIconAlignment(this.txtChallenge, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.txtChallenge.Location = new System.Drawing.Point(12, 97);
            this.txtChallenge.Name = "txtChallenge";
            this.txtChallenge.Properties.Appearance.Font = new System.Drawing.Font("Arial", 16F);
            this.txtChallenge.Properties.Appearance.Options.UseFont = true;
            this.txtChallenge.Properties.Appearance.Options.UseTextOptions = true;
            this.txtChallenge.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtChallenge.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.txtChallenge.Size = new System.Drawing.Size(485, 30);
            this.txtChallenge.TabIndex = 28;
            this.txtChallenge.EditValueChanged += new System.EventHandler(this.txtChallenge_EditValueChanged);
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 10F);
            this.labelControl10.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.labelControl10.Appearance.Options.UseFont = true;
            this.labelControl10.Appearance.Options.UseForeColor = true;
            this.labelControl10.Location = new System.Drawing.Point(186, 73);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(137, 18);
            this.labelControl10.TabIndex = 27;
            this.labelControl10.Text = "Password Reset Code :";
            // 
            // epReset
            // 
            this.epReset.ContainerControl = this;
            // 
            // llCancelRegister
            // 
            this.llCancelRegister.AutoSize = true;
            this.llCancelRegister.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.llCancelRegister.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.llCancelRegister.LinkColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.llCancelRegister.Location = new System.Drawing.Point(221, 191);
            this.llCancelRegister.Name = "llCancelRegister";
            this.llCancelRegister.Size = new System.Drawing.Size(66, 21);
            this.llCancelRegister.TabIndex = 31;
            this.llCancelRegister.TabStop = true;
            this.llCancelRegister.Text = "Cancel";
            this.llCancelRegister.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llCancelRegister_LinkClicked);
            // 
            // btnRequest
            // 
            this.btnRequest.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnRequest.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.btnRequest.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnRequest.Appearance.Options.UseBackColor = true;
            this.btnRequest.Appearance.Options.UseFont = true;
            this.btnRequest.Appearance.Options.UseForeColor = true;
            this.btnRequest.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.btnRequest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRequest.Location = new System.Drawing.Point(12, 12);
            this.btnRequest.Name = "btnRequest";
            this.btnRequest.Size = new System.Drawing.Size(254, 43);
            this.btnRequest.TabIndex = 30;
            this.btnRequest.Text = "Send Email";
            this.btnRequest.Click += new System.EventHandler(this.btnRequest_Click);
            // 
            // btnResetPassword
            // 
            this.btnResetPassword.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnResetPassword.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.btnResetPassword.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnResetPassword.Appearance.Options.UseBackColor = true;
            this.btnResetPassword.Appearance.Options.UseFont = true;
            this.btnResetPassword.Appearance.Options.UseForeColor = true;
            this.btnResetPassword.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.btnResetPassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnResetPassword.Enabled = false;
            this.btnResetPassword.Location = new System.Drawing.Point(127, 133);
            this.btnResetPassword.Name = "btnResetPassword";
            this.btnResetPassword.Size = new System.Drawing.Size(254, 43);
            this.btnResetPassword.TabIndex = 32;
            this.btnResetPassword.Text = "Change Password";
            this.btnResetPassword.Click += new System.EventHandler(this.btnResetPassword_Click);
            // 
            // btnResend
            // 
            this.btnResend.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnResend.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.btnResend.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnResend.Appearance.Options.UseBackColor = true;
            this.btnResend.Appearance.Options.UseFont = true;
            this.btnResend.Appearance.Options.UseForeColor = true;
            this.btnResend.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.btnResend.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnResend.Enabled = false;
            this.btnResend.Location = new System.Drawing.Point(272, 12);
            this.btnResend.Name = "btnResend";
            this.btnResend.Size = new System.Drawing.Size(254, 43);
            this.btnResend.TabIndex = 33;
            this.btnResend.Text = "Resend Email";
            this.btnResend.Click += new System.EventHandler(this.btnResend_Click);
            // 
            // ResetPassword
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 220);
            this.Controls.Add(this.btnResend);
            this.Controls.Add(this.btnResetPassword);
            this.Controls.Add(this.llCancelRegister);
            this.Controls.Add(this.btnRequest);
            this.Controls.Add(this.txtChallenge);
            this.Controls.Add(this.labelControl10);
            this.IconOptions.ShowIcon = false;
            this.Name = "ResetPassword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reset Password";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ResetPassword_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.txtChallenge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epReset)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.TextEdit txtChallenge;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider epReset;
        private System.Windows.Forms.LinkLabel llCancelRegister;
        private DevExpress.XtraEditors.SimpleButton btnRequest;
        private DevExpress.XtraEditors.SimpleButton btnResetPassword;
        private DevExpress.XtraEditors.SimpleButton btnResend;
    }
}
