/*
 * Shows a site-inspection window that, when it loads, asks the user to pick an inspection in a
 * SelectSpecification dialog and closes itself if none is chosen. The window is built from nested
 * split panes: a banded grid of openings sits above a product gallery, and below them a door-image
 * gallery sits beside a comment box. The constructor must run InitializeComponent first, because
 * that is where the Load handler is attached.
 */
using renrara.Revit.ObjectLite;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

namespace renrara.Revit.Plugin.Forms
{
    public class SiteInspection : XtraForm
    {
        public SiteInspection()
        {
            InitializeComponent();
        }
        private void galleryControl1_Gallery_ItemClick(object sender, GalleryItemClickEventArgs e)
        {

        }
        private void SiteInspection_Load(object sender, EventArgs e)
        {
            // The list starts empty and is handed to the dialog as its list of inspections.
            var siteInspections = new List<SpecificationFile>();
            using (SelectSpecification dlg = new SelectSpecification(siteInspections, "Select Inspection"))
            {
                // Cancel ends the screen at once, before the empty-selection check can run.
                if (dlg.ShowDialog() == DialogResult.Cancel)
                {
                    this.Close();
                    return;
                }
                // The null-conditional covers both a null SelectedFile and one whose FileName is
                // null or empty; when a named file comes back, the form simply stays open.
                if (string.IsNullOrEmpty(dlg.SelectedFile?.FileName))
                {
                    MessageBox.Show("No Inspection was selected for viewing.\n\nExiting Site Inspection Screen",
                        "No Inspection Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Nothing in InitializeComponent adds to this container, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each container is suspended, or put in BeginInit, before its properties are set and
        /// resumed afterwards, so layout runs once at the end rather than after every change. With
        /// GroupCount set to 1, the first sort entry (Category, ascending) becomes the grouping
        /// column, and each group shows a row count.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem1 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup2 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem2 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.scMain = new System.Windows.Forms.SplitContainer();
            this.scOpeningsAndProducts = new System.Windows.Forms.SplitContainer();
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
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gcProducts = new DevExpress.XtraBars.Ribbon.GalleryControl();
            this.galleryControlClient1 = new DevExpress.XtraBars.Ribbon.GalleryControlClient();
            this.scProductDetail = new System.Windows.Forms.SplitContainer();
            this.gcDoorImages = new DevExpress.XtraBars.Ribbon.GalleryControl();
            this.galleryControlClient2 = new DevExpress.XtraBars.Ribbon.GalleryControlClient();
            this.scProductDetailComment = new System.Windows.Forms.SplitContainer();
            this.rtbComment = new System.Windows.Forms.RichTextBox();
            this.lblComment = new DevExpress.XtraEditors.LabelControl();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scOpeningsAndProducts)).BeginInit();
            this.scOpeningsAndProducts.Panel1.SuspendLayout();
            this.scOpeningsAndProducts.Panel2.SuspendLayout();
            this.scOpeningsAndProducts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcOpenings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bgvOpenings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcProducts)).BeginInit();
            this.gcProducts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scProductDetail)).BeginInit();
            this.scProductDetail.Panel1.SuspendLayout();
            this.scProductDetail.Panel2.SuspendLayout();
            this.scProductDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcDoorImages)).BeginInit();
            this.gcDoorImages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scProductDetailComment)).BeginInit();
            this.scProductDetailComment.Panel2.SuspendLayout();
            this.scProductDetailComment.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 657);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1086, 46);
            this.panel2.TabIndex = 17;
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
            this.btnCancel.Location = new System.Drawing.Point(988, 7);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // scMain
            // 
            this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMain.Location = new System.Drawing.Point(0, 0);
            this.scMain.Name = "scMain";
            this.scMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.scMain.Panel1.Controls.Add(this.scOpeningsAndProducts);
            this.scMain.Panel2.Controls.Add(this.scProductDetail);
            this.scMain.Size = new System.Drawing.Size(1086, 657);
            this.scMain.SplitterDistance = 328;
            this.scMain.TabIndex = 23;
            // 
            // scOpeningsAndProducts
            // 
            this.scOpeningsAndProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scOpeningsAndProducts.Location = new System.Drawing.Point(0, 0);
            this.scOpeningsAndProducts.Name = "scOpeningsAndProducts";
            this.scOpeningsAndProducts.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.scOpeningsAndProducts.Panel1.Controls.Add(this.gcOpenings);
            this.scOpeningsAndProducts.Panel2.Controls.Add(this.gcProducts);
            this.scOpeningsAndProducts.Size = new System.Drawing.Size(1086, 328);
            this.scOpeningsAndProducts.SplitterDistance = 203;
            this.scOpeningsAndProducts.TabIndex = 0;
            // 
            // gcOpenings
            // 
            this.gcOpenings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcOpenings.Location = new System.Drawing.Point(0, 0);
            this.gcOpenings.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.gcOpenings.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcOpenings.MainView = this.bgvOpenings;
            this.gcOpenings.Name = "gcOpenings";
            this.gcOpenings.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemLookUpEdit1});
            this.gcOpenings.Size = new System.Drawing.Size(1086, 203);
            this.gcOpenings.TabIndex = 7;
            this.gcOpenings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bgvOpenings});
            // 
            // bgvOpenings
            // 
            this.bgvOpenings.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gbIdentity,
            this.gbLocation,
            this.gbrenrara,
            this.gbMeasurements});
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
            this.colHardwareSetNo});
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
            this.bgvOpenings.OptionsSelection.MultiSelect = true;
            this.bgvOpenings.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Full;
            this.bgvOpenings.OptionsView.EnableAppearanceEvenRow = true;
            this.bgvOpenings.OptionsView.EnableAppearanceOddRow = true;
            this.bgvOpenings.OptionsView.ShowDetailButtons = false;
            this.bgvOpenings.OptionsView.ShowGroupPanel = false;
            this.bgvOpenings.PaintStyleName = "Style3D";
            this.bgvOpenings.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colCategory, DevExpress.Data.ColumnSortOrder.Ascending)});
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
            this.colMWidth.Caption = "Width";
            this.colMWidth.FieldName = "Measurements.Width";
            this.colMWidth.Name = "colMWidth";
            this.colMWidth.OptionsColumn.AllowEdit = false;
            this.colMWidth.Visible = true;
            this.colMWidth.Width = 100;
            // 
            // colMHeight
            // 
            this.colMHeight.Caption = "Height";
            this.colMHeight.FieldName = "Measurements.Height";
            this.colMHeight.Name = "colMHeight";
            this.colMHeight.OptionsColumn.AllowEdit = false;
            this.colMHeight.Visible = true;
            this.colMHeight.Width = 100;
            // 
            // colMThickness
            // 
            this.colMThickness.Caption = "Thickness";
            this.colMThickness.FieldName = "Measurements.Thickness";
            this.colMThickness.Name = "colMThickness";
            this.colMThickness.OptionsColumn.AllowEdit = false;
            this.colMThickness.Visible = true;
            this.colMThickness.Width = 100;
            // 
            // colMArea
            // 
            this.colMArea.Caption = "Area";
            this.colMArea.FieldName = "Measurements.Area";
            this.colMArea.Name = "colMArea";
            this.colMArea.OptionsColumn.AllowEdit = false;
            this.colMArea.Visible = true;
            this.colMArea.Width = 101;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // gcProducts
            // 
            this.gcProducts.Controls.Add(this.galleryControlClient1);
            this.gcProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            galleryItemGroup1.Caption = "Products";
            galleryItem1.AppearanceCaption.Normal.BackColor = System.Drawing.Color.Red;
            galleryItem1.AppearanceCaption.Normal.Options.UseBackColor = true;
            galleryItem1.AppearanceDescription.Normal.BackColor = System.Drawing.Color.Red;
            galleryItem1.AppearanceDescription.Normal.Options.UseBackColor = true;
            galleryItem1.Caption = "Item1";
            galleryItemGroup1.Items.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItem[] {
            galleryItem1});
            this.gcProducts.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup1});
            this.gcProducts.Gallery.ImageSize = new System.Drawing.Size(64, 64);
            this.gcProducts.Gallery.ItemCheckMode = DevExpress.XtraBars.Ribbon.Gallery.ItemCheckMode.SingleRadio;
            this.gcProducts.Gallery.ShowItemText = true;
            this.gcProducts.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.galleryControl1_Gallery_ItemClick);
            this.gcProducts.Location = new System.Drawing.Point(0, 0);
            this.gcProducts.Name = "gcProducts";
            this.gcProducts.Size = new System.Drawing.Size(1086, 121);
            this.gcProducts.TabIndex = 19;
            this.gcProducts.Text = "galleryControl1";
            // 
            // galleryControlClient1
            // 
            this.galleryControlClient1.GalleryControl = this.gcProducts;
            this.galleryControlClient1.Location = new System.Drawing.Point(2, 2);
            this.galleryControlClient1.Size = new System.Drawing.Size(1065, 117);
            // 
            // scProductDetail
            // 
            this.scProductDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scProductDetail.Location = new System.Drawing.Point(0, 0);
            this.scProductDetail.Name = "scProductDetail";
            this.scProductDetail.Panel1.Controls.Add(this.gcDoorImages);
            this.scProductDetail.Panel2.Controls.Add(this.scProductDetailComment);
            this.scProductDetail.Size = new System.Drawing.Size(1086, 325);
            this.scProductDetail.SplitterDistance = 477;
            this.scProductDetail.TabIndex = 21;
            // 
            // gcDoorImages
            // 
            this.gcDoorImages.Controls.Add(this.galleryControlClient2);
            this.gcDoorImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcDoorImages.Gallery.ColumnCount = 2;
            galleryItemGroup2.Caption = "Door Images";
            galleryItem2.Caption = "Item5";
            galleryItemGroup2.Items.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItem[] {
            galleryItem2});
            this.gcDoorImages.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup2});
            this.gcDoorImages.Gallery.ImageSize = new System.Drawing.Size(256, 256);
            this.gcDoorImages.Gallery.RowCount = 4;
            this.gcDoorImages.Gallery.ScrollMode = DevExpress.XtraBars.Ribbon.Gallery.GalleryScrollMode.Smooth;
            this.gcDoorImages.Location = new System.Drawing.Point(0, 0);
            this.gcDoorImages.Name = "gcDoorImages";
            this.gcDoorImages.Size = new System.Drawing.Size(477, 325);
            this.gcDoorImages.TabIndex = 0;
            // 
            // galleryControlClient2
            // 
            this.galleryControlClient2.GalleryControl = this.gcDoorImages;
            this.galleryControlClient2.Location = new System.Drawing.Point(2, 2);
            this.galleryControlClient2.Size = new System.Drawing.Size(456, 321);
            // 
            // scProductDetailComment
            // 
            this.scProductDetailComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scProductDetailComment.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.scProductDetailComment.Location = new System.Drawing.Point(0, 0);
            this.scProductDetailComment.Name = "scProductDetailComment";
            this.scProductDetailComment.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.scProductDetailComment.Panel2.Controls.Add(this.rtbComment);
            this.scProductDetailComment.Panel2.Controls.Add(this.lblComment);
            this.scProductDetailComment.Size = new System.Drawing.Size(605, 325);
            this.scProductDetailComment.SplitterDistance = 187;
            this.scProductDetailComment.TabIndex = 22;
            // 
            // rtbComment
            // 
            this.rtbComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbComment.Location = new System.Drawing.Point(0, 20);
            this.rtbComment.Name = "rtbComment";
            this.rtbComment.Size = new System.Drawing.Size(605, 114);
            this.rtbComment.TabIndex = 2;
            this.rtbComment.Text = "";
            // 
            // lblComment
            // 
            this.lblComment.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblComment.Appearance.Options.UseFont = true;
            this.lblComment.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblComment.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblComment.Location = new System.Drawing.Point(0, 0);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(605, 20);
            this.lblComment.TabIndex = 0;
            this.lblComment.Text = "Comment :";
            // 
            // SiteInspection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1086, 703);
            this.Controls.Add(this.scMain);
            this.Controls.Add(this.panel2);
            this.Name = "SiteInspection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Site Inspection";
            this.Load += new System.EventHandler(this.SiteInspection_Load);
            this.panel2.ResumeLayout(false);
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            this.scOpeningsAndProducts.Panel1.ResumeLayout(false);
            this.scOpeningsAndProducts.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scOpeningsAndProducts)).EndInit();
            this.scOpeningsAndProducts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcOpenings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bgvOpenings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcProducts)).EndInit();
            this.gcProducts.ResumeLayout(false);
            this.scProductDetail.Panel1.ResumeLayout(false);
            this.scProductDetail.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scProductDetail)).EndInit();
            this.scProductDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcDoorImages)).EndInit();
            this.gcDoorImages.ResumeLayout(false);
            this.scProductDetailComment.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scProductDetailComment)).EndInit();
            this.scProductDetailComment.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.SplitContainer scMain;
        private System.Windows.Forms.SplitContainer scOpeningsAndProducts;
        /// <summary>
        /// The grid's columns bind nested paths such as DoorLevel.Name and Measurements.Width
        /// rather than flat properties, and every column except Selected is set to read-only.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gcOpenings;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView bgvOpenings;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbIdentity;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colSelect;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCategory;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMark;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colTypeMark;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbLocation;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colLevel;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFromRoom;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colToRoom;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbrenrara;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colHardwareSetNo;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colIronmongery;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbMeasurements;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMWidth;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMHeight;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMThickness;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMArea;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraBars.Ribbon.GalleryControl gcProducts;
        private DevExpress.XtraBars.Ribbon.GalleryControlClient galleryControlClient1;
        private System.Windows.Forms.SplitContainer scProductDetail;
        private System.Windows.Forms.SplitContainer scProductDetailComment;
        private System.Windows.Forms.RichTextBox rtbComment;
        private DevExpress.XtraEditors.LabelControl lblComment;
        private DevExpress.XtraBars.Ribbon.GalleryControl gcDoorImages;
        private DevExpress.XtraBars.Ribbon.GalleryControlClient galleryControlClient2;
    }
}
