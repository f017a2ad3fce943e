namespace renrara.Revit.Plugin.Forms
{
    partial class Schedule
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
            components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode3 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode4 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode5 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Schedule));
            this.bgvHardware = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colImage = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colCode = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colSupplier = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colFinish = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colProduct = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.gridBand3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colQuantity = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colUnit = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colPrice = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colTotal = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colProductImage = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gcOpenings = new DevExpress.XtraGrid.GridControl();
            this.openingBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.bgvOpenings = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gbOpeningIdentity = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colCategory = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colMark = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colTypeMark = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colSort = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDescription = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colComments = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colFireRating = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colFrameDetail = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDoorStatus = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colIsNew = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colCustomField1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colCustomField2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colCustomField3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDesignOption = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colSelected = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colHardwareSet = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colElementID = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colGUID = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbOpeningLocation = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colDoorLevel = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colFromRoom = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colToRoom = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbOpeningrenrara = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colHardwareSetNo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDoorIronmongery = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbOpeningMeasurements = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colMeasurementsWidth = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colMeasurementsHeight = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colMeasurementsThickness = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colMeasurementsArea = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colLength = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bgvDoorIronmongery = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gbHardwareImage = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colHardwareImage = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colHardwareImageDetail = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colHardwareCode = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colHardwareSupplier = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colHardwareFinish = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colHardwareProduct = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbHardwareCost = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colHardwareQuantity = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colHardwareUnit = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colHardwarePrice = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colHardwareTotal = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gcIronmongery = new DevExpress.XtraGrid.GridControl();
            this.bgvIronmongeryOpenings = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gridBand5 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colIronMark = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colIronTypeMark = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand6 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colIronLevel = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colIronFromRoom = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colIronToRoom = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand7 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridBand8 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gvIronmongery = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colIronmongeryType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHardwareSetIronmongeryType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.scheduleHardwareSetBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnScheduleByHardwareSet = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnScheduleByMark = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.bgvHardware)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcOpenings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.openingBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bgvOpenings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bgvDoorIronmongery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcIronmongery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bgvIronmongeryOpenings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvIronmongery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scheduleHardwareSetBindingSource)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bgvHardware
            // 
            this.bgvHardware.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(235)))));
            this.bgvHardware.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.bgvHardware.Appearance.OddRow.Options.UseBackColor = true;
            this.bgvHardware.Appearance.OddRow.Options.UseForeColor = true;
            this.bgvHardware.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1,
            this.gridBand2,
            this.gridBand3});
            this.bgvHardware.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colImage,
            this.colCode,
            this.colProduct,
            this.colSupplier,
            this.colFinish,
            this.colQuantity,
            this.colUnit,
            this.colPrice,
            this.colTotal,
            this.colProductImage});
            this.bgvHardware.GridControl = this.gcOpenings;
            this.bgvHardware.Name = "bgvHardware";
            this.bgvHardware.OptionsBehavior.Editable = false;
            this.bgvHardware.OptionsBehavior.ReadOnly = true;
            this.bgvHardware.OptionsDetail.ShowDetailTabs = false;
            this.bgvHardware.OptionsView.EnableAppearanceEvenRow = true;
            this.bgvHardware.OptionsView.EnableAppearanceOddRow = true;
            this.bgvHardware.OptionsView.ShowDetailButtons = false;
            this.bgvHardware.OptionsView.ShowGroupPanel = false;
            this.bgvHardware.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.bgvHardware_CustomDrawGroupPanel);
            this.bgvHardware.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.advBandedGridView2_CustomUnboundColumnData);
            this.bgvHardware.DoubleClick += new System.EventHandler(this.bgvHardware_DoubleClick);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Hardware Image";
            this.gridBand1.Columns.Add(this.colImage);
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.VisibleIndex = 0;
            this.gridBand1.Width = 128;
            // 
            // colImage
            // 
            this.colImage.AutoFillDown = true;
            this.colImage.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colImage.FieldName = "ProductImage";
            this.colImage.Name = "colImage";
            this.colImage.OptionsColumn.AllowEdit = false;
            this.colImage.RowCount = 2;
            this.colImage.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colImage.Visible = true;
            this.colImage.Width = 128;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // gridBand2
            // 
            this.gridBand2.Caption = "Hardware Detail";
            this.gridBand2.Columns.Add(this.colCode);
            this.gridBand2.Columns.Add(this.colSupplier);
            this.gridBand2.Columns.Add(this.colFinish);
            this.gridBand2.Columns.Add(this.colProduct);
            this.gridBand2.Name = "gridBand2";
            this.gridBand2.VisibleIndex = 1;
            this.gridBand2.Width = 235;
            // 
            // colCode
            // 
            this.colCode.FieldName = "Code";
            this.colCode.Name = "colCode";
            this.colCode.OptionsColumn.AllowEdit = false;
            this.colCode.Visible = true;
            this.colCode.Width = 78;
            // 
            // colSupplier
            // 
            this.colSupplier.FieldName = "Supplier";
            this.colSupplier.Name = "colSupplier";
            this.colSupplier.OptionsColumn.AllowEdit = false;
            this.colSupplier.Visible = true;
            this.colSupplier.Width = 78;
            // 
            // colFinish
            // 
            this.colFinish.FieldName = "Finish";
            this.colFinish.Name = "colFinish";
            this.colFinish.OptionsColumn.AllowEdit = false;
            this.colFinish.Visible = true;
            this.colFinish.Width = 79;
            // 
            // colProduct
            // 
            this.colProduct.AppearanceCell.Options.UseTextOptions = true;
            this.colProduct.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.colProduct.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colProduct.FieldName = "Product";
            this.colProduct.Name = "colProduct";
            this.colProduct.OptionsColumn.AllowEdit = false;
            this.colProduct.RowIndex = 1;
            this.colProduct.Visible = true;
            this.colProduct.Width = 235;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // gridBand3
            // 
            this.gridBand3.Caption = "Hardware Cost";
            this.gridBand3.Columns.Add(this.colQuantity);
            this.gridBand3.Columns.Add(this.colUnit);
            this.gridBand3.Columns.Add(this.colPrice);
            this.gridBand3.Columns.Add(this.colTotal);
            this.gridBand3.Name = "gridBand3";
            this.gridBand3.VisibleIndex = 2;
            this.gridBand3.Width = 225;
            // 
            // colQuantity
            // 
            this.colQuantity.FieldName = "Quantity";
            this.colQuantity.Name = "colQuantity";
            this.colQuantity.OptionsColumn.AllowEdit = false;
            this.colQuantity.Visible = true;
            // 
            // colUnit
            // 
            this.colUnit.FieldName = "Unit";
            this.colUnit.Name = "colUnit";
            this.colUnit.OptionsColumn.AllowEdit = false;
            this.colUnit.Visible = true;
            // 
            // colPrice
            // 
            this.colPrice.FieldName = "Price";
            this.colPrice.Name = "colPrice";
            this.colPrice.OptionsColumn.AllowEdit = false;
            this.colPrice.Visible = true;
            // 
            // colTotal
            // 
            this.colTotal.FieldName = "Total";
            this.colTotal.Name = "colTotal";
            this.colTotal.OptionsColumn.AllowEdit = false;
            this.colTotal.RowIndex = 1;
            this.colTotal.Visible = true;
            this.colTotal.Width = 225;
            // 
            // colProductImage
            // 
            this.colProductImage.Caption = "ImageLocation";
            this.colProductImage.FieldName = "Image";
            this.colProductImage.Name = "colProductImage";
            // 
            // gcOpenings
            // 
            this.gcOpenings.BackgroundImage = global::renrara.Revit.Plugin.Properties.Resources.renrara;
            this.gcOpenings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.gcOpenings.DataSource = this.openingBindingSource;
            this.gcOpenings.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.LevelTemplate = this.bgvHardware;
            gridLevelNode2.LevelTemplate = this.gridView1;
            gridLevelNode2.RelationName = "URLs";
            gridLevelNode1.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode2});
            gridLevelNode1.RelationName = "IronmongeryDetails";
            this.gcOpenings.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gcOpenings.Location = new System.Drawing.Point(0, 0);
            this.gcOpenings.MainView = this.bgvOpenings;
            this.gcOpenings.Name = "gcOpenings";
            this.gcOpenings.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1,
            this.repositoryItemMemoEdit1});
            this.gcOpenings.Size = new System.Drawing.Size(953, 417);
            this.gcOpenings.TabIndex = 0;
            this.gcOpenings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bgvOpenings,
            this.gridView1,
            this.bgvHardware});
            // 
            // openingBindingSource
            // 
            this.openingBindingSource.DataSource = typeof(renrara.Revit.Plugin.Forms.Schedule.Opening);
            // 
            // bgvOpenings
            // 
            this.bgvOpenings.Appearance.EvenRow.BackColor = System.Drawing.Color.Transparent;
            this.bgvOpenings.Appearance.EvenRow.Options.UseBackColor = true;
            this.bgvOpenings.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(53)))), ((int)(((byte)(148)))));
            this.bgvOpenings.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.bgvOpenings.Appearance.FocusedRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.bgvOpenings.Appearance.FocusedRow.Options.UseBackColor = true;
            this.bgvOpenings.Appearance.FocusedRow.Options.UseForeColor = true;
            this.bgvOpenings.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(235)))));
            this.bgvOpenings.Appearance.OddRow.Options.UseBackColor = true;
            this.bgvOpenings.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gbOpeningIdentity,
            this.gbOpeningLocation,
            this.gbOpeningrenrara,
            this.gbOpeningMeasurements});
            this.bgvOpenings.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colSort,
            this.colCategory,
            this.colMark,
            this.colTypeMark,
            this.colMeasurementsWidth,
            this.colDoorIronmongery,
            this.colDescription,
            this.colComments,
            this.colFireRating,
            this.colHardwareSetNo,
            this.colDoorLevel,
            this.colFromRoom,
            this.colToRoom,
            this.colFrameDetail,
            this.colDoorStatus,
            this.colIsNew,
            this.colCustomField1,
            this.colCustomField2,
            this.colCustomField3,
            this.colDesignOption,
            this.colSelected,
            this.colHardwareSet,
            this.colName,
            this.colElementID,
            this.colGUID,
            this.colMeasurementsHeight,
            this.colMeasurementsThickness,
            this.colMeasurementsArea});
            this.bgvOpenings.GridControl = this.gcOpenings;
            this.bgvOpenings.GroupCount = 1;
            this.bgvOpenings.Name = "bgvOpenings";
            this.bgvOpenings.OptionsBehavior.Editable = false;
            this.bgvOpenings.OptionsBehavior.ReadOnly = true;
            this.bgvOpenings.OptionsDetail.DetailMode = DevExpress.XtraGrid.Views.Grid.DetailMode.Embedded;
            this.bgvOpenings.OptionsFind.AlwaysVisible = true;
            this.bgvOpenings.OptionsFind.ShowCloseButton = false;
            this.bgvOpenings.OptionsFind.ShowFindButton = false;
            this.bgvOpenings.OptionsPrint.ExpandAllDetails = true;
            this.bgvOpenings.OptionsPrint.PrintDetails = true;
            this.bgvOpenings.OptionsPrint.PrintPreview = true;
            this.bgvOpenings.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Full;
            this.bgvOpenings.OptionsView.EnableAppearanceEvenRow = true;
            this.bgvOpenings.OptionsView.EnableAppearanceOddRow = true;
            this.bgvOpenings.OptionsView.ShowGroupPanel = false;
            this.bgvOpenings.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colCategory, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.bgvOpenings.DoubleClick += new System.EventHandler(this.bgvOpenings_DoubleClick);
            // 
            // gbOpeningIdentity
            // 
            this.gbOpeningIdentity.Caption = "Identity";
            this.gbOpeningIdentity.Columns.Add(this.colCategory);
            this.gbOpeningIdentity.Columns.Add(this.colMark);
            this.gbOpeningIdentity.Columns.Add(this.colTypeMark);
            this.gbOpeningIdentity.Columns.Add(this.colSort);
            this.gbOpeningIdentity.Columns.Add(this.colDescription);
            this.gbOpeningIdentity.Columns.Add(this.colComments);
            this.gbOpeningIdentity.Columns.Add(this.colFireRating);
            this.gbOpeningIdentity.Columns.Add(this.colFrameDetail);
            this.gbOpeningIdentity.Columns.Add(this.colDoorStatus);
            this.gbOpeningIdentity.Columns.Add(this.colIsNew);
            this.gbOpeningIdentity.Columns.Add(this.colCustomField1);
            this.gbOpeningIdentity.Columns.Add(this.colCustomField2);
            this.gbOpeningIdentity.Columns.Add(this.colCustomField3);
            this.gbOpeningIdentity.Columns.Add(this.colDesignOption);
            this.gbOpeningIdentity.Columns.Add(this.colSelected);
            this.gbOpeningIdentity.Columns.Add(this.colHardwareSet);
            this.gbOpeningIdentity.Columns.Add(this.colName);
            this.gbOpeningIdentity.Columns.Add(this.colElementID);
            this.gbOpeningIdentity.Columns.Add(this.colGUID);
            this.gbOpeningIdentity.Name = "gbOpeningIdentity";
            this.gbOpeningIdentity.VisibleIndex = 0;
            this.gbOpeningIdentity.Width = 161;
            // 
            // colCategory
            // 
            this.colCategory.FieldName = "Category";
            this.colCategory.Name = "colCategory";
            this.colCategory.OptionsColumn.AllowEdit = false;
            // 
            // colMark
            // 
            this.colMark.FieldName = "Mark";
            this.colMark.Name = "colMark";
            this.colMark.OptionsColumn.AllowEdit = false;
            this.colMark.Visible = true;
            this.colMark.Width = 79;
            // 
            // colTypeMark
            // 
            this.colTypeMark.FieldName = "TypeMark";
            this.colTypeMark.Name = "colTypeMark";
            this.colTypeMark.OptionsColumn.AllowEdit = false;
            this.colTypeMark.Visible = true;
            this.colTypeMark.Width = 82;
            // 
            // colSort
            // 
            this.colSort.FieldName = "Sort";
            this.colSort.Name = "colSort";
            // 
            // colDescription
            // 
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colComments
            // 
            this.colComments.FieldName = "Comments";
            this.colComments.Name = "colComments";
            // 
            // colFireRating
            // 
            this.colFireRating.FieldName = "FireRating";
            this.colFireRating.Name = "colFireRating";
            // 
            // colFrameDetail
            // 
            this.colFrameDetail.FieldName = "FrameDetail";
            this.colFrameDetail.Name = "colFrameDetail";
            // 
            // colDoorStatus
            // 
            this.colDoorStatus.FieldName = "DoorStatus";
            this.colDoorStatus.Name = "colDoorStatus";
            // 
            // colIsNew
            // 
            this.colIsNew.FieldName = "IsNew";
            this.colIsNew.Name = "colIsNew";
            // 
            // colCustomField1
            // 
            this.colCustomField1.FieldName = "CustomField1";
            this.colCustomField1.Name = "colCustomField1";
            // 
            // colCustomField2
            // 
            this.colCustomField2.FieldName = "CustomField2";
            this.colCustomField2.Name = "colCustomField2";
            // 
            // colCustomField3
            // 
            this.colCustomField3.FieldName = "CustomField3";
            this.colCustomField3.Name = "colCustomField3";
            // 
            // colDesignOption
            // 
            this.colDesignOption.FieldName = "DesignOption";
            this.colDesignOption.Name = "colDesignOption";
            // 
            // colSelected
            // 
            this.colSelected.FieldName = "Selected";
            this.colSelected.Name = "colSelected";
            // 
            // colHardwareSet
            // 
            this.colHardwareSet.FieldName = "HardwareSet";
            this.colHardwareSet.Name = "colHardwareSet";
            // 
            // colName
            // 
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            // 
            // colElementID
            // 
            this.colElementID.FieldName = "ElementID";
            this.colElementID.Name = "colElementID";
            // 
            // colGUID
            // 
            this.colGUID.FieldName = "GUID";
            this.colGUID.Name = "colGUID";
            // 
            // gbOpeningLocation
            // 
            this.gbOpeningLocation.Caption = "Location";
            this.gbOpeningLocation.Columns.Add(this.colDoorLevel);
            this.gbOpeningLocation.Columns.Add(this.colFromRoom);
            this.gbOpeningLocation.Columns.Add(this.colToRoom);
            this.gbOpeningLocation.Name = "gbOpeningLocation";
            this.gbOpeningLocation.VisibleIndex = 1;
            this.gbOpeningLocation.Width = 242;
            // 
            // colDoorLevel
            // 
            this.colDoorLevel.Caption = "Level";
            this.colDoorLevel.FieldName = "DoorLevel.Name";
            this.colDoorLevel.Name = "colDoorLevel";
            this.colDoorLevel.OptionsColumn.AllowEdit = false;
            this.colDoorLevel.Visible = true;
            this.colDoorLevel.Width = 79;
            // 
            // colFromRoom
            // 
            this.colFromRoom.Caption = "From Room";
            this.colFromRoom.FieldName = "FromRoom.Name";
            this.colFromRoom.Name = "colFromRoom";
            this.colFromRoom.OptionsColumn.AllowEdit = false;
            this.colFromRoom.Visible = true;
            this.colFromRoom.Width = 79;
            // 
            // colToRoom
            // 
            this.colToRoom.Caption = "To Room";
            this.colToRoom.FieldName = "ToRoom.Name";
            this.colToRoom.Name = "colToRoom";
            this.colToRoom.OptionsColumn.AllowEdit = false;
            this.colToRoom.Visible = true;
            this.colToRoom.Width = 84;
            // 
            // gbOpeningrenrara
            // 
            this.gbOpeningrenrara.Caption = "renrara";
            this.gbOpeningrenrara.Columns.Add(this.colHardwareSetNo);
            this.gbOpeningrenrara.Columns.Add(this.colDoorIronmongery);
            this.gbOpeningrenrara.Name = "gbOpeningrenrara";
            this.gbOpeningrenrara.VisibleIndex = 2;
            this.gbOpeningrenrara.Width = 241;
            // 
            // colHardwareSetNo
            // 
            this.colHardwareSetNo.FieldName = "HardwareSetNo";
            this.colHardwareSetNo.Name = "colHardwareSetNo";
            this.colHardwareSetNo.OptionsColumn.AllowEdit = false;
            this.colHardwareSetNo.Visible = true;
            this.colHardwareSetNo.Width = 118;
            // 
            // colDoorIronmongery
            // 
            this.colDoorIronmongery.FieldName = "DoorIronmongery";
            this.colDoorIronmongery.Name = "colDoorIronmongery";
            this.colDoorIronmongery.OptionsColumn.AllowEdit = false;
            this.colDoorIronmongery.Visible = true;
            this.colDoorIronmongery.Width = 123;
            // 
            // gbOpeningMeasurements
            // 
            this.gbOpeningMeasurements.Caption = "Measurements";
            this.gbOpeningMeasurements.Columns.Add(this.colMeasurementsWidth);
            this.gbOpeningMeasurements.Columns.Add(this.colMeasurementsHeight);
            this.gbOpeningMeasurements.Columns.Add(this.colMeasurementsThickness);
            this.gbOpeningMeasurements.Columns.Add(this.colMeasurementsArea);
            this.gbOpeningMeasurements.Name = "gbOpeningMeasurements";
            this.gbOpeningMeasurements.VisibleIndex = 3;
            this.gbOpeningMeasurements.Width = 291;
            // 
            // colMeasurementsWidth
            // 
            this.colMeasurementsWidth.Caption = "Width";
            this.colMeasurementsWidth.FieldName = "Measurements.Width";
            this.colMeasurementsWidth.Name = "colMeasurementsWidth";
            this.colMeasurementsWidth.OptionsColumn.AllowEdit = false;
            this.colMeasurementsWidth.Visible = true;
            this.colMeasurementsWidth.Width = 66;
            // 
            // colMeasurementsHeight
            // 
            this.colMeasurementsHeight.Caption = "Height";
            this.colMeasurementsHeight.FieldName = "Measurements.Height";
            this.colMeasurementsHeight.Name = "colMeasurementsHeight";
            this.colMeasurementsHeight.OptionsColumn.AllowEdit = false;
            this.colMeasurementsHeight.Visible = true;
            this.colMeasurementsHeight.Width = 62;
            // 
            // colMeasurementsThickness
            // 
            this.colMeasurementsThickness.Caption = "Thickness";
            this.colMeasurementsThickness.FieldName = "Measurements.Thickness";
            this.colMeasurementsThickness.Name = "colMeasurementsThickness";
            this.colMeasurementsThickness.OptionsColumn.AllowEdit = false;
            this.colMeasurementsThickness.Visible = true;
            this.colMeasurementsThickness.Width = 68;
            // 
            // colMeasurementsArea
            // 
            this.colMeasurementsArea.Caption = "Area";
            this.colMeasurementsArea.FieldName = "Measurements.Area";
            this.colMeasurementsArea.Name = "colMeasurementsArea";
            this.colMeasurementsArea.OptionsColumn.AllowEdit = false;
            this.colMeasurementsArea.Visible = true;
            this.colMeasurementsArea.Width = 95;
            // 
            // gridView1
            // 
            this.gridView1.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(235)))));
            this.gridView1.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLength});
            this.gridView1.GridControl = this.gcOpenings;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            // 
            // colLength
            // 
            this.colLength.FieldName = "Length";
            this.colLength.Name = "colLength";
            this.colLength.OptionsColumn.ReadOnly = true;
            this.colLength.Visible = true;
            this.colLength.VisibleIndex = 0;
            // 
            // bgvDoorIronmongery
            // 
            this.bgvDoorIronmongery.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gbHardwareImage,
            this.gridBand4,
            this.gbHardwareCost});
            this.bgvDoorIronmongery.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colHardwareImage,
            this.colHardwareCode,
            this.colHardwareProduct,
            this.colHardwareSupplier,
            this.colHardwareFinish,
            this.colHardwareQuantity,
            this.colHardwareUnit,
            this.colHardwarePrice,
            this.colHardwareTotal,
            this.colHardwareImageDetail});
            this.bgvDoorIronmongery.GridControl = this.gcIronmongery;
            this.bgvDoorIronmongery.Name = "bgvDoorIronmongery";
            this.bgvDoorIronmongery.OptionsCustomization.AllowRowSizing = true;
            this.bgvDoorIronmongery.OptionsDetail.DetailMode = DevExpress.XtraGrid.Views.Grid.DetailMode.Embedded;
            this.bgvDoorIronmongery.OptionsView.ShowDetailButtons = false;
            this.bgvDoorIronmongery.OptionsView.ShowGroupPanel = false;
            this.bgvDoorIronmongery.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.advBandedGridView2_CustomUnboundColumnData);
            // 
            // gbHardwareImage
            // 
            this.gbHardwareImage.Caption = "Hardware Image";
            this.gbHardwareImage.Columns.Add(this.colHardwareImage);
            this.gbHardwareImage.Columns.Add(this.colHardwareImageDetail);
            this.gbHardwareImage.Name = "gbHardwareImage";
            this.gbHardwareImage.VisibleIndex = 0;
            this.gbHardwareImage.Width = 125;
            // 
            // colHardwareImage
            // 
            this.colHardwareImage.AutoFillDown = true;
            this.colHardwareImage.Caption = "Image";
            this.colHardwareImage.ColumnEdit = this.repositoryItemPictureEdit2;
            this.colHardwareImage.FieldName = "ProductImage";
            this.colHardwareImage.Name = "colHardwareImage";
            this.colHardwareImage.OptionsColumn.AllowEdit = false;
            this.colHardwareImage.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colHardwareImage.Visible = true;
            this.colHardwareImage.Width = 125;
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            // 
            // colHardwareImageDetail
            // 
            this.colHardwareImageDetail.Caption = "ImageLocation";
            this.colHardwareImageDetail.FieldName = "Image";
            this.colHardwareImageDetail.Name = "colHardwareImageDetail";
            this.colHardwareImageDetail.OptionsColumn.AllowEdit = false;
            // 
            // gridBand4
            // 
            this.gridBand4.Caption = "Hardware Detail";
            this.gridBand4.Columns.Add(this.colHardwareCode);
            this.gridBand4.Columns.Add(this.colHardwareSupplier);
            this.gridBand4.Columns.Add(this.colHardwareFinish);
            this.gridBand4.Columns.Add(this.colHardwareProduct);
            this.gridBand4.Name = "gridBand4";
            this.gridBand4.VisibleIndex = 1;
            this.gridBand4.Width = 303;
            // 
            // colHardwareCode
            // 
            this.colHardwareCode.Caption = "Code";
            this.colHardwareCode.FieldName = "Code";
            this.colHardwareCode.Name = "colHardwareCode";
            this.colHardwareCode.OptionsColumn.AllowEdit = false;
            this.colHardwareCode.Visible = true;
            this.colHardwareCode.Width = 101;
            // 
            // colHardwareSupplier
            // 
            this.colHardwareSupplier.Caption = "Supplier";
            this.colHardwareSupplier.FieldName = "Supplier";
            this.colHardwareSupplier.Name = "colHardwareSupplier";
            this.colHardwareSupplier.OptionsColumn.AllowEdit = false;
            this.colHardwareSupplier.Visible = true;
            this.colHardwareSupplier.Width = 101;
            // 
            // colHardwareFinish
            // 
            this.colHardwareFinish.Caption = "Finish";
            this.colHardwareFinish.FieldName = "Finish";
            this.colHardwareFinish.Name = "colHardwareFinish";
            this.colHardwareFinish.OptionsColumn.AllowEdit = false;
            this.colHardwareFinish.Visible = true;
            this.colHardwareFinish.Width = 101;
            // 
            // colHardwareProduct
            // 
            this.colHardwareProduct.Caption = "Product";
            this.colHardwareProduct.FieldName = "Product";
            this.colHardwareProduct.Name = "colHardwareProduct";
            this.colHardwareProduct.OptionsColumn.AllowEdit = false;
            this.colHardwareProduct.RowIndex = 1;
            this.colHardwareProduct.Visible = true;
            this.colHardwareProduct.Width = 101;
            // 
            // gbHardwareCost
            // 
            this.gbHardwareCost.Caption = "Hardware Cost";
            this.gbHardwareCost.Columns.Add(this.colHardwareQuantity);
            this.gbHardwareCost.Columns.Add(this.colHardwareUnit);
            this.gbHardwareCost.Columns.Add(this.colHardwarePrice);
            this.gbHardwareCost.Columns.Add(this.colHardwareTotal);
            this.gbHardwareCost.Name = "gbHardwareCost";
            this.gbHardwareCost.VisibleIndex = 2;
            this.gbHardwareCost.Width = 303;
            // 
            // colHardwareQuantity
            // 
            this.colHardwareQuantity.Caption = "Quantity";
            this.colHardwareQuantity.FieldName = "Quantity";
            this.colHardwareQuantity.Name = "colHardwareQuantity";
            this.colHardwareQuantity.OptionsColumn.AllowEdit = false;
            this.colHardwareQuantity.Visible = true;
            this.colHardwareQuantity.Width = 101;
            // 
            // colHardwareUnit
            // 
            this.colHardwareUnit.Caption = "Unit";
            this.colHardwareUnit.FieldName = "Unit";
            this.colHardwareUnit.Name = "colHardwareUnit";
            this.colHardwareUnit.OptionsColumn.AllowEdit = false;
            this.colHardwareUnit.Visible = true;
            this.colHardwareUnit.Width = 101;
            // 
            // colHardwarePrice
            // 
            this.colHardwarePrice.Caption = "Price";
            this.colHardwarePrice.FieldName = "Price";
            this.colHardwarePrice.Name = "colHardwarePrice";
            this.colHardwarePrice.OptionsColumn.AllowEdit = false;
            this.colHardwarePrice.Visible = true;
            this.colHardwarePrice.Width = 101;
            // 
            // colHardwareTotal
            // 
            this.colHardwareTotal.Caption = "Total";
            this.colHardwareTotal.FieldName = "Total";
            this.colHardwareTotal.Name = "colHardwareTotal";
            this.colHardwareTotal.OptionsColumn.AllowEdit = false;
            this.colHardwareTotal.RowIndex = 1;
            this.colHardwareTotal.Visible = true;
            this.colHardwareTotal.Width = 112;
            // 
            // gcIronmongery
            // 
            this.gcIronmongery.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode3.LevelTemplate = this.bgvDoorIronmongery;
            gridLevelNode4.RelationName = "URLs";
            gridLevelNode3.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode4});
            gridLevelNode3.RelationName = "DoorHardware";
            gridLevelNode5.LevelTemplate = this.bgvIronmongeryOpenings;
            gridLevelNode5.RelationName = "Doors";
            this.gcIronmongery.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode3,
            gridLevelNode5});
            this.gcIronmongery.Location = new System.Drawing.Point(0, 0);
            this.gcIronmongery.MainView = this.gvIronmongery;
            this.gcIronmongery.Name = "gcIronmongery";
            this.gcIronmongery.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit2});
            this.gcIronmongery.ShowOnlyPredefinedDetails = true;
            this.gcIronmongery.Size = new System.Drawing.Size(953, 463);
            this.gcIronmongery.TabIndex = 15;
            this.gcIronmongery.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bgvIronmongeryOpenings,
            this.gvIronmongery,
            this.bgvDoorIronmongery});
            // 
            // bgvIronmongeryOpenings
            // 
            this.bgvIronmongeryOpenings.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand5,
            this.gridBand6,
            this.gridBand7,
            this.gridBand8});
            this.bgvIronmongeryOpenings.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colIronMark,
            this.colIronTypeMark,
            this.colIronLevel,
            this.colIronFromRoom,
            this.colIronToRoom});
            this.bgvIronmongeryOpenings.GridControl = this.gcIronmongery;
            this.bgvIronmongeryOpenings.Name = "bgvIronmongeryOpenings";
            this.bgvIronmongeryOpenings.OptionsFind.AlwaysVisible = true;
            this.bgvIronmongeryOpenings.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.bgvIronmongeryOpenings.OptionsFind.ShowCloseButton = false;
            this.bgvIronmongeryOpenings.OptionsFind.ShowFindButton = false;
            this.bgvIronmongeryOpenings.OptionsView.ShowGroupPanel = false;
            // 
            // gridBand5
            // 
            this.gridBand5.Caption = "Identity";
            this.gridBand5.Columns.Add(this.colIronMark);
            this.gridBand5.Columns.Add(this.colIronTypeMark);
            this.gridBand5.Name = "gridBand5";
            this.gridBand5.VisibleIndex = 0;
            this.gridBand5.Width = 150;
            // 
            // colIronMark
            // 
            this.colIronMark.Caption = "Mark";
            this.colIronMark.FieldName = "Mark";
            this.colIronMark.Name = "colIronMark";
            this.colIronMark.Visible = true;
            // 
            // colIronTypeMark
            // 
            this.colIronTypeMark.Caption = "Type Mark";
            this.colIronTypeMark.FieldName = "TypeMark";
            this.colIronTypeMark.Name = "colIronTypeMark";
            this.colIronTypeMark.Visible = true;
            // 
            // gridBand6
            // 
            this.gridBand6.Caption = "Location";
            this.gridBand6.Columns.Add(this.colIronLevel);
            this.gridBand6.Columns.Add(this.colIronFromRoom);
            this.gridBand6.Columns.Add(this.colIronToRoom);
            this.gridBand6.Name = "gridBand6";
            this.gridBand6.VisibleIndex = 1;
            this.gridBand6.Width = 225;
            // 
            // colIronLevel
            // 
            this.colIronLevel.Caption = "Level";
            this.colIronLevel.FieldName = "Level.Name";
            this.colIronLevel.Name = "colIronLevel";
            this.colIronLevel.Visible = true;
            // 
            // colIronFromRoom
            // 
            this.colIronFromRoom.Caption = "From Room";
            this.colIronFromRoom.FieldName = "FromRoom.Name";
            this.colIronFromRoom.Name = "colIronFromRoom";
            this.colIronFromRoom.Visible = true;
            // 
            // colIronToRoom
            // 
            this.colIronToRoom.Caption = "To Room";
            this.colIronToRoom.FieldName = "ToRoom.Name";
            this.colIronToRoom.Name = "colIronToRoom";
            this.colIronToRoom.Visible = true;
            // 
            // gridBand7
            // 
            this.gridBand7.Caption = "renrara";
            this.gridBand7.Name = "gridBand7";
            this.gridBand7.VisibleIndex = 2;
            // 
            // gridBand8
            // 
            this.gridBand8.Caption = "Measurements";
            this.gridBand8.Name = "gridBand8";
            this.gridBand8.VisibleIndex = 3;
            // 
            // gvIronmongery
            // 
            this.gvIronmongery.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIronmongeryType,
            this.colHardwareSetIronmongeryType});
            this.gvIronmongery.GridControl = this.gcIronmongery;
            this.gvIronmongery.Name = "gvIronmongery";
            this.gvIronmongery.OptionsDetail.DetailMode = DevExpress.XtraGrid.Views.Grid.DetailMode.Embedded;
            this.gvIronmongery.OptionsDetail.ShowEmbeddedDetailIndent = DevExpress.Utils.DefaultBoolean.True;
            this.gvIronmongery.OptionsFind.AlwaysVisible = true;
            this.gvIronmongery.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.gvIronmongery.OptionsFind.ShowCloseButton = false;
            this.gvIronmongery.OptionsFind.ShowFindButton = false;
            this.gvIronmongery.OptionsPrint.ExpandAllDetails = true;
            this.gvIronmongery.OptionsPrint.PrintDetails = true;
            this.gvIronmongery.OptionsPrint.PrintFooter = false;
            this.gvIronmongery.OptionsPrint.PrintGroupFooter = false;
            this.gvIronmongery.OptionsView.ShowGroupPanel = false;
            this.gvIronmongery.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvIronmongery_CustomUnboundColumnData);
            // 
            // colIronmongeryType
            // 
            this.colIronmongeryType.Caption = "Hardware Set";
            this.colIronmongeryType.FieldName = "IronmongeryType";
            this.colIronmongeryType.Name = "colIronmongeryType";
            // 
            // colHardwareSetIronmongeryType
            // 
            this.colHardwareSetIronmongeryType.Caption = "Hardware Set";
            this.colHardwareSetIronmongeryType.FieldName = "HardwareSet";
            this.colHardwareSetIronmongeryType.Name = "colHardwareSetIronmongeryType";
            this.colHardwareSetIronmongeryType.OptionsColumn.AllowEdit = false;
            this.colHardwareSetIronmongeryType.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colHardwareSetIronmongeryType.Visible = true;
            this.colHardwareSetIronmongeryType.VisibleIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.btnScheduleByHardwareSet);
            this.panel2.Controls.Add(this.btnPrint);
            this.panel2.Controls.Add(this.btnScheduleByMark);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 417);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(953, 46);
            this.panel2.TabIndex = 5;
            // 
            // btnScheduleByHardwareSet
            // 
            this.btnScheduleByHardwareSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnScheduleByHardwareSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(53)))), ((int)(((byte)(148)))));
            this.btnScheduleByHardwareSet.FlatAppearance.BorderSize = 0;
            this.btnScheduleByHardwareSet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScheduleByHardwareSet.ForeColor = System.Drawing.Color.White;
            this.btnScheduleByHardwareSet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnScheduleByHardwareSet.Location = new System.Drawing.Point(771, 4);
            this.btnScheduleByHardwareSet.Name = "btnScheduleByHardwareSet";
            this.btnScheduleByHardwareSet.Size = new System.Drawing.Size(168, 35);
            this.btnScheduleByHardwareSet.TabIndex = 7;
            this.btnScheduleByHardwareSet.Text = "Schedule by Hardware Set";
            this.btnScheduleByHardwareSet.UseVisualStyleBackColor = false;
            this.btnScheduleByHardwareSet.Click += new System.EventHandler(this.btnScheduleByHardwareSet_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(53)))), ((int)(((byte)(148)))));
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.ForeColor = System.Drawing.Color.White;
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new System.Drawing.Point(695, 4);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(70, 35);
            this.btnPrint.TabIndex = 5;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrintPreview_Click);
            // 
            // btnScheduleByMark
            // 
            this.btnScheduleByMark.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnScheduleByMark.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(53)))), ((int)(((byte)(148)))));
            this.btnScheduleByMark.FlatAppearance.BorderSize = 0;
            this.btnScheduleByMark.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScheduleByMark.ForeColor = System.Drawing.Color.White;
            this.btnScheduleByMark.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnScheduleByMark.Location = new System.Drawing.Point(10, 4);
            this.btnScheduleByMark.Name = "btnScheduleByMark";
            this.btnScheduleByMark.Size = new System.Drawing.Size(195, 35);
            this.btnScheduleByMark.TabIndex = 6;
            this.btnScheduleByMark.Text = "Schedule by Mark / Type Mark";
            this.btnScheduleByMark.UseVisualStyleBackColor = false;
            this.btnScheduleByMark.Visible = false;
            this.btnScheduleByMark.Click += new System.EventHandler(this.btnScheduleByMark_Click);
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
            this.btnCancel.Location = new System.Drawing.Point(619, 4);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 35);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // Schedule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(953, 463);
            this.Controls.Add(this.gcOpenings);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.gcIronmongery);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("Schedule.IconOptions.Icon")));
            this.Name = "Schedule";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Schedule";
            ((System.ComponentModel.ISupportInitialize)(this.bgvHardware)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcOpenings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.openingBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bgvOpenings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bgvDoorIronmongery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcIronmongery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bgvIronmongeryOpenings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvIronmongery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scheduleHardwareSetBindingSource)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gcOpenings;
        private System.Windows.Forms.BindingSource openingBindingSource;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bgvOpenings;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colSort;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCategory;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMark;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colTypeMark;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMeasurementsWidth;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDoorIronmongery;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDescription;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colComments;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFireRating;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colHardwareSetNo;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDoorLevel;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFromRoom;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colToRoom;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFrameDetail;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDoorStatus;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colIsNew;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCustomField1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCustomField2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCustomField3;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDesignOption;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colSelected;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colHardwareSet;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colElementID;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colGUID;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView bgvHardware;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCode;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colProduct;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colSupplier;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFinish;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colQuantity;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUnit;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPrice;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colTotal;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colProductImage;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMeasurementsHeight;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMeasurementsThickness;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMeasurementsArea;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPrint;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbOpeningIdentity;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbOpeningLocation;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbOpeningrenrara;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbOpeningMeasurements;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colLength;
        private System.Windows.Forms.Button btnScheduleByHardwareSet;
        private System.Windows.Forms.Button btnScheduleByMark;
        private System.Windows.Forms.BindingSource scheduleHardwareSetBindingSource;
        private DevExpress.XtraGrid.GridControl gcIronmongery;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView bgvDoorIronmongery;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbHardwareImage;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colHardwareImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colHardwareImageDetail;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand4;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colHardwareCode;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colHardwareSupplier;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colHardwareFinish;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colHardwareProduct;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbHardwareCost;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colHardwareQuantity;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colHardwareUnit;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colHardwarePrice;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colHardwareTotal;
        private DevExpress.XtraGrid.Views.Grid.GridView gvIronmongery;
        private DevExpress.XtraGrid.Columns.GridColumn colIronmongeryType;
        private DevExpress.XtraGrid.Columns.GridColumn colHardwareSetIronmongeryType;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bgvIronmongeryOpenings;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colIronMark;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand5;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colIronTypeMark;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand6;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colIronLevel;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colIronFromRoom;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colIronToRoom;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand7;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand8;
    }
}
