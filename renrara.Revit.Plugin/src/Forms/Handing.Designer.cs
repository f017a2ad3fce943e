namespace renrara.Revit.Plugin.Forms
{
    partial class Handing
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
            this.dgvHanding = new System.Windows.Forms.DataGridView();
            this.colMark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHanding = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCurrent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHanding)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvHanding
            // 
            this.dgvHanding.AllowUserToAddRows = false;
            this.dgvHanding.AllowUserToDeleteRows = false;
            this.dgvHanding.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvHanding.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colMark, this.colType, this.colHanding, this.colCurrent });
            this.dgvHanding.Location = new System.Drawing.Point(12, 12);
            this.dgvHanding.Name = "dgvHanding";
            this.dgvHanding.RowHeadersVisible = false;
            this.dgvHanding.Size = new System.Drawing.Size(460, 300);
            this.dgvHanding.TabIndex = 0;
            // 
            // colMark
            // 
            this.colMark.HeaderText = "Mark";
            this.colMark.Name = "colMark";
            this.colMark.ReadOnly = true;
            this.colMark.Width = 80;
            // 
            // colType
            // 
            this.colType.HeaderText = "Type";
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            this.colType.Width = 140;
            // 
            // colHanding
            // 
            this.colHanding.HeaderText = "Handing";
            this.colHanding.Name = "colHanding";
            this.colHanding.Width = 100;
            // 
            // colCurrent
            // 
            this.colCurrent.HeaderText = "Door Handing";
            this.colCurrent.Name = "colCurrent";
            this.colCurrent.ReadOnly = true;
            this.colCurrent.Width = 120;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(316, 320);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Apply";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(397, 320);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // Handing
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 355);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dgvHanding);
            this.MinimizeBox = false;
            this.Name = "Handing";
            this.ShowInTaskbar = false;
            this.Text = "Door Handing";
            ((System.ComponentModel.ISupportInitialize)(this.dgvHanding)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvHanding;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMark;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHanding;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCurrent;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
