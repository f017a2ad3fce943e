namespace renrara.Revit.Plugin.Forms
{
    partial class ConfirmElementChanges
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
            this.lblSummary = new DevExpress.XtraEditors.LabelControl();
            this.gcChanges = new DevExpress.XtraGrid.GridControl();
            this.gvChanges = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colMark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHardwareSet = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIronmongery = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnApply = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gcChanges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvChanges)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSummary
            // 
            this.lblSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSummary.Location = new System.Drawing.Point(12, 12);
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Size = new System.Drawing.Size(660, 32);
            this.lblSummary.TabIndex = 0;
            // 
            // gcChanges
            // 
            this.gcChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gcChanges.Location = new System.Drawing.Point(12, 50);
            this.gcChanges.MainView = this.gvChanges;
            this.gcChanges.Name = "gcChanges";
            this.gcChanges.Size = new System.Drawing.Size(660, 300);
            this.gcChanges.TabIndex = 1;
            this.gcChanges.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvChanges });
            // 
            // gvChanges
            // 
            this.gvChanges.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colMark, this.colHardwareSet, this.colIronmongery });
            this.gvChanges.GridControl = this.gcChanges;
            this.gvChanges.Name = "gvChanges";
            this.gvChanges.OptionsSelection.MultiSelect = true;
            this.gvChanges.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gvChanges.OptionsSelection.CheckBoxSelectorField = "Apply";
            this.gvChanges.OptionsView.ShowGroupPanel = false;
            // 
            // colMark
            // 
            this.colMark.Caption = "Mark";
            this.colMark.FieldName = "Mark";
            this.colMark.Name = "colMark";
            this.colMark.OptionsColumn.AllowEdit = false;
            this.colMark.Width = 60;
            this.colMark.Visible = true;
            this.colMark.VisibleIndex = 0;
            // 
            // colHardwareSet
            // 
            this.colHardwareSet.Caption = "Hardware Set";
            this.colHardwareSet.FieldName = "HardwareSet";
            this.colHardwareSet.Name = "colHardwareSet";
            this.colHardwareSet.OptionsColumn.AllowEdit = false;
            this.colHardwareSet.Width = 80;
            this.colHardwareSet.Visible = true;
            this.colHardwareSet.VisibleIndex = 1;
            // 
            // colIronmongery
            // 
            this.colIronmongery.Caption = "Ironmongery";
            this.colIronmongery.FieldName = "Ironmongery";
            this.colIronmongery.Name = "colIronmongery";
            this.colIronmongery.OptionsColumn.AllowEdit = false;
            this.colIronmongery.Width = 400;
            this.colIronmongery.Visible = true;
            this.colIronmongery.VisibleIndex = 2;
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnApply.Location = new System.Drawing.Point(486, 360);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(100, 26);
            this.btnApply.TabIndex = 2;
            this.btnApply.Text = "Apply Changes";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(592, 360);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // ConfirmElementChanges
            // 
            this.AcceptButton = this.btnApply;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(684, 398);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.gcChanges);
            this.Controls.Add(this.lblSummary);
            this.MinimizeBox = false;
            this.Name = "ConfirmElementChanges";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Confirm the changes to your project";
            this.Load += new System.EventHandler(this.ConfirmElementChanges_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcChanges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvChanges)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl lblSummary;
        private DevExpress.XtraGrid.GridControl gcChanges;
        private DevExpress.XtraGrid.Views.Grid.GridView gvChanges;
        private DevExpress.XtraGrid.Columns.GridColumn colMark;
        private DevExpress.XtraGrid.Columns.GridColumn colHardwareSet;
        private DevExpress.XtraGrid.Columns.GridColumn colIronmongery;
        private DevExpress.XtraEditors.SimpleButton btnApply;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
