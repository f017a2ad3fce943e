/*
 * A DevExpress WinForms dialog for creating, changing or resetting the password held in a
 * Registration. While the user types, the new password is scored against four rules shown as
 * read-only checkboxes, and leaving the confirm or current box marks it with an error-provider
 * state. The Update handler re-checks the checkboxes and the match before acting. When the
 * current-password box is enabled, it also checks the server's logon-attempt count, the lockout
 * flag and the current password. It then calls the reset or update service, and the dialog closes
 * with OK only on success. A parameterized constructor must set Registration first, since the
 * handlers read it.
 */
using renrara.Revit.ObjectLite;
using renrara.Revit.Management;
using renrara.Revit.Plugin.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.ComponentModel;
using System.Security;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace renrara.Revit.Plugin
{
	public class UserPassword : XtraForm
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.ButtonEdit txtUserPasswordConfirm;

		private DevExpress.XtraEditors.ButtonEdit txtUserPassword;

		private DevExpress.XtraEditors.LabelControl labelControl1;

		private DevExpress.XtraEditors.LabelControl lblPassword;

		private DevExpress.XtraEditors.ButtonEdit txtCurrent;

		private DevExpress.XtraEditors.LabelControl labelControl2;

		private System.Windows.Forms.LinkLabel llCancelRegister;

		private DevExpress.XtraEditors.SimpleButton btnUpdate;

		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider1;

		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.CheckEdit chkNumber;
		private DevExpress.XtraEditors.CheckEdit chkMinLength;
		private DevExpress.XtraEditors.CheckEdit chkSpecial;
		private DevExpress.XtraEditors.CheckEdit chkCapital;

		private BrightIdeasSoftware.CheckStateRenderer checkStateRenderer1;

		public UserPassword()
		{
			this.InitializeComponent();
			// GetErrorIcon is hooked through the type name, not through errorProvider1; the
			// handler swaps in a custom icon for User1, the state the Leave handlers use for a
			// correct entry.
			DXErrorProvider.GetErrorIcon += new GetErrorIconEventHandler(this.DXErrorProvider_GetErrorIcon);
		}

		/// <summary>
		/// When createPassword is true, the current box is disabled, so Update skips the attempt,
		/// lockout and current-password checks. The registration must be non-null, because
		/// CountryIdx is read at once.
		/// </summary>
		public UserPassword(bool createPassword, Registration registration) : this()
		{
			this.CreatePassword = createPassword;
			this.txtCurrent.Enabled = !createPassword;
			this.Registration = registration;
			this.CountryID = this.Registration.CountryIdx;
		}

		/// <summary>
		/// With isReset true, the current box is disabled, the incorrect-current check in Update is
		/// bypassed, and Update takes the ResetUpdatePassword path.
		/// </summary>
		internal UserPassword(Registration registration, bool isReset = true) : this()
		{
			this.CreatePassword = false;
			this.txtCurrent.Enabled = !isReset;
			this.IsReset = isReset;
			this.Registration = registration;
			this.CountryID = this.Registration.CountryIdx;
		}

		internal int CountryID { get; private set; }

		internal bool CreatePassword { get; private set; }

		internal Registration Registration { get; set; }
		/// <summary>
		/// Set from the background logon in Update when the service answers with UserID -10; the
		/// next Update then stops before comparing passwords.
		/// </summary>
		internal bool Lockout { get; set; }

		internal bool IsReset { get; set; }

		/// <summary>
		/// Only User1 gets the custom icon; Critical and the other types keep the provider's
		/// default icons.
		/// </summary>
		private void DXErrorProvider_GetErrorIcon(GetErrorIconEventArgs e)
		{
			if (e.ErrorType == ErrorType.User1)
			{
				e.ErrorIcon = Properties.Resources.Default_16x16;
			}
		}

		/// <summary>
		/// Reveals the text once: clearing PasswordChar and removing the button leaves no way to
		/// mask it again.
		/// </summary>
		private void txtUserPassword_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (this.txtUserPassword.Properties.PasswordChar == '*')
			{
				this.txtUserPassword.Properties.PasswordChar = '\0';
				this.txtUserPassword.Properties.Buttons.Clear();
			}
		}

		private void txtUserPasswordConfirm_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (this.txtUserPasswordConfirm.Properties.PasswordChar == '*')
			{
				this.txtUserPasswordConfirm.Properties.PasswordChar = '\0';
				this.txtUserPasswordConfirm.Properties.Buttons.Clear();
			}
		}

		private void txtCurrent_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (this.txtCurrent.Properties.PasswordChar == '*')
			{
				this.txtCurrent.Properties.PasswordChar = '\0';
				this.txtCurrent.Properties.Buttons.Clear();
			}
		}

		/// <summary>
		/// Ordinal, case-sensitive comparison; this only sets the visual state, and Update repeats
		/// the comparison itself.
		/// </summary>
		private void txtUserPasswordConfirm_Leave(object sender, EventArgs e)
		{
			if (this.txtUserPassword.Text == this.txtUserPasswordConfirm.Text)
			{
				this.errorProvider1.SetError(this.txtUserPasswordConfirm, "Passwords match", ErrorType.User1);
				return;
			}
			this.errorProvider1.SetError(this.txtUserPasswordConfirm, "Passwords do not match", ErrorType.Critical);
		}

		/// <summary>
		/// Matches only if Encrypt gives the stored value for the same plain text. Update reads
		/// this state back through GetErrorType.
		/// </summary>
		private void txtCurrent_Leave(object sender, EventArgs e)
		{
			if (Registration.UserPassword == Encryption.Encrypt(this.txtCurrent.Text))
			{
				this.errorProvider1.SetError(this.txtCurrent, "Correct", ErrorType.User1);
				return;
			}
			this.errorProvider1.SetError(this.txtCurrent, "Incorrect Password", ErrorType.Critical);
		}

		private void btnUpdate_Click(object sender, EventArgs e)
		{
			// If the user never left the current box, its error type is not Critical, so this
			// passes; the comparison further down still catches a wrong password.
			if (this.errorProvider1.GetErrorType(this.txtCurrent) == ErrorType.Critical && !this.IsReset)
			{
				MessageBox.Show("Unable to change Password if current password is incorrect.", "Incorrect Password", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// The checkboxes hold the result of the last EditValueChanged pass, so the policy is
			// enforced through their state rather than by re-reading the text.
			if (!chkCapital.Checked || !chkMinLength.Checked || !chkNumber.Checked || !chkSpecial.Checked)
			{
				MessageBox.Show("The password you have entered does not meet the minimum password complexity standards set by renrara. Please enter a more secure password.", "Minimum Password Complexity not met", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
            }

			if (this.txtUserPassword.Text != this.txtUserPasswordConfirm.Text)
			{
				MessageBox.Show("Passwords do not match.", "Update Password", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// The stored password is replaced by the encryption of a fixed value before the update
			// request is built from Registration.
			if (this.CreatePassword)
			{
				this.Registration.UserPassword = Encryption.Encrypt("<DEFAULT_PASSWORD>");
			}
			if (this.txtCurrent.Enabled)
			{
				// Task.Run followed by GetResult blocks the UI thread until the service answers.
				// When the limit is reached, the method only logs and returns, with no message to
				// the user.
				int logonAttempts = Task.Run(() => ServiceClient.GetLogonAttempts(Encryption.SerializeAndEncrypt(new Registration
				{
					MachineIdentifier = FingerPrint.NewValue()
				}))).GetAwaiter().GetResult();
				if (logonAttempts >= AccountManagement.MaxLogonAttempts)
				{
					RevitLogger.Log("Logon attempts have been exceeded. Change Password not available.");
					return;
				}
				if (this.Lockout)
				{
					RevitLogger.Log("Lockout in effect. Change Password not available.");
					return;
				}
				// The typed text is compared with AccountManagement.RegistrationInfo, the global
				// registration, not with this.Registration.
				SecureString curr = Encryption.EncryptS(this.txtCurrent.Text);
				SecureString dbPass = new SecureString();
				foreach (char c in AccountManagement.RegistrationInfo.UserPassword)
				{
					dbPass.AppendChar(c);
				}
				if (!Encryption.IsEqualTo(curr, dbPass))
				{
					// Fire-and-forget: a logon is sent with the wrong current password, and a
					// UserID of -10 sets Lockout for the next click. Because it is not awaited,
					// the message box appears before the result, and exceptions are only logged.
					Task.Run(delegate
					{
						try
						{
							Registration registration = new Registration
							{
								EmailAddress = AccountManagement.RegistrationInfo.EmailAddress,
								UserPassword = Encryption.Encrypt(this.txtCurrent.Text),
								MachineIdentifier = FingerPrint.NewValue(),
								CountryIdx = CountryID
							};
							if (Task.Run(() => ServiceClient.PeformLogon(Encryption.SerializeAndEncrypt(registration)).GetAwaiter().GetResult()).Result.UserID == -10L)
							{
								this.Lockout = true;
							}
						}
						catch (Exception ex)
						{
							RevitLogger.Log("Error performing invalid logon", ex);
						}
					});
					MessageBox.Show("Current Password does not match.\nPlease try again.", "Incorrect Password", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					this.txtCurrent.ResetText();
					return;
				}
			}
			// After a successful reset, the user must log on. Cancel leaves this dialog open,
			// Abort deletes the local registration, and any other result stores the logged-on user
			// globally and locally, then closes with OK.
			if (this.IsReset)
			{
				if (Task.Run(() => ServiceClient.ResetUpdatePassword(Encryption.SerializeAndEncrypt(this.Registration), Encryption.Encrypt(this.txtUserPassword.Text)).GetAwaiter().GetResult()).Result)
				{
					MessageBox.Show("Successfully Updated Password.\n\nYou will be asked to logon to confirm changes and load your profile.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					using (Logon logon = new Logon(this.Registration.EmailAddress, this.Registration.CountryIdx))
					{
						DialogResult dialogResult = logon.ShowDialog();
						if (dialogResult == DialogResult.Cancel)
						{
							return;
						}
						if (dialogResult == DialogResult.Abort)
						{
							AccountManagement.DeleteRegistration();
							return;
						}
						AccountManagement.RegistrationInfo = logon.LoggedOnUser;
						AccountManagement.SaveRegistrationLocal(AccountManagement.RegistrationInfo);
						base.DialogResult = DialogResult.OK;
						return;
					}
				}
				MessageBox.Show("Error updating password...\nPlease try again later", "Update Password Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// On success, the new encrypted password is written to Registration and the Windows
			// registry before the dialog closes with OK; a false result shows the failure message.
			if (Task.Run(() => ServiceClient.UpdatePassword(Encryption.SerializeAndEncrypt(this.Registration), Encryption.Encrypt(this.txtUserPassword.Text)).GetAwaiter().GetResult()).Result)
			{
				this.Registration.UserPassword = Encryption.Encrypt(this.txtUserPassword.Text);
				WindowsRegistry.UpdateUserPassword(this.Registration);
				MessageBox.Show("Successfully Updated Password", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				base.DialogResult = DialogResult.OK;
				return;
			}
			MessageBox.Show("Error updating password...\nPlease try again later", "Update Password Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		private void llCancelRegister_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
		}

        /// <summary>
        /// Counts UTF-16 chars: "Abc1!xyz" has length 8, 'A' upper, '1' numeric and '!'
        /// punctuation, so all four boxes are ticked. A space counts as special through
        /// IsSeparator, and char.IsNumber also accepts non-ASCII numerals.
        /// </summary>
        private void txtUserPassword_EditValueChanged(object sender, EventArgs e)
		{
			bool hasCapital = false;
			bool hasNumber = false;
			bool hasSpecial = false;
			bool hasMinLength = false;

			if (this.txtUserPassword.Text.Length >= 8)
			{
				hasMinLength = true;
			}

			foreach (char c in this.txtUserPassword.Text)
			{
				if (char.IsUpper(c))
				{
					hasCapital = true;
				}
				if (char.IsNumber(c))
				{
					hasNumber = true;
				}
				if (char.IsPunctuation(c) || char.IsSeparator(c) || char.IsSymbol(c))
				{
					hasSpecial = true;
				}
			}
			this.chkCapital.Checked = hasCapital;
			this.chkMinLength.Checked = hasMinLength;
			this.chkNumber.Checked = hasNumber;
			this.chkSpecial.Checked = hasSpecial;
		}

		/// <summary>
		/// Enter in the confirm box runs the same checks as the Update button, passing the
		/// KeyEventArgs as the EventArgs.
		/// </summary>
		private void txtUserPasswordConfirm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
                this.btnUpdate_Click(sender, e);
            }				
		}

		/// <summary>
		/// components owns errorProvider1, which was constructed with it, so disposing the
		/// container disposes the provider.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer setup: builds the controls, sets each password box to mask with '*' behind a
		/// reveal button, and wires the Leave, KeyDown, ButtonClick, EditValueChanged and Click
		/// handlers.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
            labelControl1 = new LabelControl();
            lblPassword = new LabelControl();
            txtUserPasswordConfirm = new ButtonEdit();
            txtUserPassword = new ButtonEdit();
            txtCurrent = new ButtonEdit();
            labelControl2 = new LabelControl();
            llCancelRegister = new LinkLabel();
            btnUpdate = new SimpleButton();
            errorProvider1 = new DXErrorProvider(components);
            groupControl1 = new GroupControl();
            chkNumber = new CheckEdit();
            chkMinLength = new CheckEdit();
            chkSpecial = new CheckEdit();
            chkCapital = new CheckEdit();
            checkStateRenderer1 = new BrightIdeasSoftware.CheckStateRenderer();
            ((System.ComponentModel.ISupportInitialize)txtUserPasswordConfirm.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtUserPassword.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCurrent.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chkNumber.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkMinLength.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkSpecial.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkCapital.Properties).BeginInit();
            SuspendLayout();
            // 
            // labelControl1
            // 
            labelControl1.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 10F);
            labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 53, 148);
            labelControl1.Appearance.Options.UseFont = true;
            labelControl1.Appearance.Options.UseForeColor = true;
            labelControl1.Location = new System.Drawing.Point(12, 199);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(114, 18);
            labelControl1.TabIndex = 26;
            labelControl1.Text = "Confirm Password :";
            // 
            // lblPassword
            // 
            lblPassword.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 10F);
            lblPassword.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 53, 148);
            lblPassword.Appearance.Options.UseFont = true;
            lblPassword.Appearance.Options.UseForeColor = true;
            lblPassword.Location = new System.Drawing.Point(12, 149);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new System.Drawing.Size(94, 18);
            lblPassword.TabIndex = 25;
            lblPassword.Text = "New Password :";
            // 
            // txtUserPasswordConfirm
            // 
            errorProvider1.SetIconAlignment(txtUserPasswordConfirm, ErrorIconAlignment.MiddleRight);
            txtUserPasswordConfirm.Location = new System.Drawing.Point(12, 223);
            txtUserPasswordConfirm.Name = "txtUserPasswordConfirm";
            txtUserPasswordConfirm.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, new EditorButtonImageOptions { Image = Properties.Resources.show_16x16 }, new DevExpress.Utils.KeyShortcut(Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, DevExpress.Utils.ToolTipAnchor.Default) });
            txtUserPasswordConfirm.Properties.PasswordChar = '*';
            txtUserPasswordConfirm.Size = new System.Drawing.Size(345, 24);
            txtUserPasswordConfirm.TabIndex = 28;
            txtUserPasswordConfirm.ButtonClick += txtUserPasswordConfirm_ButtonClick;
            txtUserPasswordConfirm.KeyDown += txtUserPasswordConfirm_KeyDown;
            txtUserPasswordConfirm.Leave += txtUserPasswordConfirm_Leave;
            // 
            // txtUserPassword
            // 
            errorProvider1.SetIconAlignment(txtUserPassword, ErrorIconAlignment.MiddleRight);
            txtUserPassword.Location = new System.Drawing.Point(12, 173);
            txtUserPassword.Name = "txtUserPassword";
            txtUserPassword.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, new EditorButtonImageOptions { Image = Properties.Resources.show_16x161 }, new DevExpress.Utils.KeyShortcut(Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, DevExpress.Utils.ToolTipAnchor.Default) });
            txtUserPassword.Properties.PasswordChar = '*';
            txtUserPassword.Size = new System.Drawing.Size(345, 24);
            txtUserPassword.TabIndex = 27;
            txtUserPassword.ButtonClick += txtUserPassword_ButtonClick;
            txtUserPassword.EditValueChanged += txtUserPassword_EditValueChanged;
            // 
            // txtCurrent
            // 
            txtCurrent.Location = new System.Drawing.Point(12, 119);
            txtCurrent.Name = "txtCurrent";
            txtCurrent.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, new EditorButtonImageOptions { Image = Properties.Resources.show_16x161 }, new DevExpress.Utils.KeyShortcut(Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, DevExpress.Utils.ToolTipAnchor.Default) });
            txtCurrent.Properties.PasswordChar = '*';
            txtCurrent.Size = new System.Drawing.Size(345, 24);
            txtCurrent.TabIndex = 30;
            txtCurrent.ButtonClick += txtCurrent_ButtonClick;
            txtCurrent.Leave += txtCurrent_Leave;
            // 
            // labelControl2
            // 
            labelControl2.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 10F);
            labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 53, 148);
            labelControl2.Appearance.Options.UseFont = true;
            labelControl2.Appearance.Options.UseForeColor = true;
            labelControl2.Location = new System.Drawing.Point(12, 95);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(111, 18);
            labelControl2.TabIndex = 29;
            labelControl2.Text = "Current Password :";
            // 
            // llCancelRegister
            // 
            llCancelRegister.AutoSize = true;
            llCancelRegister.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            llCancelRegister.LinkBehavior = LinkBehavior.NeverUnderline;
            llCancelRegister.LinkColor = System.Drawing.Color.FromArgb(0, 53, 148);
            llCancelRegister.Location = new System.Drawing.Point(151, 338);
            llCancelRegister.Name = "llCancelRegister";
            llCancelRegister.Size = new System.Drawing.Size(66, 21);
            llCancelRegister.TabIndex = 32;
            llCancelRegister.TabStop = true;
            llCancelRegister.Text = "Cancel";
            llCancelRegister.LinkClicked += llCancelRegister_LinkClicked;
            // 
            // btnUpdate
            // 
            btnUpdate.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            btnUpdate.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            btnUpdate.Appearance.ForeColor = System.Drawing.Color.White;
            btnUpdate.Appearance.Options.UseBackColor = true;
            btnUpdate.Appearance.Options.UseFont = true;
            btnUpdate.Appearance.Options.UseForeColor = true;
            btnUpdate.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            btnUpdate.Cursor = Cursors.Hand;
            btnUpdate.Location = new System.Drawing.Point(57, 270);
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new System.Drawing.Size(254, 43);
            btnUpdate.TabIndex = 31;
            btnUpdate.Text = "Update";
            btnUpdate.Click += btnUpdate_Click;
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(chkNumber);
            groupControl1.Controls.Add(chkMinLength);
            groupControl1.Controls.Add(chkSpecial);
            groupControl1.Controls.Add(chkCapital);
            groupControl1.Location = new System.Drawing.Point(12, 12);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(345, 77);
            groupControl1.TabIndex = 33;
            groupControl1.Text = "Password Policy";
            // 
            // chkNumber
            // 
            chkNumber.Location = new System.Drawing.Point(181, 52);
            chkNumber.Name = "chkNumber";
            chkNumber.Properties.Caption = "1 number";
            chkNumber.Properties.ReadOnly = true;
            chkNumber.Size = new System.Drawing.Size(159, 20);
            chkNumber.TabIndex = 3;
            // 
            // chkMinLength
            // 
            chkMinLength.Location = new System.Drawing.Point(181, 26);
            chkMinLength.Name = "chkMinLength";
            chkMinLength.Properties.Caption = "8 characters minimum";
            chkMinLength.Properties.ReadOnly = true;
            chkMinLength.Size = new System.Drawing.Size(159, 20);
            chkMinLength.TabIndex = 2;
            // 
            // chkSpecial
            // 
            chkSpecial.Location = new System.Drawing.Point(5, 52);
            chkSpecial.Name = "chkSpecial";
            chkSpecial.Properties.Caption = "1 special character";
            chkSpecial.Properties.ReadOnly = true;
            chkSpecial.Size = new System.Drawing.Size(170, 20);
            chkSpecial.TabIndex = 1;
            // 
            // chkCapital
            // 
            chkCapital.Location = new System.Drawing.Point(5, 26);
            chkCapital.Name = "chkCapital";
            chkCapital.Properties.Caption = "1 capital letter";
            chkCapital.Properties.ReadOnly = true;
            chkCapital.Size = new System.Drawing.Size(170, 20);
            chkCapital.TabIndex = 0;
            // 
            // UserPassword
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(374, 371);
            ControlBox = false;
            Controls.Add(groupControl1);
            Controls.Add(llCancelRegister);
            Controls.Add(btnUpdate);
            Controls.Add(txtCurrent);
            Controls.Add(labelControl2);
            Controls.Add(txtUserPasswordConfirm);
            Controls.Add(txtUserPassword);
            Controls.Add(labelControl1);
            Controls.Add(lblPassword);
            Name = "UserPassword";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Update Password";
            ((System.ComponentModel.ISupportInitialize)txtUserPasswordConfirm.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtUserPassword.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCurrent.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)chkNumber.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkMinLength.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkSpecial.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkCapital.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
		}
	}
}
