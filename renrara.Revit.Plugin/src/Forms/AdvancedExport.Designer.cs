using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ComponentManager = Autodesk.Windows.ComponentManager;
using DevExpress.XtraReports.UI;
using static renrara.Revit.Plugin.Commands.Export;
using renrara.Revit.ObjectLibrary;

namespace renrara.Revit.Plugin.Forms
{
    partial class AdvancedExport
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkExludeHidden = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.cmbViews = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.rbExportExcel = new System.Windows.Forms.RadioButton();
            this.rbExportJSON = new System.Windows.Forms.RadioButton();
            this.chkcmbViews = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbPhase = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbDesignOptions = new System.Windows.Forms.ComboBox();
            this.chkcmbLinkedDocuments = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.chkLinked = new DevExpress.XtraEditors.CheckEdit();
            this.cbxDirect = new System.Windows.Forms.CheckBox();
            this.btnFloorPlanSchedule = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cmbWorkset = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbSchedules = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkcmbViews.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkcmbLinkedDocuments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLinked.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWorkset.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSchedules.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.chkExludeHidden);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.cmbViews);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.rbExportExcel);
            this.panel2.Controls.Add(this.rbExportJSON);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 256);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(336, 46);
            this.panel2.TabIndex = 9;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(0)))), ((int)(((byte)(43)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(147, 7);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // chkExludeHidden
            // 
            this.chkExludeHidden.AutoSize = true;
            this.chkExludeHidden.Enabled = false;
            this.chkExludeHidden.Location = new System.Drawing.Point(13, 27);
            this.chkExludeHidden.Name = "chkExludeHidden";
            this.chkExludeHidden.Size = new System.Drawing.Size(147, 17);
            this.chkExludeHidden.TabIndex = 30;
            this.chkExludeHidden.Text = "Exclude Hidden Openings";
            this.chkExludeHidden.UseVisualStyleBackColor = true;
            this.chkExludeHidden.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(53)))), ((int)(((byte)(148)))));
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(238, 7);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 26);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cmbViews
            // 
            this.cmbViews.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbViews.FormattingEnabled = true;
            this.cmbViews.Location = new System.Drawing.Point(74, 11);
            this.cmbViews.Name = "cmbViews";
            this.cmbViews.Size = new System.Drawing.Size(205, 21);
            this.cmbViews.TabIndex = 16;
            this.cmbViews.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 14);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 13);
            this.label5.TabIndex = 34;
            this.label5.Text = "Export Format :";
            this.label5.Visible = false;
            // 
            // rbExportExcel
            // 
            this.rbExportExcel.AutoSize = true;
            this.rbExportExcel.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbExportExcel.Location = new System.Drawing.Point(187, 12);
            this.rbExportExcel.Name = "rbExportExcel";
            this.rbExportExcel.Size = new System.Drawing.Size(50, 17);
            this.rbExportExcel.TabIndex = 33;
            this.rbExportExcel.Text = "Excel";
            this.rbExportExcel.UseVisualStyleBackColor = true;
            this.rbExportExcel.Visible = false;
            this.rbExportExcel.CheckedChanged += new System.EventHandler(this.rbExportExcel_CheckedChanged);
            // 
            // rbExportJSON
            // 
            this.rbExportJSON.AutoSize = true;
            this.rbExportJSON.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbExportJSON.Checked = true;
            this.rbExportJSON.Location = new System.Drawing.Point(99, 12);
            this.rbExportJSON.Name = "rbExportJSON";
            this.rbExportJSON.Size = new System.Drawing.Size(51, 17);
            this.rbExportJSON.TabIndex = 32;
            this.rbExportJSON.TabStop = true;
            this.rbExportJSON.Text = "JSON";
            this.rbExportJSON.UseVisualStyleBackColor = true;
            this.rbExportJSON.Visible = false;
            // 
            // chkcmbViews
            // 
            this.chkcmbViews.EditValue = "";
            this.chkcmbViews.Location = new System.Drawing.Point(115, 66);
            this.chkcmbViews.Name = "chkcmbViews";
            this.chkcmbViews.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.chkcmbViews.Size = new System.Drawing.Size(205, 20);
            this.chkcmbViews.TabIndex = 24;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(73, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "View :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(66, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "Phase :";
            // 
            // cmbPhase
            // 
            this.cmbPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPhase.FormattingEnabled = true;
            this.cmbPhase.Location = new System.Drawing.Point(115, 12);
            this.cmbPhase.Name = "cmbPhase";
            this.cmbPhase.Size = new System.Drawing.Size(205, 21);
            this.cmbPhase.TabIndex = 21;
            this.cmbPhase.SelectedIndexChanged += new System.EventHandler(this.cmbPhase_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(29, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "Design Option :";
            // 
            // cmbDesignOptions
            // 
            this.cmbDesignOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDesignOptions.FormattingEnabled = true;
            this.cmbDesignOptions.Location = new System.Drawing.Point(115, 39);
            this.cmbDesignOptions.Name = "cmbDesignOptions";
            this.cmbDesignOptions.Size = new System.Drawing.Size(205, 21);
            this.cmbDesignOptions.TabIndex = 19;
            // 
            // chkcmbLinkedDocuments
            // 
            this.chkcmbLinkedDocuments.EditValue = "";
            this.chkcmbLinkedDocuments.Enabled = false;
            this.chkcmbLinkedDocuments.Location = new System.Drawing.Point(115, 170);
            this.chkcmbLinkedDocuments.Name = "chkcmbLinkedDocuments";
            this.chkcmbLinkedDocuments.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.chkcmbLinkedDocuments.Size = new System.Drawing.Size(205, 20);
            this.chkcmbLinkedDocuments.TabIndex = 26;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 173);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.TabIndex = 27;
            this.label2.Text = "Linked Documents :";
            // 
            // chkLinked
            // 
            this.chkLinked.Location = new System.Drawing.Point(115, 144);
            this.chkLinked.Name = "chkLinked";
            this.chkLinked.Properties.Caption = "Include openings from linked files";
            this.chkLinked.Size = new System.Drawing.Size(205, 20);
            this.chkLinked.TabIndex = 28;
            this.chkLinked.CheckedChanged += new System.EventHandler(this.chkLinked_CheckedChanged);
            // 
            // cbxDirect
            // 
            this.cbxDirect.AutoSize = true;
            this.cbxDirect.Checked = true;
            this.cbxDirect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxDirect.Location = new System.Drawing.Point(115, 196);
            this.cbxDirect.Name = "cbxDirect";
            this.cbxDirect.Size = new System.Drawing.Size(157, 17);
            this.cbxDirect.TabIndex = 29;
            this.cbxDirect.Text = "Send directly to renrara";
            this.cbxDirect.UseVisualStyleBackColor = true;
            this.cbxDirect.CheckedChanged += new System.EventHandler(this.cbxDirect_CheckedChanged);
            // 
            // btnFloorPlanSchedule
            // 
            this.btnFloorPlanSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFloorPlanSchedule.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(53)))), ((int)(((byte)(148)))));
            this.btnFloorPlanSchedule.FlatAppearance.BorderSize = 0;
            this.btnFloorPlanSchedule.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFloorPlanSchedule.ForeColor = System.Drawing.Color.White;
            this.btnFloorPlanSchedule.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFloorPlanSchedule.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnFloorPlanSchedule.Location = new System.Drawing.Point(115, 218);
            this.btnFloorPlanSchedule.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnFloorPlanSchedule.Name = "btnFloorPlanSchedule";
            this.btnFloorPlanSchedule.Size = new System.Drawing.Size(205, 26);
            this.btnFloorPlanSchedule.TabIndex = 31;
            this.btnFloorPlanSchedule.Text = "Floor Plans and Schedules";
            this.btnFloorPlanSchedule.UseVisualStyleBackColor = false;
            this.btnFloorPlanSchedule.Click += new System.EventHandler(this.btnFloorPlanSchedule_Click);
            // 
            // cmbWorkset
            // 
            this.cmbWorkset.EditValue = "";
            this.cmbWorkset.Location = new System.Drawing.Point(115, 92);
            this.cmbWorkset.Name = "cmbWorkset";
            this.cmbWorkset.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbWorkset.Size = new System.Drawing.Size(205, 20);
            this.cmbWorkset.TabIndex = 33;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(56, 95);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 13);
            this.label6.TabIndex = 32;
            this.label6.Text = "Workset :";
            // 
            // cmbSchedules
            // 
            this.cmbSchedules.EditValue = "";
            this.cmbSchedules.Location = new System.Drawing.Point(115, 118);
            this.cmbSchedules.Name = "cmbSchedules";
            this.cmbSchedules.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbSchedules.Size = new System.Drawing.Size(205, 20);
            this.cmbSchedules.TabIndex = 35;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(47, 121);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(62, 13);
            this.label7.TabIndex = 34;
            this.label7.Text = "Schedules :";
            // 
            // AdvancedExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 302);
            this.Controls.Add(this.cmbSchedules);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmbWorkset);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnFloorPlanSchedule);
            this.Controls.Add(this.cbxDirect);
            this.Controls.Add(this.chkLinked);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkcmbLinkedDocuments);
            this.Controls.Add(this.chkcmbViews);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbPhase);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbDesignOptions);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedExport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Advanced Export Options";
            this.Load += new System.EventHandler(this.AdvancedExport_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkcmbViews.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkcmbLinkedDocuments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLinked.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWorkset.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSchedules.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal List<ObjectLite.BaseElement> Sets;
        internal List<ObjectLite.BaseElement> Schedules;

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox cmbViews;
        private DevExpress.XtraEditors.CheckedComboBoxEdit chkcmbViews;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbPhase;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbDesignOptions;
        private Autodesk.Revit.UI.UIDocument RevitDoc { get; set; }
        private DevExpress.XtraEditors.CheckedComboBoxEdit chkcmbLinkedDocuments;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.CheckEdit chkLinked;
        private System.Windows.Forms.CheckBox cbxDirect;
        private System.Windows.Forms.CheckBox chkExludeHidden;
        private System.Windows.Forms.Button btnFloorPlanSchedule;
        private System.Windows.Forms.RadioButton rbExportJSON;
        private System.Windows.Forms.RadioButton rbExportExcel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ToolTip toolTip1;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cmbWorkset;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cmbSchedules;
        private System.Windows.Forms.Label label7;

        /// <summary>
        /// A PhaseElement class to store the proposed and demolished phase name for proper display
        /// of the phase and design option combobox
        /// </summary>
        public class PhaseElement : ObjectLite.BaseElement
        {
            /// <summary>
            /// The ID of the phase
            /// </summary>
            public long PhaseID { get; set; }

            /// <summary>
            /// The guid of the phase.
            /// </summary>
            public string PhaseGuid { get; set; }

            /// <summary>
            /// The name of the phase
            /// </summary>
            public string PhaseName { get; set; }
            public PhaseElement() { }
            /// <summary>
            /// A Phase
            /// </summary>
            public PhaseElement(Element e)
            {
                var item = RevitHelper.CreateBaseElement(e);
                ElementID = item.ElementID;
                GUID = item.GUID;
                Name = item.Name;
            }

            public PhaseElement(Element e, Document doc, List<Element> openings) : this(e,doc)
            {
                var oCount = openings.Count(match => match.CreatedPhaseId.Value == PhaseID);
                PhaseName += $" ({oCount} openings)";
            }


            public PhaseElement(Element e, UIDocument doc, ObjectLite.Project proj) : this(e)
            {
            }

            /// <summary>
            /// A Design Option
            /// </summary>
            public PhaseElement(Element e, Document doc) : this(e)
            {
                if (e.IsPhaseCreatedValid(e.CreatedPhaseId))
                {
                    PhaseID = e.CreatedPhaseId.Value;
                    var phaseElement = doc.GetElement(e.CreatedPhaseId);
                    if (phaseElement != null)
                    {
                        PhaseName = phaseElement.Name;
                        PhaseGuid = phaseElement.UniqueId;
                    }
                }
                else
                {
                    if (e is Phase px)
                    {
                        PhaseID = e.Id.Value;
                        PhaseName = e.Name;
                        PhaseGuid = e.UniqueId;
                    }
                    else
                    {
                        PhaseID = -1;
                        PhaseName = String.Empty;
                        PhaseGuid = String.Empty;
                    }
                }
            }

            /// <summary>
            /// Create an element with a name and ID, 
            /// Often used for an "All" prompt in a combo for an element type.
            /// </summary>
            public PhaseElement(string name, long id, string guid) : base(name, id, guid)
            {

            }
        }
    }
}
