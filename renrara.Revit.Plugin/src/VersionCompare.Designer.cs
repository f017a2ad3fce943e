using System.Drawing;
using System.Windows.Forms;

namespace renrara.Revit.Plugin
{
    partial class VersionCompare
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.SplitContainer scHorizontal;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel pnlPreviousVersion;
        private System.Windows.Forms.ComboBox cmbPreviousVersion;
        private System.Windows.Forms.Label lblSelect;
        private System.Windows.Forms.Button btnOK;
        private DevExpress.XtraGrid.GridControl gcParameters;
        private DevExpress.XtraGrid.Views.Grid.GridView gvParameters;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevExpress.XtraGrid.GridControl gcOld;
        private DevExpress.XtraGrid.Views.Grid.GridView gvOld;
        private DevExpress.XtraGrid.GridControl gcNew;
        private DevExpress.XtraGrid.Views.Grid.GridView gvNew;
        private System.Windows.Forms.BindingSource hardwareBindingSource1;
        private DevExpress.XtraGrid.Columns.GridColumn colHardwareDocumentID1;
        private DevExpress.XtraGrid.Columns.GridColumn colIronmongeryType1;
        private DevExpress.XtraGrid.Columns.GridColumn colImage1;
        private DevExpress.XtraGrid.Columns.GridColumn colCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colProduct1;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplier1;
        private DevExpress.XtraGrid.Columns.GridColumn colFinish1;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity1;
        private DevExpress.XtraGrid.Columns.GridColumn colUnit1;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice1;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal1;
        private DevExpress.XtraGrid.Columns.GridColumn colProductID1;
        private DevExpress.XtraGrid.Columns.GridColumn colItem1;
        private DevExpress.XtraGrid.Columns.GridColumn colSeperatedURLs1;
        private System.Windows.Forms.BindingSource hardwareBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colHardwareDocumentID;
        private DevExpress.XtraGrid.Columns.GridColumn colIronmongeryType;
        private DevExpress.XtraGrid.Columns.GridColumn colImage;
        private DevExpress.XtraGrid.Columns.GridColumn colCode;
        private DevExpress.XtraGrid.Columns.GridColumn colProduct;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplier;
        private DevExpress.XtraGrid.Columns.GridColumn colFinish;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colUnit;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colProductID;
        private DevExpress.XtraGrid.Columns.GridColumn colItem;
        private DevExpress.XtraGrid.Columns.GridColumn colSeperatedURLs;
        private System.Windows.Forms.RichTextBox rtbDifferences;
        private DevExpress.XtraGrid.Columns.GridColumn colMark;
        private DevExpress.XtraGrid.Columns.GridColumn colTypeMark;
        private DevExpress.XtraGrid.Columns.GridColumn colLevel;
        private Label lblOLD;
        private Label lblNEW;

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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VersionCompare));
            panel2 = new Panel();
            btnCancel = new Button();
            scHorizontal = new SplitContainer();
            splitContainer1 = new SplitContainer();
            gcParameters = new DevExpress.XtraGrid.GridControl();
            gvParameters = new DevExpress.XtraGrid.Views.Grid.GridView();
            colMark = new DevExpress.XtraGrid.Columns.GridColumn();
            colTypeMark = new DevExpress.XtraGrid.Columns.GridColumn();
            colLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            splitContainer2 = new SplitContainer();
            gcOld = new DevExpress.XtraGrid.GridControl();
            hardwareBindingSource1 = new BindingSource(components);
            gvOld = new DevExpress.XtraGrid.Views.Grid.GridView();
            colHardwareDocumentID1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colIronmongeryType1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colImage1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colProduct1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colSupplier1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colFinish1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colQuantity1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colPrice1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colUnit1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colTotal1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colProductID1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colItem1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colSeperatedURLs1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gcNew = new DevExpress.XtraGrid.GridControl();
            hardwareBindingSource = new BindingSource(components);
            gvNew = new DevExpress.XtraGrid.Views.Grid.GridView();
            colHardwareDocumentID = new DevExpress.XtraGrid.Columns.GridColumn();
            colIronmongeryType = new DevExpress.XtraGrid.Columns.GridColumn();
            colImage = new DevExpress.XtraGrid.Columns.GridColumn();
            colCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colProduct = new DevExpress.XtraGrid.Columns.GridColumn();
            colSupplier = new DevExpress.XtraGrid.Columns.GridColumn();
            colFinish = new DevExpress.XtraGrid.Columns.GridColumn();
            colQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            colUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            colTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            colProductID = new DevExpress.XtraGrid.Columns.GridColumn();
            colItem = new DevExpress.XtraGrid.Columns.GridColumn();
            colSeperatedURLs = new DevExpress.XtraGrid.Columns.GridColumn();
            pnlPreviousVersion = new Panel();
            btnOK = new Button();
            lblSelect = new Label();
            cmbPreviousVersion = new ComboBox();
            rtbDifferences = new RichTextBox();
            lblOLD = new Label();
            lblNEW = new Label();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)scHorizontal).BeginInit();
            scHorizontal.Panel1.SuspendLayout();
            scHorizontal.Panel2.SuspendLayout();
            scHorizontal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gcParameters).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gvParameters).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gcOld).BeginInit();
            ((System.ComponentModel.ISupportInitialize)hardwareBindingSource1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gvOld).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gcNew).BeginInit();
            ((System.ComponentModel.ISupportInitialize)hardwareBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gvNew).BeginInit();
            pnlPreviousVersion.SuspendLayout();
            SuspendLayout();
            // 
            // panel2
            // 
            panel2.BorderStyle = BorderStyle.Fixed3D;
            panel2.Controls.Add(btnCancel);
            panel2.Dock = DockStyle.Bottom;
            panel2.Location = new Point(0, 594);
            panel2.Name = "panel2";
            panel2.Size = new Size(1208, 46);
            panel2.TabIndex = 18;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.BackColor = Color.FromArgb(228, 0, 43);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCancel.ForeColor = Color.White;
            btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            btnCancel.ImeMode = ImeMode.NoControl;
            btnCancel.Location = new Point(1110, 7);
            btnCancel.Margin = new Padding(3, 2, 3, 2);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(84, 26);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Close";
            btnCancel.UseVisualStyleBackColor = false;
            // 
            // scHorizontal
            // 
            scHorizontal.Dock = DockStyle.Fill;
            scHorizontal.Location = new Point(0, 0);
            scHorizontal.Name = "scHorizontal";
            scHorizontal.Orientation = Orientation.Horizontal;
            // 
            // scHorizontal.Panel1
            // 
            scHorizontal.Panel1.Controls.Add(splitContainer1);
            // 
            // scHorizontal.Panel2
            // 
            scHorizontal.Panel2.Controls.Add(rtbDifferences);
            scHorizontal.Size = new Size(1208, 594);
            scHorizontal.SplitterDistance = 364;
            scHorizontal.TabIndex = 19;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(gcParameters);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(splitContainer2);
            splitContainer1.Panel2.Controls.Add(pnlPreviousVersion);
            splitContainer1.Size = new Size(1208, 364);
            splitContainer1.SplitterDistance = 300;
            splitContainer1.TabIndex = 0;
            // 
            // gcParameters
            // 
            gcParameters.Dock = DockStyle.Fill;
            gcParameters.Location = new Point(0, 0);
            gcParameters.MainView = gvParameters;
            gcParameters.Name = "gcParameters";
            gcParameters.Size = new Size(300, 364);
            gcParameters.TabIndex = 8;
            gcParameters.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvParameters });
            // 
            // gvParameters
            // 
            gvParameters.Appearance.HeaderPanel.BackColor = Color.FromArgb(72, 72, 72);
            gvParameters.Appearance.HeaderPanel.BackColor2 = Color.FromArgb(72, 72, 72);
            gvParameters.Appearance.HeaderPanel.BorderColor = Color.FromArgb(72, 72, 72);
            gvParameters.Appearance.HeaderPanel.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            gvParameters.Appearance.HeaderPanel.ForeColor = Color.Black;
            gvParameters.Appearance.OddRow.BackColor = Color.FromArgb(208, 212, 235);
            gvParameters.Appearance.OddRow.BackColor2 = Color.FromArgb(208, 212, 235);
            gvParameters.Appearance.OddRow.Options.UseBackColor = true;
            gvParameters.Appearance.Row.Font = new Font("Tahoma", 10F);
            gvParameters.Appearance.Row.Options.UseFont = true;
            gvParameters.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colMark, colTypeMark, colLevel });
            gvParameters.GridControl = gcParameters;
            gvParameters.Name = "gvParameters";
            gvParameters.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gvParameters.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gvParameters.OptionsBehavior.Editable = false;
            gvParameters.OptionsBehavior.ReadOnly = true;
            gvParameters.OptionsDetail.EnableMasterViewMode = false;
            gvParameters.OptionsSelection.CheckBoxSelectorColumnWidth = 25;
            gvParameters.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Full;
            gvParameters.OptionsView.ColumnAutoWidth = false;
            gvParameters.OptionsView.EnableAppearanceOddRow = true;
            gvParameters.OptionsView.ShowGroupPanel = false;
            gvParameters.FocusedRowChanged += gvParameters_FocusedRowChanged;
            // 
            // colMark
            // 
            colMark.Caption = "Mark";
            colMark.FieldName = "Mark";
            colMark.Name = "colMark";
            colMark.Visible = true;
            colMark.VisibleIndex = 0;
            // 
            // colTypeMark
            // 
            colTypeMark.Caption = "Type Mark";
            colTypeMark.FieldName = "TypeMark";
            colTypeMark.Name = "colTypeMark";
            colTypeMark.Visible = true;
            colTypeMark.VisibleIndex = 1;
            // 
            // colLevel
            // 
            colLevel.Caption = "Level";
            colLevel.FieldName = "Level";
            colLevel.Name = "colLevel";
            colLevel.Visible = true;
            colLevel.VisibleIndex = 2;
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Location = new Point(0, 63);
            splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            splitContainer2.Panel1.Controls.Add(gcOld);
            splitContainer2.Panel1.Controls.Add(lblOLD);
            // 
            // splitContainer2.Panel2
            // 
            splitContainer2.Panel2.Controls.Add(lblNEW);
            splitContainer2.Panel2.Controls.Add(gcNew);
            splitContainer2.Size = new Size(904, 301);
            splitContainer2.SplitterDistance = 405;
            splitContainer2.TabIndex = 1;
            // 
            // gcOld
            // 
            gcOld.DataSource = hardwareBindingSource1;
            gcOld.Dock = DockStyle.Fill;
            gcOld.Location = new Point(0, 25);
            gcOld.MainView = gvOld;
            gcOld.Name = "gcOld";
            gcOld.Size = new Size(405, 276);
            gcOld.TabIndex = 9;
            gcOld.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvOld });
            // 
            // hardwareBindingSource1
            // 
            hardwareBindingSource1.DataSource = typeof(renrara.Revit.ObjectLite.Hardware.Hardware);
            // 
            // gvOld
            // 
            gvOld.Appearance.HeaderPanel.BackColor = Color.FromArgb(72, 72, 72);
            gvOld.Appearance.HeaderPanel.BackColor2 = Color.FromArgb(72, 72, 72);
            gvOld.Appearance.HeaderPanel.BorderColor = Color.FromArgb(72, 72, 72);
            gvOld.Appearance.HeaderPanel.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            gvOld.Appearance.HeaderPanel.ForeColor = Color.White;
            gvOld.Appearance.OddRow.BackColor = Color.FromArgb(208, 212, 235);
            gvOld.Appearance.OddRow.BackColor2 = Color.FromArgb(208, 212, 235);
            gvOld.Appearance.OddRow.Options.UseBackColor = true;
            gvOld.Appearance.Row.Font = new Font("Tahoma", 10F);
            gvOld.Appearance.Row.Options.UseFont = true;
            gvOld.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colHardwareDocumentID1, colIronmongeryType1, colImage1, colCode1, colProduct1, colSupplier1, colFinish1, colQuantity1, colPrice1, colUnit1, colTotal1, colProductID1, colItem1, colSeperatedURLs1 });
            gvOld.GridControl = gcOld;
            gvOld.Name = "gvOld";
            gvOld.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gvOld.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gvOld.OptionsBehavior.Editable = false;
            gvOld.OptionsBehavior.ReadOnly = true;
            gvOld.OptionsDetail.EnableMasterViewMode = false;
            gvOld.OptionsSelection.CheckBoxSelectorColumnWidth = 25;
            gvOld.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Full;
            gvOld.OptionsView.ColumnAutoWidth = false;
            gvOld.OptionsView.EnableAppearanceOddRow = true;
            gvOld.OptionsView.ShowGroupPanel = false;
            // 
            // colHardwareDocumentID1
            // 
            colHardwareDocumentID1.FieldName = "HardwareDocumentID";
            colHardwareDocumentID1.Name = "colHardwareDocumentID1";
            // 
            // colIronmongeryType1
            // 
            colIronmongeryType1.FieldName = "IronmongeryType";
            colIronmongeryType1.Name = "colIronmongeryType1";
            // 
            // colImage1
            // 
            colImage1.FieldName = "Image";
            colImage1.Name = "colImage1";
            // 
            // colCode1
            // 
            colCode1.FieldName = "Code";
            colCode1.Name = "colCode1";
            colCode1.Visible = true;
            colCode1.VisibleIndex = 0;
            // 
            // colProduct1
            // 
            colProduct1.FieldName = "Product";
            colProduct1.Name = "colProduct1";
            colProduct1.Visible = true;
            colProduct1.VisibleIndex = 1;
            // 
            // colSupplier1
            // 
            colSupplier1.FieldName = "Supplier";
            colSupplier1.Name = "colSupplier1";
            // 
            // colFinish1
            // 
            colFinish1.FieldName = "Finish";
            colFinish1.Name = "colFinish1";
            // 
            // colQuantity1
            // 
            colQuantity1.FieldName = "Quantity";
            colQuantity1.Name = "colQuantity1";
            colQuantity1.Visible = true;
            colQuantity1.VisibleIndex = 2;
            // 
            // colPrice1
            // 
            colPrice1.FieldName = "Price";
            colPrice1.Name = "colPrice1";
            colPrice1.Visible = true;
            colPrice1.VisibleIndex = 4;
            // 
            // colUnit1
            // 
            colUnit1.FieldName = "Unit";
            colUnit1.Name = "colUnit1";
            colUnit1.Visible = true;
            colUnit1.VisibleIndex = 3;
            // 
            // colTotal1
            // 
            colTotal1.FieldName = "Total";
            colTotal1.Name = "colTotal1";
            colTotal1.Visible = true;
            colTotal1.VisibleIndex = 5;
            // 
            // colProductID1
            // 
            colProductID1.FieldName = "ProductID";
            colProductID1.Name = "colProductID1";
            // 
            // colItem1
            // 
            colItem1.FieldName = "Item";
            colItem1.Name = "colItem1";
            // 
            // colSeperatedURLs1
            // 
            colSeperatedURLs1.FieldName = "SeperatedURLs";
            colSeperatedURLs1.Name = "colSeperatedURLs1";
            colSeperatedURLs1.OptionsColumn.ReadOnly = true;
            // 
            // gcNew
            // 
            gcNew.DataSource = hardwareBindingSource;
            gcNew.Dock = DockStyle.Fill;
            gcNew.Location = new Point(0, 0);
            gcNew.MainView = gvNew;
            gcNew.Name = "gcNew";
            gcNew.Size = new Size(495, 301);
            gcNew.TabIndex = 9;
            gcNew.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvNew });
            // 
            // hardwareBindingSource
            // 
            hardwareBindingSource.DataSource = typeof(renrara.Revit.ObjectLite.Hardware.Hardware);
            // 
            // gvNew
            // 
            gvNew.Appearance.HeaderPanel.BackColor = Color.FromArgb(72, 72, 72);
            gvNew.Appearance.HeaderPanel.BackColor2 = Color.FromArgb(72, 72, 72);
            gvNew.Appearance.HeaderPanel.BorderColor = Color.FromArgb(72, 72, 72);
            gvNew.Appearance.HeaderPanel.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            gvNew.Appearance.HeaderPanel.ForeColor = Color.White;
            gvNew.Appearance.OddRow.BackColor = Color.FromArgb(208, 212, 235);
            gvNew.Appearance.OddRow.BackColor2 = Color.FromArgb(208, 212, 235);
            gvNew.Appearance.OddRow.Options.UseBackColor = true;
            gvNew.Appearance.Row.Font = new Font("Tahoma", 10F);
            gvNew.Appearance.Row.Options.UseFont = true;
            gvNew.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colHardwareDocumentID, colIronmongeryType, colImage, colCode, colProduct, colSupplier, colFinish, colQuantity, colPrice, colUnit, colTotal, colProductID, colItem, colSeperatedURLs });
            gvNew.GridControl = gcNew;
            gvNew.Name = "gvNew";
            gvNew.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gvNew.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gvNew.OptionsBehavior.Editable = false;
            gvNew.OptionsBehavior.ReadOnly = true;
            gvNew.OptionsDetail.EnableMasterViewMode = false;
            gvNew.OptionsSelection.CheckBoxSelectorColumnWidth = 25;
            gvNew.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Full;
            gvNew.OptionsView.ColumnAutoWidth = false;
            gvNew.OptionsView.EnableAppearanceOddRow = true;
            gvNew.OptionsView.ShowGroupPanel = false;
            // 
            // colHardwareDocumentID
            // 
            colHardwareDocumentID.FieldName = "HardwareDocumentID";
            colHardwareDocumentID.Name = "colHardwareDocumentID";
            // 
            // colIronmongeryType
            // 
            colIronmongeryType.FieldName = "IronmongeryType";
            colIronmongeryType.Name = "colIronmongeryType";
            // 
            // colImage
            // 
            colImage.FieldName = "Image";
            colImage.Name = "colImage";
            // 
            // colCode
            // 
            colCode.FieldName = "Code";
            colCode.Name = "colCode";
            colCode.Visible = true;
            colCode.VisibleIndex = 0;
            // 
            // colProduct
            // 
            colProduct.FieldName = "Product";
            colProduct.Name = "colProduct";
            colProduct.Visible = true;
            colProduct.VisibleIndex = 1;
            // 
            // colSupplier
            // 
            colSupplier.FieldName = "Supplier";
            colSupplier.Name = "colSupplier";
            // 
            // colFinish
            // 
            colFinish.FieldName = "Finish";
            colFinish.Name = "colFinish";
            // 
            // colQuantity
            // 
            colQuantity.FieldName = "Quantity";
            colQuantity.Name = "colQuantity";
            colQuantity.Visible = true;
            colQuantity.VisibleIndex = 2;
            // 
            // colPrice
            // 
            colPrice.FieldName = "Price";
            colPrice.Name = "colPrice";
            colPrice.Visible = true;
            colPrice.VisibleIndex = 3;
            // 
            // colUnit
            // 
            colUnit.FieldName = "Unit";
            colUnit.Name = "colUnit";
            colUnit.Visible = true;
            colUnit.VisibleIndex = 4;
            // 
            // colTotal
            // 
            colTotal.FieldName = "Total";
            colTotal.Name = "colTotal";
            colTotal.Visible = true;
            colTotal.VisibleIndex = 5;
            // 
            // colProductID
            // 
            colProductID.FieldName = "ProductID";
            colProductID.Name = "colProductID";
            // 
            // colItem
            // 
            colItem.FieldName = "Item";
            colItem.Name = "colItem";
            // 
            // colSeperatedURLs
            // 
            colSeperatedURLs.FieldName = "SeperatedURLs";
            colSeperatedURLs.Name = "colSeperatedURLs";
            colSeperatedURLs.OptionsColumn.ReadOnly = true;
            // 
            // pnlPreviousVersion
            // 
            pnlPreviousVersion.BorderStyle = BorderStyle.FixedSingle;
            pnlPreviousVersion.Controls.Add(btnOK);
            pnlPreviousVersion.Controls.Add(lblSelect);
            pnlPreviousVersion.Controls.Add(cmbPreviousVersion);
            pnlPreviousVersion.Dock = DockStyle.Top;
            pnlPreviousVersion.Location = new Point(0, 0);
            pnlPreviousVersion.Name = "pnlPreviousVersion";
            pnlPreviousVersion.Size = new Size(904, 63);
            pnlPreviousVersion.TabIndex = 0;
            pnlPreviousVersion.Visible = false;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.BackColor = Color.FromArgb(0, 53, 148);
            btnOK.DialogResult = DialogResult.OK;
            btnOK.FlatAppearance.BorderSize = 0;
            btnOK.FlatStyle = FlatStyle.Flat;
            btnOK.ForeColor = Color.White;
            btnOK.ImageAlign = ContentAlignment.MiddleLeft;
            btnOK.ImeMode = ImeMode.NoControl;
            btnOK.Location = new Point(176, 32);
            btnOK.Margin = new Padding(3, 2, 3, 2);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(172, 26);
            btnOK.TabIndex = 6;
            btnOK.Text = "Load and Compare";
            btnOK.UseVisualStyleBackColor = false;
            // 
            // lblSelect
            // 
            lblSelect.AutoSize = true;
            lblSelect.Location = new Point(13, 9);
            lblSelect.Name = "lblSelect";
            lblSelect.Size = new Size(157, 13);
            lblSelect.TabIndex = 1;
            lblSelect.Text = "Select the version to compare :";
            // 
            // cmbPreviousVersion
            // 
            cmbPreviousVersion.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPreviousVersion.FormattingEnabled = true;
            cmbPreviousVersion.Location = new Point(176, 6);
            cmbPreviousVersion.Name = "cmbPreviousVersion";
            cmbPreviousVersion.Size = new Size(172, 21);
            cmbPreviousVersion.TabIndex = 0;
            // 
            // rtbDifferences
            // 
            rtbDifferences.Dock = DockStyle.Fill;
            rtbDifferences.Location = new Point(0, 0);
            rtbDifferences.Name = "rtbDifferences";
            rtbDifferences.ReadOnly = true;
            rtbDifferences.Size = new Size(1208, 226);
            rtbDifferences.TabIndex = 0;
            rtbDifferences.Text = "";
            // 
            // lblOLD
            // 
            lblOLD.Dock = DockStyle.Top;
            lblOLD.Font = new Font("Tahoma", 12F);
            lblOLD.Location = new Point(0, 0);
            lblOLD.Name = "lblOLD";
            lblOLD.Size = new Size(405, 25);
            lblOLD.TabIndex = 10;
            lblOLD.Text = "Old";
            lblOLD.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblNEW
            // 
            lblNEW.Dock = DockStyle.Top;
            lblNEW.Font = new Font("Tahoma", 12F);
            lblNEW.Location = new Point(0, 0);
            lblNEW.Name = "lblNEW";
            lblNEW.Size = new Size(495, 25);
            lblNEW.TabIndex = 10;
            lblNEW.Text = "New";
            lblNEW.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // VersionCompare
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1208, 640);
            Controls.Add(scHorizontal);
            Controls.Add(panel2);
            IconOptions.Image = (Image)resources.GetObject("VersionCompare.IconOptions.Image");
            Name = "VersionCompare";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Compare Versions";
            Load += VersionCompare_Load;
            panel2.ResumeLayout(false);
            scHorizontal.Panel1.ResumeLayout(false);
            scHorizontal.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)scHorizontal).EndInit();
            scHorizontal.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gcParameters).EndInit();
            ((System.ComponentModel.ISupportInitialize)gvParameters).EndInit();
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gcOld).EndInit();
            ((System.ComponentModel.ISupportInitialize)hardwareBindingSource1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gvOld).EndInit();
            ((System.ComponentModel.ISupportInitialize)gcNew).EndInit();
            ((System.ComponentModel.ISupportInitialize)hardwareBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)gvNew).EndInit();
            pnlPreviousVersion.ResumeLayout(false);
            pnlPreviousVersion.PerformLayout();
            ResumeLayout(false);
        }


        #endregion
    }
}
