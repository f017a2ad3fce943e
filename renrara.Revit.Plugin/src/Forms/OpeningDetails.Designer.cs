namespace renrara.Revit.Plugin.Forms
{
    partial class OpeningDetails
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
            this.gcOpenings = new DevExpress.XtraGrid.GridControl();
            this.gvOpenings = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colMark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTypeMark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHardwareSetNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colComments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcHardware = new DevExpress.XtraGrid.GridControl();
            this.gvHardware = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProduct = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplier = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinish = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblHardwareSet = new DevExpress.XtraEditors.LabelControl();
            this.lblComments = new DevExpress.XtraEditors.LabelControl();
            this.txtComments = new DevExpress.XtraEditors.TextEdit();
            this.btnDoorComments = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gcOpenings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOpenings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcHardware)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvHardware)).BeginInit();
            this.SuspendLayout();
            // 
            // gcOpenings
            // 
            this.gcOpenings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gcOpenings.Location = new System.Drawing.Point(12, 12);
            this.gcOpenings.MainView = this.gvOpenings;
            this.gcOpenings.Name = "gcOpenings";
            this.gcOpenings.Size = new System.Drawing.Size(760, 220);
            this.gcOpenings.TabIndex = 0;
            this.gcOpenings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvOpenings });
            // 
            // gvOpenings
            // 
            this.gvOpenings.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colMark, this.colTypeMark, this.colLevel, this.colHardwareSetNo, this.colComments });
            this.gvOpenings.GridControl = this.gcOpenings;
            this.gvOpenings.Name = "gvOpenings";
            this.gvOpenings.OptionsBehavior.Editable = false;
            this.gvOpenings.OptionsView.ShowGroupPanel = false;
            this.gvOpenings.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvOpenings_FocusedRowChanged);
            // 
            // colMark
            // 
            this.colMark.Caption = "Mark";
            this.colMark.FieldName = "Mark";
            this.colMark.Name = "colMark";
            this.colMark.Visible = true;
            this.colMark.VisibleIndex = 0;
            // 
            // colTypeMark
            // 
            this.colTypeMark.Caption = "Type Mark";
            this.colTypeMark.FieldName = "TypeMark";
            this.colTypeMark.Name = "colTypeMark";
            this.colTypeMark.Visible = true;
            this.colTypeMark.VisibleIndex = 1;
            // 
            // colLevel
            // 
            this.colLevel.Caption = "Level";
            this.colLevel.FieldName = "DoorLevel.Name";
            this.colLevel.Name = "colLevel";
            this.colLevel.Visible = true;
            this.colLevel.VisibleIndex = 2;
            // 
            // colHardwareSetNo
            // 
            this.colHardwareSetNo.Caption = "Hardware Set";
            this.colHardwareSetNo.FieldName = "HardwareSetNo";
            this.colHardwareSetNo.Name = "colHardwareSetNo";
            this.colHardwareSetNo.Visible = true;
            this.colHardwareSetNo.VisibleIndex = 3;
            // 
            // colComments
            // 
            this.colComments.Caption = "Comments";
            this.colComments.FieldName = "Comments";
            this.colComments.Name = "colComments";
            this.colComments.Width = 200;
            this.colComments.Visible = true;
            this.colComments.VisibleIndex = 4;
            // 
            // lblHardwareSet
            // 
            this.lblHardwareSet.Location = new System.Drawing.Point(12, 242);
            this.lblHardwareSet.Name = "lblHardwareSet";
            this.lblHardwareSet.Size = new System.Drawing.Size(400, 16);
            this.lblHardwareSet.TabIndex = 1;
            this.lblHardwareSet.Text = "Hardware Set:";
            // 
            // gcHardware
            // 
            this.gcHardware.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gcHardware.Location = new System.Drawing.Point(12, 262);
            this.gcHardware.MainView = this.gvHardware;
            this.gcHardware.Name = "gcHardware";
            this.gcHardware.Size = new System.Drawing.Size(760, 180);
            this.gcHardware.TabIndex = 2;
            this.gcHardware.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvHardware });
            // 
            // gvHardware
            // 
            this.gvHardware.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colItem, this.colCode, this.colProduct, this.colSupplier, this.colFinish, this.colQuantity, this.colUnit });
            this.gvHardware.GridControl = this.gcHardware;
            this.gvHardware.Name = "gvHardware";
            this.gvHardware.OptionsBehavior.Editable = false;
            this.gvHardware.OptionsView.ShowGroupPanel = false;
            // 
            // colItem
            // 
            this.colItem.Caption = "Item";
            this.colItem.FieldName = "Item";
            this.colItem.Name = "colItem";
            this.colItem.Width = 40;
            this.colItem.Visible = true;
            this.colItem.VisibleIndex = 0;
            // 
            // colCode
            // 
            this.colCode.Caption = "Code";
            this.colCode.FieldName = "Code";
            this.colCode.Name = "colCode";
            this.colCode.Visible = true;
            this.colCode.VisibleIndex = 1;
            // 
            // colProduct
            // 
            this.colProduct.Caption = "Product";
            this.colProduct.FieldName = "Product";
            this.colProduct.Name = "colProduct";
            this.colProduct.Width = 200;
            this.colProduct.Visible = true;
            this.colProduct.VisibleIndex = 2;
            // 
            // colSupplier
            // 
            this.colSupplier.Caption = "Supplier";
            this.colSupplier.FieldName = "Supplier";
            this.colSupplier.Name = "colSupplier";
            this.colSupplier.Visible = true;
            this.colSupplier.VisibleIndex = 3;
            // 
            // colFinish
            // 
            this.colFinish.Caption = "Finish";
            this.colFinish.FieldName = "Finish";
            this.colFinish.Name = "colFinish";
            this.colFinish.Visible = true;
            this.colFinish.VisibleIndex = 4;
            // 
            // colQuantity
            // 
            this.colQuantity.Caption = "Qty";
            this.colQuantity.FieldName = "Quantity";
            this.colQuantity.Name = "colQuantity";
            this.colQuantity.Width = 40;
            this.colQuantity.Visible = true;
            this.colQuantity.VisibleIndex = 5;
            // 
            // colUnit
            // 
            this.colUnit.Caption = "Unit";
            this.colUnit.FieldName = "Unit";
            this.colUnit.Name = "colUnit";
            this.colUnit.Width = 40;
            this.colUnit.Visible = true;
            this.colUnit.VisibleIndex = 6;
            // 
            // lblComments
            // 
            this.lblComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblComments.Location = new System.Drawing.Point(12, 455);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(70, 16);
            this.lblComments.TabIndex = 3;
            this.lblComments.Text = "Comments:";
            // 
            // txtComments
            // 
            this.txtComments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtComments.Location = new System.Drawing.Point(88, 452);
            this.txtComments.Name = "txtComments";
            this.txtComments.ReadOnly = true;
            this.txtComments.Size = new System.Drawing.Size(684, 20);
            this.txtComments.TabIndex = 4;
            this.txtComments.TextChanged += new System.EventHandler(this.txtComments_TextChanged);
            this.txtComments.Leave += new System.EventHandler(this.txtComments_Leave);
            // 
            // btnDoorComments
            // 
            this.btnDoorComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDoorComments.Location = new System.Drawing.Point(496, 484);
            this.btnDoorComments.Name = "btnDoorComments";
            this.btnDoorComments.Size = new System.Drawing.Size(100, 26);
            this.btnDoorComments.TabIndex = 5;
            this.btnDoorComments.Text = "Edit Comments";
            this.btnDoorComments.Click += new System.EventHandler(this.btnDoorComments_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(602, 484);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 26);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save Changes";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(708, 484);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(64, 26);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Close";
            // 
            // OpeningDetails
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(784, 522);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDoorComments);
            this.Controls.Add(this.txtComments);
            this.Controls.Add(this.lblComments);
            this.Controls.Add(this.gcHardware);
            this.Controls.Add(this.lblHardwareSet);
            this.Controls.Add(this.gcOpenings);
            this.MinimizeBox = false;
            this.Name = "OpeningDetails";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Opening Details";
            this.Load += new System.EventHandler(this.OpeningDetails_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcOpenings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOpenings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcHardware)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvHardware)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraGrid.GridControl gcOpenings;
        private DevExpress.XtraGrid.Views.Grid.GridView gvOpenings;
        private DevExpress.XtraGrid.Columns.GridColumn colMark;
        private DevExpress.XtraGrid.Columns.GridColumn colTypeMark;
        private DevExpress.XtraGrid.Columns.GridColumn colLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colHardwareSetNo;
        private DevExpress.XtraGrid.Columns.GridColumn colComments;
        private DevExpress.XtraGrid.GridControl gcHardware;
        private DevExpress.XtraGrid.Views.Grid.GridView gvHardware;
        private DevExpress.XtraGrid.Columns.GridColumn colItem;
        private DevExpress.XtraGrid.Columns.GridColumn colCode;
        private DevExpress.XtraGrid.Columns.GridColumn colProduct;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplier;
        private DevExpress.XtraGrid.Columns.GridColumn colFinish;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colUnit;
        private DevExpress.XtraEditors.LabelControl lblHardwareSet;
        private DevExpress.XtraEditors.LabelControl lblComments;
        private DevExpress.XtraEditors.TextEdit txtComments;
        private DevExpress.XtraEditors.SimpleButton btnDoorComments;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
