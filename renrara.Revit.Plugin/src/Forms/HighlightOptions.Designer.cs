namespace renrara.Revit.Plugin.Forms
{
    partial class HighlightOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.clbLevels = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.btnHighlightSelected = new System.Windows.Forms.Button();
            this.btnRemoveSelected = new System.Windows.Forms.Button();
            this.btnHighlightAll = new System.Windows.Forms.Button();
            this.btnRemoveAll = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnNoSpecification = new System.Windows.Forms.Button();
            this.lblNumberViews = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clbLevels)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 249);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(562, 46);
            this.panel2.TabIndex = 10;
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
            this.btnCancel.Location = new System.Drawing.Point(373, 7);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 26);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(464, 7);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 26);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // clbLevels
            // 
            this.clbLevels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbLevels.CheckOnClick = true;
            this.clbLevels.Location = new System.Drawing.Point(12, 32);
            this.clbLevels.Name = "clbLevels";
            this.clbLevels.Size = new System.Drawing.Size(232, 203);
            this.clbLevels.TabIndex = 0;
            // 
            // btnHighlightSelected
            // 
            this.btnHighlightSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHighlightSelected.BackColor = System.Drawing.SystemColors.Control;
            this.btnHighlightSelected.FlatAppearance.BorderSize = 0;
            this.btnHighlightSelected.ForeColor = System.Drawing.Color.Black;
            this.btnHighlightSelected.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHighlightSelected.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnHighlightSelected.Location = new System.Drawing.Point(250, 32);
            this.btnHighlightSelected.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnHighlightSelected.Name = "btnHighlightSelected";
            this.btnHighlightSelected.Size = new System.Drawing.Size(300, 26);
            this.btnHighlightSelected.TabIndex = 1;
            this.btnHighlightSelected.Text = "Highlight Openings on Selected View(s)";
            this.btnHighlightSelected.UseVisualStyleBackColor = false;
            this.btnHighlightSelected.Click += new System.EventHandler(this.btnHighlightSelected_Click);
            // 
            // btnRemoveSelected
            // 
            this.btnRemoveSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveSelected.BackColor = System.Drawing.SystemColors.Control;
            this.btnRemoveSelected.FlatAppearance.BorderSize = 0;
            this.btnRemoveSelected.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnRemoveSelected.ForeColor = System.Drawing.Color.Black;
            this.btnRemoveSelected.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemoveSelected.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRemoveSelected.Location = new System.Drawing.Point(250, 62);
            this.btnRemoveSelected.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRemoveSelected.Name = "btnRemoveSelected";
            this.btnRemoveSelected.Size = new System.Drawing.Size(300, 26);
            this.btnRemoveSelected.TabIndex = 2;
            this.btnRemoveSelected.Text = "Remove Highlighting from Selected View(s)";
            this.btnRemoveSelected.UseVisualStyleBackColor = false;
            this.btnRemoveSelected.Click += new System.EventHandler(this.btnRemoveSelected_Click);
            // 
            // btnHighlightAll
            // 
            this.btnHighlightAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHighlightAll.BackColor = System.Drawing.SystemColors.Control;
            this.btnHighlightAll.FlatAppearance.BorderSize = 0;
            this.btnHighlightAll.ForeColor = System.Drawing.Color.Black;
            this.btnHighlightAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHighlightAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnHighlightAll.Location = new System.Drawing.Point(250, 92);
            this.btnHighlightAll.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnHighlightAll.Name = "btnHighlightAll";
            this.btnHighlightAll.Size = new System.Drawing.Size(300, 26);
            this.btnHighlightAll.TabIndex = 3;
            this.btnHighlightAll.Text = "Highlight All Openings on all Views";
            this.btnHighlightAll.UseVisualStyleBackColor = false;
            this.btnHighlightAll.Click += new System.EventHandler(this.btnHighlightAll_Click);
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveAll.BackColor = System.Drawing.SystemColors.Control;
            this.btnRemoveAll.FlatAppearance.BorderSize = 0;
            this.btnRemoveAll.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnRemoveAll.ForeColor = System.Drawing.Color.Black;
            this.btnRemoveAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemoveAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRemoveAll.Location = new System.Drawing.Point(250, 122);
            this.btnRemoveAll.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(300, 26);
            this.btnRemoveAll.TabIndex = 4;
            this.btnRemoveAll.Text = "Remove Highlighting from all Views";
            this.btnRemoveAll.UseVisualStyleBackColor = false;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(175, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Please select the views to update :";
            // 
            // btnNoSpecification
            // 
            this.btnNoSpecification.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNoSpecification.BackColor = System.Drawing.SystemColors.Control;
            this.btnNoSpecification.FlatAppearance.BorderSize = 0;
            this.btnNoSpecification.ForeColor = System.Drawing.Color.Black;
            this.btnNoSpecification.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNoSpecification.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnNoSpecification.Location = new System.Drawing.Point(250, 152);
            this.btnNoSpecification.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnNoSpecification.Name = "btnNoSpecification";
            this.btnNoSpecification.Size = new System.Drawing.Size(300, 26);
            this.btnNoSpecification.TabIndex = 11;
            this.btnNoSpecification.Text = "Highlight Openings with no Specification";
            this.btnNoSpecification.UseVisualStyleBackColor = false;
            this.btnNoSpecification.Click += new System.EventHandler(this.btnNoSpecification_Click);
            // 
            // lblNumberViews
            // 
            this.lblNumberViews.AutoSize = true;
            this.lblNumberViews.Location = new System.Drawing.Point(250, 222);
            this.lblNumberViews.Name = "lblNumberViews";
            this.lblNumberViews.Size = new System.Drawing.Size(19, 13);
            this.lblNumberViews.TabIndex = 12;
            this.lblNumberViews.Text = "...";
            // 
            // HighlightOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 295);
            this.Controls.Add(this.lblNumberViews);
            this.Controls.Add(this.btnNoSpecification);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnRemoveAll);
            this.Controls.Add(this.btnHighlightAll);
            this.Controls.Add(this.btnRemoveSelected);
            this.Controls.Add(this.btnHighlightSelected);
            this.Controls.Add(this.clbLevels);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.SvgImage = global::renrara.Revit.Plugin.Properties.Resources.Highlight;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HighlightOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Highlight Options";
            this.Load += new System.EventHandler(this.HighlightOptions_Load);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.clbLevels)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private DevExpress.XtraEditors.CheckedListBoxControl clbLevels;
        private System.Windows.Forms.Button btnHighlightSelected;
        private System.Windows.Forms.Button btnRemoveSelected;
        private System.Windows.Forms.Button btnHighlightAll;
        private System.Windows.Forms.Button btnRemoveAll;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnNoSpecification;
        private System.Windows.Forms.Label lblNumberViews;
    }
}
