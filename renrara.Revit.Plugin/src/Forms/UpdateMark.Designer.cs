namespace renrara.Revit.Plugin.Forms
{
    partial class UpdateMark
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
            this.button1 = new System.Windows.Forms.Button();
            this.btnUndo = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCheckChanges = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnPreview = new System.Windows.Forms.Button();
            this.cbFirstOption = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.gcOpenings = new DevExpress.XtraGrid.GridControl();
            this.openingBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gvOpenings = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colMark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTypeMark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDoorLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromRoom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToRoom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDoorMaterial = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWidth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHeight = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colThickness = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colArea = new DevExpress.XtraGrid.Columns.GridColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.cmsOpening = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.checkAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel5 = new System.Windows.Forms.Panel();
            this.gcPreviewOpenings = new DevExpress.XtraGrid.GridControl();
            this.gvPreviewOpenings = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colMark1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTypeMark1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDoorLevel1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromRoom1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToRoom1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDoorMaterial1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHanding1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPreviewWidth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPreviewHeight = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPreviewThickness = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPreviewArea = new DevExpress.XtraGrid.Columns.GridColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.cmsPreview = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.checkAllToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckAllToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcOpenings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.openingBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOpenings)).BeginInit();
            this.cmsOpening.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcPreviewOpenings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPreviewOpenings)).BeginInit();
            this.cmsPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.btnUndo);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 531);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(718, 46);
            this.panel2.TabIndex = 6;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(301, 7);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(222, 26);
            this.button1.TabIndex = 7;
            this.button1.Text = "Rename Tags with Opening Element ID";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnUndo
            // 
            this.btnUndo.BackColor = System.Drawing.Color.FromArgb(228, 0, 43);
            this.btnUndo.FlatAppearance.BorderSize = 0;
            this.btnUndo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUndo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUndo.ForeColor = System.Drawing.Color.White;
            this.btnUndo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUndo.Location = new System.Drawing.Point(10, 7);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(85, 26);
            this.btnUndo.TabIndex = 4;
            this.btnUndo.Text = "Undo";
            this.btnUndo.UseVisualStyleBackColor = false;
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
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
            this.btnCancel.Location = new System.Drawing.Point(529, 7);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 26);
            this.btnCancel.TabIndex = 3;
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
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(620, 7);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 26);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCheckChanges
            // 
            this.btnCheckChanges.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnCheckChanges.FlatAppearance.BorderSize = 0;
            this.btnCheckChanges.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCheckChanges.ForeColor = System.Drawing.Color.White;
            this.btnCheckChanges.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCheckChanges.Location = new System.Drawing.Point(441, 17);
            this.btnCheckChanges.Name = "btnCheckChanges";
            this.btnCheckChanges.Size = new System.Drawing.Size(127, 26);
            this.btnCheckChanges.TabIndex = 6;
            this.btnCheckChanges.Text = "Check all changes";
            this.btnCheckChanges.UseVisualStyleBackColor = false;
            this.btnCheckChanges.Click += new System.EventHandler(this.btnCheckChanges_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnSelectAll.FlatAppearance.BorderSize = 0;
            this.btnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectAll.ForeColor = System.Drawing.Color.White;
            this.btnSelectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectAll.Location = new System.Drawing.Point(227, 17);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(127, 26);
            this.btnSelectAll.TabIndex = 5;
            this.btnSelectAll.Text = "Check all openings";
            this.btnSelectAll.UseVisualStyleBackColor = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnCheckChanges);
            this.panel3.Controls.Add(this.btnPreview);
            this.panel3.Controls.Add(this.btnSelectAll);
            this.panel3.Controls.Add(this.cbFirstOption);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(718, 53);
            this.panel3.TabIndex = 7;
            // 
            // btnPreview
            // 
            this.btnPreview.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.btnPreview.FlatAppearance.BorderSize = 0;
            this.btnPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreview.ForeColor = System.Drawing.Color.White;
            this.btnPreview.Location = new System.Drawing.Point(360, 17);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 26);
            this.btnPreview.TabIndex = 2;
            this.btnPreview.Text = "Preview";
            this.btnPreview.UseVisualStyleBackColor = false;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // cbFirstOption
            // 
            this.cbFirstOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFirstOption.DropDownWidth = 350;
            this.cbFirstOption.FormattingEnabled = true;
            this.cbFirstOption.Location = new System.Drawing.Point(12, 21);
            this.cbFirstOption.Name = "cbFirstOption";
            this.cbFirstOption.Size = new System.Drawing.Size(209, 21);
            this.cbFirstOption.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Mark Naming options:";
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.gcOpenings);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(0, 53);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(363, 478);
            this.panel4.TabIndex = 8;
            // 
            // gcOpenings
            // 
            this.gcOpenings.DataSource = this.openingBindingSource;
            this.gcOpenings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcOpenings.Location = new System.Drawing.Point(0, 23);
            this.gcOpenings.MainView = this.gvOpenings;
            this.gcOpenings.Name = "gcOpenings";
            this.gcOpenings.Size = new System.Drawing.Size(361, 453);
            this.gcOpenings.TabIndex = 1;
            this.gcOpenings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvOpenings});
            // 
            // openingBindingSource
            // 
            this.openingBindingSource.DataSource = typeof(renrara.Revit.ObjectLite.Opening);
            // 
            // gvOpenings
            // 
            this.gvOpenings.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(235)))));
            this.gvOpenings.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvOpenings.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMark,
            this.colTypeMark,
            this.colDoorLevel,
            this.colFromRoom,
            this.colToRoom,
            this.colDoorMaterial,
            this.colHanding,
            this.colWidth,
            this.colHeight,
            this.colThickness,
            this.colArea});
            this.gvOpenings.GridControl = this.gcOpenings;
            this.gvOpenings.Name = "gvOpenings";
            this.gvOpenings.OptionsBehavior.ReadOnly = true;
            this.gvOpenings.OptionsMenu.EnableColumnMenu = false;
            this.gvOpenings.OptionsSelection.CheckBoxSelectorColumnWidth = 20;
            this.gvOpenings.OptionsSelection.MultiSelect = true;
            this.gvOpenings.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gvOpenings.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;
            this.gvOpenings.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Full;
            this.gvOpenings.OptionsView.ColumnAutoWidth = false;
            this.gvOpenings.OptionsView.ShowDetailButtons = false;
            this.gvOpenings.OptionsView.ShowGroupPanel = false;
            // 
            // colMark
            // 
            this.colMark.FieldName = "Mark";
            this.colMark.Name = "colMark";
            this.colMark.Visible = true;
            this.colMark.VisibleIndex = 1;
            // 
            // colTypeMark
            // 
            this.colTypeMark.FieldName = "TypeMark";
            this.colTypeMark.Name = "colTypeMark";
            this.colTypeMark.Visible = true;
            this.colTypeMark.VisibleIndex = 2;
            // 
            // colDoorLevel
            // 
            this.colDoorLevel.Caption = "Level";
            this.colDoorLevel.FieldName = "DoorLevel.Name";
            this.colDoorLevel.Name = "colDoorLevel";
            this.colDoorLevel.Visible = true;
            this.colDoorLevel.VisibleIndex = 3;
            // 
            // colFromRoom
            // 
            this.colFromRoom.Caption = "From Room";
            this.colFromRoom.FieldName = "FromRoom.Name";
            this.colFromRoom.Name = "colFromRoom";
            this.colFromRoom.Visible = true;
            this.colFromRoom.VisibleIndex = 4;
            // 
            // colToRoom
            // 
            this.colToRoom.Caption = "To Room";
            this.colToRoom.FieldName = "ToRoom.Name";
            this.colToRoom.Name = "colToRoom";
            this.colToRoom.Visible = true;
            this.colToRoom.VisibleIndex = 5;
            // 
            // colDoorMaterial
            // 
            this.colDoorMaterial.FieldName = "DoorMaterial";
            this.colDoorMaterial.Name = "colDoorMaterial";
            this.colDoorMaterial.OptionsColumn.ReadOnly = true;
            this.colDoorMaterial.Visible = true;
            this.colDoorMaterial.VisibleIndex = 6;
            // 
            // colHanding
            // 
            this.colHanding.Caption = "Handing";
            this.colHanding.FieldName = "Handing";
            this.colHanding.Name = "colHanding";
            this.colHanding.Visible = true;
            this.colHanding.VisibleIndex = 7;
            // 
            // colWidth
            // 
            this.colWidth.Caption = "Width";
            this.colWidth.FieldName = "Measurements.Width";
            this.colWidth.Name = "colWidth";
            this.colWidth.Visible = true;
            this.colWidth.VisibleIndex = 8;
            // 
            // colHeight
            // 
            this.colHeight.Caption = "Height";
            this.colHeight.FieldName = "Measurements.Height";
            this.colHeight.Name = "colHeight";
            this.colHeight.Visible = true;
            this.colHeight.VisibleIndex = 9;
            // 
            // colThickness
            // 
            this.colThickness.Caption = "Thickness";
            this.colThickness.FieldName = "Measurements.Thickness";
            this.colThickness.Name = "colThickness";
            this.colThickness.Visible = true;
            this.colThickness.VisibleIndex = 10;
            // 
            // colArea
            // 
            this.colArea.Caption = "Area";
            this.colArea.FieldName = "Measurements.Area";
            this.colArea.Name = "colArea";
            this.colArea.Visible = true;
            this.colArea.VisibleIndex = 11;
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(361, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Openings";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmsOpening
            // 
            this.cmsOpening.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkAllToolStripMenuItem,
            this.uncheckAllToolStripMenuItem});
            this.cmsOpening.Name = "cmsOpening";
            this.cmsOpening.Size = new System.Drawing.Size(136, 48);
            // 
            // checkAllToolStripMenuItem
            // 
            this.checkAllToolStripMenuItem.Name = "checkAllToolStripMenuItem";
            this.checkAllToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.checkAllToolStripMenuItem.Text = "Check all";
            this.checkAllToolStripMenuItem.Click += new System.EventHandler(this.checkAllToolStripMenuItem_Click);
            // 
            // uncheckAllToolStripMenuItem
            // 
            this.uncheckAllToolStripMenuItem.Name = "uncheckAllToolStripMenuItem";
            this.uncheckAllToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.uncheckAllToolStripMenuItem.Text = "Uncheck all";
            this.uncheckAllToolStripMenuItem.Click += new System.EventHandler(this.uncheckAllToolStripMenuItem_Click);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(363, 53);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 478);
            this.splitter1.TabIndex = 9;
            this.splitter1.TabStop = false;
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.gcPreviewOpenings);
            this.panel5.Controls.Add(this.label2);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(366, 53);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(352, 478);
            this.panel5.TabIndex = 10;
            // 
            // gcPreviewOpenings
            // 
            this.gcPreviewOpenings.DataSource = this.openingBindingSource;
            this.gcPreviewOpenings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcPreviewOpenings.Location = new System.Drawing.Point(0, 23);
            this.gcPreviewOpenings.MainView = this.gvPreviewOpenings;
            this.gcPreviewOpenings.Name = "gcPreviewOpenings";
            this.gcPreviewOpenings.Size = new System.Drawing.Size(350, 453);
            this.gcPreviewOpenings.TabIndex = 1;
            this.gcPreviewOpenings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPreviewOpenings});
            // 
            // gvPreviewOpenings
            // 
            this.gvPreviewOpenings.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(235)))));
            this.gvPreviewOpenings.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvPreviewOpenings.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMark1,
            this.colTypeMark1,
            this.colDoorLevel1,
            this.colFromRoom1,
            this.colToRoom1,
            this.colDoorMaterial1,
            this.colHanding1,
            this.colPreviewWidth,
            this.colPreviewHeight,
            this.colPreviewThickness,
            this.colPreviewArea});
            this.gvPreviewOpenings.GridControl = this.gcPreviewOpenings;
            this.gvPreviewOpenings.Name = "gvPreviewOpenings";
            this.gvPreviewOpenings.OptionsBehavior.ReadOnly = true;
            this.gvPreviewOpenings.OptionsMenu.EnableColumnMenu = false;
            this.gvPreviewOpenings.OptionsSelection.CheckBoxSelectorColumnWidth = 20;
            this.gvPreviewOpenings.OptionsSelection.MultiSelect = true;
            this.gvPreviewOpenings.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gvPreviewOpenings.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;
            this.gvPreviewOpenings.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Full;
            this.gvPreviewOpenings.OptionsView.ColumnAutoWidth = false;
            this.gvPreviewOpenings.OptionsView.ShowDetailButtons = false;
            this.gvPreviewOpenings.OptionsView.ShowGroupPanel = false;
            // 
            // colMark1
            // 
            this.colMark1.Caption = "Mark";
            this.colMark1.FieldName = "Mark";
            this.colMark1.Name = "colMark1";
            this.colMark1.Visible = true;
            this.colMark1.VisibleIndex = 1;
            // 
            // colTypeMark1
            // 
            this.colTypeMark1.FieldName = "TypeMark";
            this.colTypeMark1.Name = "colTypeMark1";
            this.colTypeMark1.Visible = true;
            this.colTypeMark1.VisibleIndex = 2;
            // 
            // colDoorLevel1
            // 
            this.colDoorLevel1.Caption = "Level";
            this.colDoorLevel1.FieldName = "DoorLevel.Name";
            this.colDoorLevel1.Name = "colDoorLevel1";
            this.colDoorLevel1.Visible = true;
            this.colDoorLevel1.VisibleIndex = 3;
            // 
            // colFromRoom1
            // 
            this.colFromRoom1.Caption = "From Room";
            this.colFromRoom1.FieldName = "FromRoom.Name";
            this.colFromRoom1.Name = "colFromRoom1";
            this.colFromRoom1.Visible = true;
            this.colFromRoom1.VisibleIndex = 4;
            // 
            // colToRoom1
            // 
            this.colToRoom1.Caption = "To Room";
            this.colToRoom1.FieldName = "ToRoom.Name";
            this.colToRoom1.Name = "colToRoom1";
            this.colToRoom1.Visible = true;
            this.colToRoom1.VisibleIndex = 5;
            // 
            // colDoorMaterial1
            // 
            this.colDoorMaterial1.FieldName = "DoorMaterial";
            this.colDoorMaterial1.Name = "colDoorMaterial1";
            this.colDoorMaterial1.OptionsColumn.ReadOnly = true;
            this.colDoorMaterial1.Visible = true;
            this.colDoorMaterial1.VisibleIndex = 6;
            // 
            // colHanding1
            // 
            this.colHanding1.Caption = "Handing";
            this.colHanding1.FieldName = "Handing";
            this.colHanding1.Name = "colHanding1";
            this.colHanding1.Visible = true;
            this.colHanding1.VisibleIndex = 7;
            // 
            // colPreviewWidth
            // 
            this.colPreviewWidth.Caption = "Width";
            this.colPreviewWidth.FieldName = "Measurements.Width";
            this.colPreviewWidth.Name = "colPreviewWidth";
            this.colPreviewWidth.Visible = true;
            this.colPreviewWidth.VisibleIndex = 8;
            // 
            // colPreviewHeight
            // 
            this.colPreviewHeight.Caption = "Height";
            this.colPreviewHeight.FieldName = "Measurements.Height";
            this.colPreviewHeight.Name = "colPreviewHeight";
            this.colPreviewHeight.Visible = true;
            this.colPreviewHeight.VisibleIndex = 9;
            // 
            // colPreviewThickness
            // 
            this.colPreviewThickness.Caption = "Thickness";
            this.colPreviewThickness.FieldName = "Measurements.Thickness";
            this.colPreviewThickness.Name = "colPreviewThickness";
            this.colPreviewThickness.Visible = true;
            this.colPreviewThickness.VisibleIndex = 10;
            // 
            // colPreviewArea
            // 
            this.colPreviewArea.Caption = "Area";
            this.colPreviewArea.FieldName = "Measurements.Area";
            this.colPreviewArea.Name = "colPreviewArea";
            this.colPreviewArea.Visible = true;
            this.colPreviewArea.VisibleIndex = 11;
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(350, 23);
            this.label2.TabIndex = 0;
            this.label2.Text = "Preview Changes - check the items to apply changes";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmsPreview
            // 
            this.cmsPreview.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkAllToolStripMenuItem1,
            this.uncheckAllToolStripMenuItem1});
            this.cmsPreview.Name = "cmsPreview";
            this.cmsPreview.Size = new System.Drawing.Size(136, 48);
            // 
            // checkAllToolStripMenuItem1
            // 
            this.checkAllToolStripMenuItem1.Name = "checkAllToolStripMenuItem1";
            this.checkAllToolStripMenuItem1.Size = new System.Drawing.Size(135, 22);
            this.checkAllToolStripMenuItem1.Text = "Check all";
            this.checkAllToolStripMenuItem1.Click += new System.EventHandler(this.checkAllToolStripMenuItem1_Click);
            // 
            // uncheckAllToolStripMenuItem1
            // 
            this.uncheckAllToolStripMenuItem1.Name = "uncheckAllToolStripMenuItem1";
            this.uncheckAllToolStripMenuItem1.Size = new System.Drawing.Size(135, 22);
            this.uncheckAllToolStripMenuItem1.Text = "Uncheck all";
            this.uncheckAllToolStripMenuItem1.Click += new System.EventHandler(this.uncheckAllToolStripMenuItem1_Click);
            // 
            // UpdateMark
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(718, 577);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.IconOptions.SvgImage = global::renrara.Revit.Plugin.Properties.Resources.Rename;
            this.Name = "UpdateMark";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Update Mark";
            this.Load += new System.EventHandler(this.UpdateMark_Load);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcOpenings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.openingBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOpenings)).EndInit();
            this.cmsOpening.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcPreviewOpenings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPreviewOpenings)).EndInit();
            this.cmsPreview.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbFirstOption;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Button btnUndo;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.ContextMenuStrip cmsOpening;
        private System.Windows.Forms.ContextMenuStrip cmsPreview;
        private System.Windows.Forms.ToolStripMenuItem checkAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uncheckAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkAllToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem uncheckAllToolStripMenuItem1;
        private System.Windows.Forms.Button btnCheckChanges;
        private DevExpress.XtraGrid.GridControl gcOpenings;
        private DevExpress.XtraGrid.Views.Grid.GridView gvOpenings;
        private DevExpress.XtraGrid.GridControl gcPreviewOpenings;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPreviewOpenings;
        private System.Windows.Forms.BindingSource openingBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colMark;
        private DevExpress.XtraGrid.Columns.GridColumn colTypeMark;
        private DevExpress.XtraGrid.Columns.GridColumn colDoorLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colFromRoom;
        private DevExpress.XtraGrid.Columns.GridColumn colToRoom;
        private DevExpress.XtraGrid.Columns.GridColumn colDoorMaterial;
        private DevExpress.XtraGrid.Columns.GridColumn colMark1;
        private DevExpress.XtraGrid.Columns.GridColumn colTypeMark1;
        private DevExpress.XtraGrid.Columns.GridColumn colDoorLevel1;
        private DevExpress.XtraGrid.Columns.GridColumn colFromRoom1;
        private DevExpress.XtraGrid.Columns.GridColumn colToRoom1;
        private DevExpress.XtraGrid.Columns.GridColumn colDoorMaterial1;
        private DevExpress.XtraGrid.Columns.GridColumn colHanding;
        private DevExpress.XtraGrid.Columns.GridColumn colWidth;
        private DevExpress.XtraGrid.Columns.GridColumn colHeight;
        private DevExpress.XtraGrid.Columns.GridColumn colThickness;
        private DevExpress.XtraGrid.Columns.GridColumn colArea;
        private DevExpress.XtraGrid.Columns.GridColumn colHanding1;
        private DevExpress.XtraGrid.Columns.GridColumn colPreviewWidth;
        private DevExpress.XtraGrid.Columns.GridColumn colPreviewHeight;
        private DevExpress.XtraGrid.Columns.GridColumn colPreviewThickness;
        private DevExpress.XtraGrid.Columns.GridColumn colPreviewArea;
        private System.Windows.Forms.Button button1;
    }
}
