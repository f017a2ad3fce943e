namespace renrara.Revit.Plugin.Forms
{
    partial class Reports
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
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblSummary = new System.Windows.Forms.Label();
            this.tcReports = new DevExpress.XtraTab.XtraTabControl();
            this.tpOpenings = new DevExpress.XtraTab.XtraTabPage();
            this.tpHardware = new DevExpress.XtraTab.XtraTabPage();
            this.gcOpenings = new DevExpress.XtraGrid.GridControl();
            this.gvOpenings = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcHardware = new DevExpress.XtraGrid.GridControl();
            this.gvHardware = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colMark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTypeMark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDoorLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromRoom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToRoom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHardwareSetNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProducts = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHardwareSet = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHardwareDoors = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHardwareCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHardwareProduct = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHardwareSupplier = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHardwareFinish = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHardwareQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHardwareUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHardwarePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHardwareTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcReports)).BeginInit();
            this.tcReports.SuspendLayout();
            this.tpOpenings.SuspendLayout();
            this.tpHardware.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcOpenings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOpenings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcHardware)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvHardware)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 495);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(884, 46);
            this.panel2.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(788, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(84, 26);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // lblSummary
            // 
            this.lblSummary.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSummary.Location = new System.Drawing.Point(0, 0);
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.lblSummary.Size = new System.Drawing.Size(884, 26);
            this.lblSummary.TabIndex = 0;
            this.lblSummary.Text = "...";
            // 
            // tcReports
            // 
            this.tcReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcReports.Location = new System.Drawing.Point(0, 26);
            this.tcReports.Name = "tcReports";
            this.tcReports.SelectedTabPage = this.tpOpenings;
            this.tcReports.Size = new System.Drawing.Size(884, 469);
            this.tcReports.TabIndex = 1;
            this.tcReports.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpOpenings,
            this.tpHardware});
            // 
            // tpOpenings
            // 
            this.tpOpenings.Controls.Add(this.gcOpenings);
            this.tpOpenings.Name = "tpOpenings";
            this.tpOpenings.Text = "Openings";
            // 
            // tpHardware
            // 
            this.tpHardware.Controls.Add(this.gcHardware);
            this.tpHardware.Name = "tpHardware";
            this.tpHardware.Text = "Hardware Sets";
            // 
            // gcOpenings
            // 
            this.gcOpenings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcOpenings.MainView = this.gvOpenings;
            this.gcOpenings.Name = "gcOpenings";
            this.gcOpenings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvOpenings});
            // 
            // gvOpenings
            // 
            this.gvOpenings.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMark,
            this.colTypeMark,
            this.colDoorLevel,
            this.colFromRoom,
            this.colToRoom,
            this.colHardwareSetNo,
            this.colProducts});
            this.gvOpenings.GridControl = this.gcOpenings;
            this.gvOpenings.Name = "gvOpenings";
            this.gvOpenings.OptionsBehavior.ReadOnly = true;
            this.gvOpenings.OptionsView.ShowGroupPanel = false;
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
            // colDoorLevel
            // 
            this.colDoorLevel.Caption = "Level";
            this.colDoorLevel.FieldName = "DoorLevel.Name";
            this.colDoorLevel.Name = "colDoorLevel";
            this.colDoorLevel.Visible = true;
            this.colDoorLevel.VisibleIndex = 2;
            // 
            // colFromRoom
            // 
            this.colFromRoom.Caption = "From Room";
            this.colFromRoom.FieldName = "FromRoom.Name";
            this.colFromRoom.Name = "colFromRoom";
            this.colFromRoom.Visible = true;
            this.colFromRoom.VisibleIndex = 3;
            // 
            // colToRoom
            // 
            this.colToRoom.Caption = "To Room";
            this.colToRoom.FieldName = "ToRoom.Name";
            this.colToRoom.Name = "colToRoom";
            this.colToRoom.Visible = true;
            this.colToRoom.VisibleIndex = 4;
            // 
            // colHardwareSetNo
            // 
            this.colHardwareSetNo.Caption = "Hardware Set";
            this.colHardwareSetNo.FieldName = "HardwareSetNo";
            this.colHardwareSetNo.Name = "colHardwareSetNo";
            this.colHardwareSetNo.Visible = true;
            this.colHardwareSetNo.VisibleIndex = 5;
            // 
            // colProducts
            // 
            this.colProducts.Caption = "Products";
            this.colProducts.FieldName = "HardwareSet.DoorHardware.Count";
            this.colProducts.Name = "colProducts";
            this.colProducts.Visible = true;
            this.colProducts.VisibleIndex = 6;
            // 
            // gcHardware
            // 
            this.gcHardware.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcHardware.MainView = this.gvHardware;
            this.gcHardware.Name = "gcHardware";
            this.gcHardware.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvHardware});
            // 
            // gvHardware
            // 
            this.gvHardware.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colHardwareSet,
            this.colHardwareDoors,
            this.colHardwareCode,
            this.colHardwareProduct,
            this.colHardwareSupplier,
            this.colHardwareFinish,
            this.colHardwareQuantity,
            this.colHardwareUnit,
            this.colHardwarePrice,
            this.colHardwareTotal});
            this.gvHardware.GridControl = this.gcHardware;
            this.gvHardware.Name = "gvHardware";
            this.gvHardware.OptionsBehavior.ReadOnly = true;
            this.gvHardware.OptionsView.ShowGroupPanel = false;
            // 
            // colHardwareSet
            // 
            this.colHardwareSet.Caption = "Hardware Set";
            this.colHardwareSet.FieldName = "HardwareSet";
            this.colHardwareSet.Name = "colHardwareSet";
            this.colHardwareSet.Visible = true;
            this.colHardwareSet.VisibleIndex = 0;
            // 
            // colHardwareDoors
            // 
            this.colHardwareDoors.Caption = "Openings";
            this.colHardwareDoors.FieldName = "Doors";
            this.colHardwareDoors.Name = "colHardwareDoors";
            this.colHardwareDoors.Visible = true;
            this.colHardwareDoors.VisibleIndex = 1;
            // 
            // colHardwareCode
            // 
            this.colHardwareCode.Caption = "Code";
            this.colHardwareCode.FieldName = "Hardware.Code";
            this.colHardwareCode.Name = "colHardwareCode";
            this.colHardwareCode.Visible = true;
            this.colHardwareCode.VisibleIndex = 2;
            // 
            // colHardwareProduct
            // 
            this.colHardwareProduct.Caption = "Product";
            this.colHardwareProduct.FieldName = "Hardware.Product";
            this.colHardwareProduct.Name = "colHardwareProduct";
            this.colHardwareProduct.Visible = true;
            this.colHardwareProduct.VisibleIndex = 3;
            // 
            // colHardwareSupplier
            // 
            this.colHardwareSupplier.Caption = "Supplier";
            this.colHardwareSupplier.FieldName = "Hardware.Supplier";
            this.colHardwareSupplier.Name = "colHardwareSupplier";
            this.colHardwareSupplier.Visible = true;
            this.colHardwareSupplier.VisibleIndex = 4;
            // 
            // colHardwareFinish
            // 
            this.colHardwareFinish.Caption = "Finish";
            this.colHardwareFinish.FieldName = "Hardware.Finish";
            this.colHardwareFinish.Name = "colHardwareFinish";
            this.colHardwareFinish.Visible = true;
            this.colHardwareFinish.VisibleIndex = 5;
            // 
            // colHardwareQuantity
            // 
            this.colHardwareQuantity.Caption = "Quantity";
            this.colHardwareQuantity.FieldName = "Hardware.Quantity";
            this.colHardwareQuantity.Name = "colHardwareQuantity";
            this.colHardwareQuantity.Visible = true;
            this.colHardwareQuantity.VisibleIndex = 6;
            // 
            // colHardwareUnit
            // 
            this.colHardwareUnit.Caption = "Unit";
            this.colHardwareUnit.FieldName = "Hardware.Unit";
            this.colHardwareUnit.Name = "colHardwareUnit";
            this.colHardwareUnit.Visible = true;
            this.colHardwareUnit.VisibleIndex = 7;
            // 
            // colHardwarePrice
            // 
            this.colHardwarePrice.Caption = "Price";
            this.colHardwarePrice.FieldName = "Hardware.Price";
            this.colHardwarePrice.Name = "colHardwarePrice";
            this.colHardwarePrice.Visible = true;
            this.colHardwarePrice.VisibleIndex = 8;
            // 
            // colHardwareTotal
            // 
            this.colHardwareTotal.Caption = "Total";
            this.colHardwareTotal.FieldName = "Hardware.Total";
            this.colHardwareTotal.Name = "colHardwareTotal";
            this.colHardwareTotal.Visible = true;
            this.colHardwareTotal.VisibleIndex = 9;
            // 
            // Reports
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 541);
            this.Controls.Add(this.tcReports);
            this.Controls.Add(this.lblSummary);
            this.Controls.Add(this.panel2);
            this.IconOptions.SvgImage = global::renrara.Revit.Plugin.Properties.Resources.Reports;
            this.Name = "Reports";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "renrara Reports";
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcOpenings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOpenings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcHardware)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvHardware)).EndInit();
            this.tpOpenings.ResumeLayout(false);
            this.tpHardware.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcReports)).EndInit();
            this.tcReports.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblSummary;
        private DevExpress.XtraTab.XtraTabControl tcReports;
        private DevExpress.XtraTab.XtraTabPage tpOpenings;
        private DevExpress.XtraTab.XtraTabPage tpHardware;
        private DevExpress.XtraGrid.GridControl gcOpenings;
        private DevExpress.XtraGrid.Views.Grid.GridView gvOpenings;
        private DevExpress.XtraGrid.GridControl gcHardware;
        private DevExpress.XtraGrid.Views.Grid.GridView gvHardware;
        private DevExpress.XtraGrid.Columns.GridColumn colMark;
        private DevExpress.XtraGrid.Columns.GridColumn colTypeMark;
        private DevExpress.XtraGrid.Columns.GridColumn colDoorLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colFromRoom;
        private DevExpress.XtraGrid.Columns.GridColumn colToRoom;
        private DevExpress.XtraGrid.Columns.GridColumn colHardwareSetNo;
        private DevExpress.XtraGrid.Columns.GridColumn colProducts;
        private DevExpress.XtraGrid.Columns.GridColumn colHardwareSet;
        private DevExpress.XtraGrid.Columns.GridColumn colHardwareDoors;
        private DevExpress.XtraGrid.Columns.GridColumn colHardwareCode;
        private DevExpress.XtraGrid.Columns.GridColumn colHardwareProduct;
        private DevExpress.XtraGrid.Columns.GridColumn colHardwareSupplier;
        private DevExpress.XtraGrid.Columns.GridColumn colHardwareFinish;
        private DevExpress.XtraGrid.Columns.GridColumn colHardwareQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colHardwareUnit;
        private DevExpress.XtraGrid.Columns.GridColumn colHardwarePrice;
        private DevExpress.XtraGrid.Columns.GridColumn colHardwareTotal;
    }
}
