namespace renrara.Revit.Plugin.Forms
{
    partial class ScheduleTest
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.gcHardware = new DevExpress.XtraGrid.GridControl();
            this.gvHardware = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colHardwareSet = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDoors = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProduct = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplier = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinish = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcHardware)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvHardware)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 495);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(884, 46);
            this.panel1.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(788, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(84, 26);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // gcHardware
            // 
            this.gcHardware.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcHardware.MainView = this.gvHardware;
            this.gcHardware.Name = "gcHardware";
            this.gcHardware.TabIndex = 0;
            this.gcHardware.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvHardware});
            // 
            // gvHardware
            // 
            this.gvHardware.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colHardwareSet,
            this.colDoors,
            this.colCode,
            this.colProduct,
            this.colSupplier,
            this.colFinish,
            this.colQuantity,
            this.colUnit,
            this.colPrice,
            this.colTotal});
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
            // colDoors
            // 
            this.colDoors.Caption = "Openings";
            this.colDoors.FieldName = "Doors";
            this.colDoors.Name = "colDoors";
            this.colDoors.Visible = true;
            this.colDoors.VisibleIndex = 1;
            // 
            // colCode
            // 
            this.colCode.Caption = "Code";
            this.colCode.FieldName = "Hardware.Code";
            this.colCode.Name = "colCode";
            this.colCode.Visible = true;
            this.colCode.VisibleIndex = 2;
            // 
            // colProduct
            // 
            this.colProduct.Caption = "Product";
            this.colProduct.FieldName = "Hardware.Product";
            this.colProduct.Name = "colProduct";
            this.colProduct.Visible = true;
            this.colProduct.VisibleIndex = 3;
            // 
            // colSupplier
            // 
            this.colSupplier.Caption = "Supplier";
            this.colSupplier.FieldName = "Hardware.Supplier";
            this.colSupplier.Name = "colSupplier";
            this.colSupplier.Visible = true;
            this.colSupplier.VisibleIndex = 4;
            // 
            // colFinish
            // 
            this.colFinish.Caption = "Finish";
            this.colFinish.FieldName = "Hardware.Finish";
            this.colFinish.Name = "colFinish";
            this.colFinish.Visible = true;
            this.colFinish.VisibleIndex = 5;
            // 
            // colQuantity
            // 
            this.colQuantity.Caption = "Quantity";
            this.colQuantity.FieldName = "Hardware.Quantity";
            this.colQuantity.Name = "colQuantity";
            this.colQuantity.Visible = true;
            this.colQuantity.VisibleIndex = 6;
            // 
            // colUnit
            // 
            this.colUnit.Caption = "Unit";
            this.colUnit.FieldName = "Hardware.Unit";
            this.colUnit.Name = "colUnit";
            this.colUnit.Visible = true;
            this.colUnit.VisibleIndex = 7;
            // 
            // colPrice
            // 
            this.colPrice.Caption = "Price";
            this.colPrice.FieldName = "Hardware.Price";
            this.colPrice.Name = "colPrice";
            this.colPrice.Visible = true;
            this.colPrice.VisibleIndex = 8;
            // 
            // colTotal
            // 
            this.colTotal.Caption = "Total";
            this.colTotal.FieldName = "Hardware.Total";
            this.colTotal.Name = "colTotal";
            this.colTotal.Visible = true;
            this.colTotal.VisibleIndex = 9;
            // 
            // ScheduleTest
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 541);
            this.Controls.Add(this.gcHardware);
            this.Controls.Add(this.panel1);
            this.Name = "ScheduleTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "renrara Ironmongery Schedule by Hardware Set";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcHardware)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvHardware)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnClose;
        private DevExpress.XtraGrid.GridControl gcHardware;
        private DevExpress.XtraGrid.Views.Grid.GridView gvHardware;
        private DevExpress.XtraGrid.Columns.GridColumn colHardwareSet;
        private DevExpress.XtraGrid.Columns.GridColumn colDoors;
        private DevExpress.XtraGrid.Columns.GridColumn colCode;
        private DevExpress.XtraGrid.Columns.GridColumn colProduct;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplier;
        private DevExpress.XtraGrid.Columns.GridColumn colFinish;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colUnit;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal;
    }
}
