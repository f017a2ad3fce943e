namespace renrara.Revit.Plugin.Forms
{
    partial class PreviewOpenings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewOpenings));
            this.cmsOpening = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectAndCheckAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAndCheckNoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.checkSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblNumberOpenings = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.chkUnspecified = new System.Windows.Forms.CheckBox();
            this.gcOpenings = new DevExpress.XtraGrid.GridControl();
            this.bgvOpenings = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gbIdentity = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colSelect = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colCategory = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colMark = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colTypeMark = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbLocation = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colLevel = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colFromRoom = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colToRoom = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbrenrara = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colHardwareSetNo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colIronmongery = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbMeasurements = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colMWidth = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colMHeight = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colMThickness = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colMArea = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbOther = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colCustomField1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colCustomField2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colCustomField3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colCustomField5 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colGGMK = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colGMK = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colMK = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colKA = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colNoOfLeafs = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDoorTag = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDoorMaterial = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colFrameMaterial = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colFireRating = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colAccousticRating = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colSecurityControl = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colThresholdType = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colComments = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colRemarks = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDoorStatus = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colIsHidden = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colHanding = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gcParameters = new DevExpress.XtraGrid.GridControl();
            this.gvParameters = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmsOpening.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcOpenings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bgvOpenings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvParameters)).BeginInit();
            this.SuspendLayout();
            // 
            // cmsOpening
            // 
            this.cmsOpening.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectAndCheckAllToolStripMenuItem,
            this.selectAndCheckNoneToolStripMenuItem,
            this.toolStripMenuItem1,
            this.checkSelectedToolStripMenuItem,
            this.uncheckSelectedToolStripMenuItem});
            this.cmsOpening.Name = "contextMenuStrip1";
            this.cmsOpening.Size = new System.Drawing.Size(193, 98);
            // 
            // selectAndCheckAllToolStripMenuItem
            // 
            this.selectAndCheckAllToolStripMenuItem.Name = "selectAndCheckAllToolStripMenuItem";
            this.selectAndCheckAllToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.selectAndCheckAllToolStripMenuItem.Text = "Select and check all";
            this.selectAndCheckAllToolStripMenuItem.Click += new System.EventHandler(this.selectAndCheckAllToolStripMenuItem_Click);
            // 
            // selectAndCheckNoneToolStripMenuItem
            // 
            this.selectAndCheckNoneToolStripMenuItem.Name = "selectAndCheckNoneToolStripMenuItem";
            this.selectAndCheckNoneToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.selectAndCheckNoneToolStripMenuItem.Text = "Select and check none";
            this.selectAndCheckNoneToolStripMenuItem.Click += new System.EventHandler(this.selectAndCheckNoneToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(189, 6);
            // 
            // checkSelectedToolStripMenuItem
            // 
            this.checkSelectedToolStripMenuItem.Name = "checkSelectedToolStripMenuItem";
            this.checkSelectedToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.checkSelectedToolStripMenuItem.Text = "Check selected";
            this.checkSelectedToolStripMenuItem.Click += new System.EventHandler(this.checkSelectedToolStripMenuItem_Click);
            // 
            // uncheckSelectedToolStripMenuItem
            // 
            this.uncheckSelectedToolStripMenuItem.Name = "uncheckSelectedToolStripMenuItem";
            this.uncheckSelectedToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.uncheckSelectedToolStripMenuItem.Text = "Uncheck selected";
            this.uncheckSelectedToolStripMenuItem.Click += new System.EventHandler(this.uncheckSelectedToolStripMenuItem_Click);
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
            this.btnOK.Location = new System.Drawing.Point(950, 7);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 26);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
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
            this.btnCancel.Location = new System.Drawing.Point(859, 7);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // lblNumberOpenings
            // 
            this.lblNumberOpenings.AutoSize = true;
            this.lblNumberOpenings.Location = new System.Drawing.Point(10, 14);
            this.lblNumberOpenings.Name = "lblNumberOpenings";
            this.lblNumberOpenings.Size = new System.Drawing.Size(19, 13);
            this.lblNumberOpenings.TabIndex = 4;
            this.lblNumberOpenings.Text = "...";
            // 
            // pnlButtons
            // 
            this.pnlButtons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlButtons.Controls.Add(this.chkUnspecified);
            this.pnlButtons.Controls.Add(this.lblNumberOpenings);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 424);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(1048, 46);
            this.pnlButtons.TabIndex = 5;
            // 
            // chkUnspecified
            // 
            this.chkUnspecified.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkUnspecified.AutoSize = true;
            this.chkUnspecified.Location = new System.Drawing.Point(597, 13);
            this.chkUnspecified.Name = "chkUnspecified";
            this.chkUnspecified.Size = new System.Drawing.Size(256, 17);
            this.chkUnspecified.TabIndex = 5;
            this.chkUnspecified.Text = "Only show openings with no Hardware Specified";
            this.chkUnspecified.UseVisualStyleBackColor = true;
            this.chkUnspecified.CheckedChanged += new System.EventHandler(this.chkUnspecified_CheckedChanged);
            // 
            // gcOpenings
            // 
            this.gcOpenings.ContextMenuStrip = this.cmsOpening;
            this.gcOpenings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcOpenings.Location = new System.Drawing.Point(0, 0);
            this.gcOpenings.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.gcOpenings.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcOpenings.MainView = this.bgvOpenings;
            this.gcOpenings.Name = "gcOpenings";
            this.gcOpenings.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemLookUpEdit1});
            this.gcOpenings.Size = new System.Drawing.Size(1048, 470);
            this.gcOpenings.TabIndex = 6;
            this.gcOpenings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bgvOpenings});
            // 
            // bgvOpenings
            // 
            this.bgvOpenings.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gbIdentity,
            this.gbLocation,
            this.gbrenrara,
            this.gbMeasurements,
            this.gbOther});
            this.bgvOpenings.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colSelect,
            this.colCategory,
            this.colMark,
            this.colTypeMark,
            this.colFromRoom,
            this.colToRoom,
            this.colLevel,
            this.colMWidth,
            this.colMHeight,
            this.colMThickness,
            this.colMArea,
            this.colIronmongery,
            this.colHardwareSetNo,
            this.colFireRating,
            this.colComments,
            this.colDoorMaterial,
            this.colFrameMaterial,
            this.colAccousticRating,
            this.colSecurityControl,
            this.colThresholdType,
            this.colRemarks,
            this.colCustomField1,
            this.colCustomField2,
            this.colCustomField3,
            this.colCustomField5,
            this.colIsHidden,
            this.colGGMK,
            this.colGMK,
            this.colMK,
            this.colKA,
            this.colHanding,
            this.colNoOfLeafs,
            this.colDoorTag,
            this.colDoorStatus});
            this.bgvOpenings.CustomizationFormBounds = new System.Drawing.Rectangle(604, 392, 266, 208);
            this.bgvOpenings.GridControl = this.gcOpenings;
            this.bgvOpenings.GroupCount = 1;
            this.bgvOpenings.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "", null, "")});
            this.bgvOpenings.Name = "bgvOpenings";
            this.bgvOpenings.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.bgvOpenings.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.bgvOpenings.OptionsBehavior.AutoPopulateColumns = false;
            this.bgvOpenings.OptionsDetail.EnableMasterViewMode = false;
            this.bgvOpenings.OptionsDetail.ShowDetailTabs = false;
            this.bgvOpenings.OptionsFind.AlwaysVisible = true;
            this.bgvOpenings.OptionsFind.FindDelay = 500;
            this.bgvOpenings.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.bgvOpenings.OptionsFind.ShowFindButton = false;
            this.bgvOpenings.OptionsSelection.CheckBoxSelectorColumnWidth = 25;
            this.bgvOpenings.OptionsSelection.CheckBoxSelectorField = "Selected";
            this.bgvOpenings.OptionsSelection.MultiSelect = true;
            this.bgvOpenings.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.bgvOpenings.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Full;
            this.bgvOpenings.OptionsView.EnableAppearanceEvenRow = true;
            this.bgvOpenings.OptionsView.EnableAppearanceOddRow = true;
            this.bgvOpenings.OptionsView.ShowDetailButtons = false;
            this.bgvOpenings.OptionsView.ShowGroupPanel = false;
            this.bgvOpenings.PaintStyleName = "Style3D";
            this.bgvOpenings.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colCategory, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.bgvOpenings.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.bgvOpenings_RowStyle);
            this.bgvOpenings.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.bgvOpenings_CustomUnboundColumnData);
            this.bgvOpenings.DoubleClick += new System.EventHandler(this.advBandedGridView1_DoubleClick);
            // 
            // gbIdentity
            // 
            this.gbIdentity.Caption = "Identity";
            this.gbIdentity.Columns.Add(this.colSelect);
            this.gbIdentity.Columns.Add(this.colCategory);
            this.gbIdentity.Columns.Add(this.colMark);
            this.gbIdentity.Columns.Add(this.colTypeMark);
            this.gbIdentity.Name = "gbIdentity";
            this.gbIdentity.VisibleIndex = 0;
            this.gbIdentity.Width = 324;
            // 
            // colSelect
            // 
            this.colSelect.Caption = "Select";
            this.colSelect.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colSelect.FieldName = "Selected";
            this.colSelect.Name = "colSelect";
            this.colSelect.Width = 41;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // colCategory
            // 
            this.colCategory.Caption = "Category";
            this.colCategory.FieldName = "Category";
            this.colCategory.MinWidth = 100;
            this.colCategory.Name = "colCategory";
            this.colCategory.OptionsColumn.AllowEdit = false;
            this.colCategory.Visible = true;
            this.colCategory.Width = 119;
            // 
            // colMark
            // 
            this.colMark.Caption = "Mark";
            this.colMark.FieldName = "Mark";
            this.colMark.MinWidth = 50;
            this.colMark.Name = "colMark";
            this.colMark.OptionsColumn.AllowEdit = false;
            this.colMark.Visible = true;
            this.colMark.Width = 77;
            // 
            // colTypeMark
            // 
            this.colTypeMark.Caption = "Type Mark";
            this.colTypeMark.FieldName = "TypeMark";
            this.colTypeMark.MinWidth = 25;
            this.colTypeMark.Name = "colTypeMark";
            this.colTypeMark.OptionsColumn.AllowEdit = false;
            this.colTypeMark.Visible = true;
            this.colTypeMark.Width = 128;
            // 
            // gbLocation
            // 
            this.gbLocation.Caption = "Location";
            this.gbLocation.Columns.Add(this.colLevel);
            this.gbLocation.Columns.Add(this.colFromRoom);
            this.gbLocation.Columns.Add(this.colToRoom);
            this.gbLocation.Name = "gbLocation";
            this.gbLocation.VisibleIndex = 1;
            this.gbLocation.Width = 395;
            // 
            // colLevel
            // 
            this.colLevel.Caption = "Level";
            this.colLevel.FieldName = "DoorLevel.Name";
            this.colLevel.Name = "colLevel";
            this.colLevel.OptionsColumn.AllowEdit = false;
            this.colLevel.Visible = true;
            this.colLevel.Width = 100;
            // 
            // colFromRoom
            // 
            this.colFromRoom.Caption = "From Room";
            this.colFromRoom.FieldName = "FromRoom.Name";
            this.colFromRoom.Name = "colFromRoom";
            this.colFromRoom.OptionsColumn.AllowEdit = false;
            this.colFromRoom.Visible = true;
            this.colFromRoom.Width = 150;
            // 
            // colToRoom
            // 
            this.colToRoom.Caption = "To Room";
            this.colToRoom.FieldName = "ToRoom.Name";
            this.colToRoom.Name = "colToRoom";
            this.colToRoom.OptionsColumn.AllowEdit = false;
            this.colToRoom.Visible = true;
            this.colToRoom.Width = 145;
            // 
            // gbrenrara
            // 
            this.gbrenrara.Caption = "renrara";
            this.gbrenrara.Columns.Add(this.colHardwareSetNo);
            this.gbrenrara.Columns.Add(this.colIronmongery);
            this.gbrenrara.Name = "gbrenrara";
            this.gbrenrara.VisibleIndex = 2;
            this.gbrenrara.Width = 296;
            // 
            // colHardwareSetNo
            // 
            this.colHardwareSetNo.Caption = "Hardware Set";
            this.colHardwareSetNo.FieldName = "HardwareSetNo";
            this.colHardwareSetNo.Name = "colHardwareSetNo";
            this.colHardwareSetNo.OptionsColumn.AllowEdit = false;
            this.colHardwareSetNo.Visible = true;
            this.colHardwareSetNo.Width = 147;
            // 
            // colIronmongery
            // 
            this.colIronmongery.AutoFillDown = true;
            this.colIronmongery.Caption = "renrara Ironmongery";
            this.colIronmongery.FieldName = "DoorIronmongery";
            this.colIronmongery.Name = "colIronmongery";
            this.colIronmongery.OptionsColumn.AllowEdit = false;
            this.colIronmongery.Visible = true;
            this.colIronmongery.Width = 149;
            // 
            // gbMeasurements
            // 
            this.gbMeasurements.Caption = "Measurements";
            this.gbMeasurements.Columns.Add(this.colMWidth);
            this.gbMeasurements.Columns.Add(this.colMHeight);
            this.gbMeasurements.Columns.Add(this.colMThickness);
            this.gbMeasurements.Columns.Add(this.colMArea);
            this.gbMeasurements.Name = "gbMeasurements";
            this.gbMeasurements.VisibleIndex = 3;
            this.gbMeasurements.Width = 401;
            // 
            // colMWidth
            // 
            this.colMWidth.Caption = "Width (mm)";
            this.colMWidth.FieldName = "Measurements.Width";
            this.colMWidth.Name = "colMWidth";
            this.colMWidth.OptionsColumn.AllowEdit = false;
            this.colMWidth.Visible = true;
            this.colMWidth.Width = 100;
            // 
            // colMHeight
            // 
            this.colMHeight.Caption = "Height (mm)";
            this.colMHeight.FieldName = "Measurements.Height";
            this.colMHeight.Name = "colMHeight";
            this.colMHeight.OptionsColumn.AllowEdit = false;
            this.colMHeight.Visible = true;
            this.colMHeight.Width = 100;
            // 
            // colMThickness
            // 
            this.colMThickness.Caption = "Thickness (mm)";
            this.colMThickness.FieldName = "Measurements.Thickness";
            this.colMThickness.Name = "colMThickness";
            this.colMThickness.OptionsColumn.AllowEdit = false;
            this.colMThickness.Visible = true;
            this.colMThickness.Width = 100;
            // 
            // colMArea
            // 
            this.colMArea.Caption = "Area (cm)";
            this.colMArea.FieldName = "Measurements.Area";
            this.colMArea.Name = "colMArea";
            this.colMArea.OptionsColumn.AllowEdit = false;
            this.colMArea.Visible = true;
            this.colMArea.Width = 101;
            // 
            // gbOther
            // 
            this.gbOther.Caption = "Other";
            this.gbOther.Columns.Add(this.colCustomField1);
            this.gbOther.Columns.Add(this.colCustomField2);
            this.gbOther.Columns.Add(this.colCustomField3);
            this.gbOther.Columns.Add(this.colCustomField5);
            this.gbOther.Columns.Add(this.colGGMK);
            this.gbOther.Columns.Add(this.colGMK);
            this.gbOther.Columns.Add(this.colMK);
            this.gbOther.Columns.Add(this.colKA);
            this.gbOther.Columns.Add(this.colNoOfLeafs);
            this.gbOther.Columns.Add(this.colDoorTag);
            this.gbOther.Columns.Add(this.colDoorMaterial);
            this.gbOther.Columns.Add(this.colFrameMaterial);
            this.gbOther.Columns.Add(this.colFireRating);
            this.gbOther.Columns.Add(this.colAccousticRating);
            this.gbOther.Columns.Add(this.colSecurityControl);
            this.gbOther.Columns.Add(this.colThresholdType);
            this.gbOther.Columns.Add(this.colComments);
            this.gbOther.Columns.Add(this.colRemarks);
            this.gbOther.Columns.Add(this.colDoorStatus);
            this.gbOther.Name = "gbOther";
            this.gbOther.VisibleIndex = 4;
            this.gbOther.Width = 1459;
            // 
            // colCustomField1
            // 
            this.colCustomField1.Caption = "Custom Field 1";
            this.colCustomField1.FieldName = "CustomField1";
            this.colCustomField1.Name = "colCustomField1";
            this.colCustomField1.Visible = true;
            this.colCustomField1.Width = 80;
            // 
            // colCustomField2
            // 
            this.colCustomField2.Caption = "Custom Field 2";
            this.colCustomField2.FieldName = "CustomField2";
            this.colCustomField2.Name = "colCustomField2";
            this.colCustomField2.OptionsColumn.AllowEdit = false;
            this.colCustomField2.OptionsColumn.ReadOnly = true;
            this.colCustomField2.Visible = true;
            this.colCustomField2.Width = 80;
            // 
            // colCustomField3
            // 
            this.colCustomField3.Caption = "Custom Field 3";
            this.colCustomField3.FieldName = "CustomField3";
            this.colCustomField3.Name = "colCustomField3";
            this.colCustomField3.OptionsColumn.AllowEdit = false;
            this.colCustomField3.OptionsColumn.ReadOnly = true;
            this.colCustomField3.Visible = true;
            this.colCustomField3.Width = 80;
            // 
            // colCustomField5
            // 
            this.colCustomField5.Caption = "Custom Field 4";
            this.colCustomField5.FieldName = "CustomField5";
            this.colCustomField5.Name = "colCustomField5";
            this.colCustomField5.Visible = true;
            // 
            // colGGMK
            // 
            this.colGGMK.Caption = "GGMK";
            this.colGGMK.FieldName = "GGMK";
            this.colGGMK.Name = "colGGMK";
            this.colGGMK.Visible = true;
            // 
            // colGMK
            // 
            this.colGMK.Caption = "GMK";
            this.colGMK.FieldName = "GMK";
            this.colGMK.Name = "colGMK";
            this.colGMK.Visible = true;
            // 
            // colMK
            // 
            this.colMK.Caption = "MK";
            this.colMK.FieldName = "MK";
            this.colMK.Name = "colMK";
            this.colMK.Visible = true;
            // 
            // colKA
            // 
            this.colKA.Caption = "KA";
            this.colKA.FieldName = "KA";
            this.colKA.Name = "colKA";
            this.colKA.Visible = true;
            // 
            // colNoOfLeafs
            // 
            this.colNoOfLeafs.Caption = "No Of Leafs";
            this.colNoOfLeafs.FieldName = "NoOfLeafs";
            this.colNoOfLeafs.Name = "colNoOfLeafs";
            this.colNoOfLeafs.Visible = true;
            // 
            // colDoorTag
            // 
            this.colDoorTag.Caption = "Door Tag";
            this.colDoorTag.FieldName = "DoorTag";
            this.colDoorTag.Name = "colDoorTag";
            this.colDoorTag.Visible = true;
            // 
            // colDoorMaterial
            // 
            this.colDoorMaterial.Caption = "Door Material";
            this.colDoorMaterial.FieldName = "DoorMaterial";
            this.colDoorMaterial.Name = "colDoorMaterial";
            this.colDoorMaterial.OptionsColumn.AllowEdit = false;
            this.colDoorMaterial.OptionsColumn.ReadOnly = true;
            this.colDoorMaterial.Visible = true;
            // 
            // colFrameMaterial
            // 
            this.colFrameMaterial.Caption = "Frame Material";
            this.colFrameMaterial.FieldName = "FrameDetail.FrameMaterial";
            this.colFrameMaterial.Name = "colFrameMaterial";
            this.colFrameMaterial.OptionsColumn.AllowEdit = false;
            this.colFrameMaterial.OptionsColumn.ReadOnly = true;
            this.colFrameMaterial.Visible = true;
            // 
            // colFireRating
            // 
            this.colFireRating.Caption = "Fire Rating";
            this.colFireRating.FieldName = "FireRating";
            this.colFireRating.Name = "colFireRating";
            this.colFireRating.OptionsColumn.AllowEdit = false;
            this.colFireRating.OptionsColumn.ReadOnly = true;
            this.colFireRating.Visible = true;
            // 
            // colAccousticRating
            // 
            this.colAccousticRating.Caption = "Accoustic Rating";
            this.colAccousticRating.FieldName = "AccousticRating";
            this.colAccousticRating.Name = "colAccousticRating";
            this.colAccousticRating.OptionsColumn.AllowEdit = false;
            this.colAccousticRating.OptionsColumn.ReadOnly = true;
            this.colAccousticRating.Visible = true;
            // 
            // colSecurityControl
            // 
            this.colSecurityControl.Caption = "Security Control";
            this.colSecurityControl.FieldName = "SecurityControl";
            this.colSecurityControl.Name = "colSecurityControl";
            this.colSecurityControl.OptionsColumn.AllowEdit = false;
            this.colSecurityControl.OptionsColumn.ReadOnly = true;
            this.colSecurityControl.Visible = true;
            // 
            // colThresholdType
            // 
            this.colThresholdType.Caption = "Threshold Type";
            this.colThresholdType.FieldName = "ThresholdType";
            this.colThresholdType.Name = "colThresholdType";
            this.colThresholdType.OptionsColumn.AllowEdit = false;
            this.colThresholdType.OptionsColumn.ReadOnly = true;
            this.colThresholdType.Visible = true;
            // 
            // colComments
            // 
            this.colComments.Caption = "Comments";
            this.colComments.FieldName = "Comments";
            this.colComments.Name = "colComments";
            this.colComments.OptionsColumn.AllowEdit = false;
            this.colComments.OptionsColumn.ReadOnly = true;
            this.colComments.Visible = true;
            // 
            // colRemarks
            // 
            this.colRemarks.Caption = "Remarks";
            this.colRemarks.FieldName = "Remarks";
            this.colRemarks.Name = "colRemarks";
            this.colRemarks.OptionsColumn.AllowEdit = false;
            this.colRemarks.OptionsColumn.ReadOnly = true;
            this.colRemarks.Visible = true;
            this.colRemarks.Width = 94;
            // 
            // colDoorStatus
            // 
            this.colDoorStatus.Caption = "Status";
            this.colDoorStatus.FieldName = "DoorStatusText";
            this.colDoorStatus.Name = "colDoorStatus";
            this.colDoorStatus.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colDoorStatus.Visible = true;
            // 
            // colIsHidden
            // 
            this.colIsHidden.Caption = "Is Hidden";
            this.colIsHidden.FieldName = "IsHidden";
            this.colIsHidden.Name = "colIsHidden";
            this.colIsHidden.Visible = true;
            // 
            // colHanding
            // 
            this.colHanding.Caption = "Handing";
            this.colHanding.FieldName = "Handing";
            this.colHanding.Name = "colHanding";
            this.colHanding.Visible = true;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // gcParameters
            // 
            this.gcParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcParameters.Location = new System.Drawing.Point(0, 0);
            this.gcParameters.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.gcParameters.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcParameters.MainView = this.gvParameters;
            this.gcParameters.Name = "gcParameters";
            this.gcParameters.Size = new System.Drawing.Size(1048, 424);
            this.gcParameters.TabIndex = 7;
            this.gcParameters.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvParameters});
            // 
            // gvParameters
            // 
            this.gvParameters.GridControl = this.gcParameters;
            this.gvParameters.Name = "gvParameters";
            this.gvParameters.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvParameters.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvParameters.OptionsBehavior.Editable = false;
            this.gvParameters.OptionsBehavior.ReadOnly = true;
            this.gvParameters.OptionsSelection.CheckBoxSelectorColumnWidth = 25;
            this.gvParameters.OptionsSelection.MultiSelect = true;
            this.gvParameters.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gvParameters.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Full;
            this.gvParameters.OptionsView.ColumnAutoWidth = false;
            this.gvParameters.OptionsView.ShowGroupPanel = false;
            // 
            // PreviewOpenings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1048, 470);
            this.Controls.Add(this.gcParameters);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.gcOpenings);
            this.IconOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("PreviewOpenings.IconOptions.SvgImage")));
            this.MinimumSize = new System.Drawing.Size(781, 502);
            this.Name = "PreviewOpenings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Preview Openings";
            this.Load += new System.EventHandler(this.PreviewOpenings_Load);
            this.cmsOpening.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcOpenings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bgvOpenings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvParameters)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ContextMenuStrip cmsOpening;
        private System.Windows.Forms.ToolStripMenuItem selectAndCheckAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAndCheckNoneToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem checkSelectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uncheckSelectedToolStripMenuItem;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblNumberOpenings;
        private System.Windows.Forms.Panel pnlButtons;
        private DevExpress.XtraGrid.GridControl gcOpenings;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView bgvOpenings;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCategory;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMark;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colTypeMark;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colLevel;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFromRoom;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colToRoom;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colHardwareSetNo;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colIronmongery;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMWidth;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMHeight;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMThickness;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMArea;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colSelect;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private System.Windows.Forms.CheckBox chkUnspecified;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFireRating;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colComments;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDoorMaterial;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFrameMaterial;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colAccousticRating;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colSecurityControl;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colThresholdType;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colRemarks;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCustomField2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCustomField3;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colIsHidden;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCustomField1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCustomField5;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colGGMK;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colGMK;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMK;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colKA;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colHanding;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colNoOfLeafs;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDoorTag;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDoorStatus;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbIdentity;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbLocation;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbrenrara;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbMeasurements;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbOther;
        private DevExpress.XtraGrid.GridControl gcParameters;
        private DevExpress.XtraGrid.Views.Grid.GridView gvParameters;
    }
}
