/*
 * Shows a dialog listing the hardware sets of a HardwareDocument; picking a set fills its door
 * identifiers and a grid of hardware rows, and picking a row shows that item's image. The
 * constructor fills the set list and selects the first entry, which raises the selection handler.
 * That handler then calls the row handler directly to refresh the picture. The identifier list's
 * context menu builds an OpeningsDocument from the Revit document the first time it is used,
 * showing an ExtractionProgress window fed by two callbacks. It then opens PreviewOpenings for the
 * opening whose Mark matches the chosen identifier.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLite.Hardware;
using renrara.Revit.Plugin.Properties;
using DevExpress.XtraEditors;

namespace renrara.Revit.Plugin.Forms
{
    internal class DisplayHardwareInformation : XtraForm
    {
        /// <summary>
        /// Set by the find-opening handler so the extraction callbacks can update the progress
        /// window; both callbacks skip the update while it is null.
        /// </summary>
        private ExtractionProgress EP;
        private IContainer components = null;
        private Panel panel2;
        private Button btnOK;
        private SplitContainer splitContainer1;
        private Label lblHardwareSets;
        private ListView lvHardwareSets;
        private ColumnHeader chHardwareSetDescription;
        private DevExpress.XtraTab.XtraTabControl tcHardwareSetDetail;
        private DevExpress.XtraTab.XtraTabPage tpHardwareDetails;
        private DevExpress.XtraTab.XtraTabPage tpHardwareImage;
        private ListView lvHardwareSet;
        private ColumnHeader chCode;
        private ColumnHeader chProduct;
        private ColumnHeader chSupplier;
        private ColumnHeader chFinish;
        private ColumnHeader chQuantity;
        private ColumnHeader chUnit;
        private ColumnHeader chPrice;
        private ColumnHeader chTotal;
        private PictureBox pbHardwareCodeImage;
        private Label lblIdentifieirs;
        private ListBox lbDoors;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem findThisOpeningInMyProjectToolStripMenuItem;
        private Button btnCancel;

        public DisplayHardwareInformation()
        {
            this.InitializeComponent();
            // Keeps the single description column 10 pixels narrower than the list; the
            // SizeChanged handler repeats this on resize.
            chHardwareSetDescription.Width = lvHardwareSets.Width - 10;
            // Splits the multi-column identifier list into two columns, e.g. a width of 389 gives
            // (389 - 10) / 2 = 189 with integer division.
            lbDoors.ColumnWidth = Convert.ToInt32((lbDoors.Width - 10) / 2);
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist before they are filled.
        /// </summary>
        public DisplayHardwareInformation(UIDocument doc, Project proj, HardwareDocument hardwareDoc)
            : this()
        {
            RevitDoc = doc;
            HardwareDocument = hardwareDoc;
            this.ProjectDetails = proj;

            foreach (HardwareSet hardwareSet in HardwareDocument.HardwareSets)
            {
                // Null sets are skipped, so item indexes count only the sets actually shown.
                if (!(hardwareSet is null))
                {
                    ListViewItem itm = lvHardwareSets.Items.Add(hardwareSet.ToString());
                    // The selection handler reads the set back from Tag.
                    itm.Tag = hardwareSet;

                    // Shades even rows (0, 2, 4, ...) grey to stripe the list.
                    if (itm.Index % 2 == 0)
                        itm.BackColor = System.Drawing.Color.FromArgb(237, 237, 235);
                }
            }

            // Selecting index 0 raises SelectedIndexChanged, which fills the detail panes; an
            // empty document leaves them blank.
            if (lvHardwareSets.Items.Count > 0)
                lvHardwareSets.SelectedIndices.Add(0);
        }

        internal UIDocument RevitDoc { get; set; }
        internal Project ProjectDetails { get; set; }
        internal HardwareDocument HardwareDocument { get; set; }
        internal renrara.Revit.ObjectLite.OpeningsDocument OpeningsDocument { get; set; }
        internal HardwareSet SelectedSet { get; set; }

        private void lvHardwareSets_SizeChanged(object sender, EventArgs e)
        {
            chHardwareSetDescription.Width = lvHardwareSets.Width - 10;
        }

        private void lvHardwareSets_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both detail lists are cleared first, so when nothing is selected they stay empty.
            lvHardwareSet.Items.Clear();
            lbDoors.Items.Clear();
            if (lvHardwareSets.SelectedItems.Count > 0)
            {
                HardwareSet hs = (HardwareSet)lvHardwareSets.SelectedItems[0].Tag;
                // A null Tag returns with the lists cleared and SelectedSet keeping its previous
                // value.
                if (hs is null)
                    return;

                SelectedSet = hs;

                foreach (string s in hs.Doors)
                {
                    lbDoors.Items.Add(s);
                }

                foreach (renrara.Revit.ObjectLite.Hardware.Hardware hw in hs.DoorHardware)
                {
                    ListViewItem item = lvHardwareSet.Items.Add(hw.Code);
                    item.SubItems.Add(hw.Product);
                    item.SubItems.Add(hw.Supplier);
                    item.SubItems.Add(hw.Finish);
                    item.SubItems.Add(hw.Quantity.ToString());
                    item.SubItems.Add(hw.Unit);
                    item.SubItems.Add(hw.Price.ToString("N2"));
                    item.SubItems.Add(hw.Total.ToString("N2"));
                    item.Tag = hw;

                    if (item.Index % 2 == 0)
                        item.BackColor = System.Drawing.Color.FromArgb(237, 237, 235);

                    // Preselects the first hardware row so an image can be shown without a click.
                    if (item.Index == 0)
                        item.Selected = true;
                }

                // Refreshes the picture directly; a set with no hardware selects no row, so the
                // previous image stays.
                lvHardwareSet_SelectedIndexChanged(null, null);
            }
        }

        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {

        }

        private void lvHardwareSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no row selected the picture is left unchanged.
            if (lvHardwareSet.SelectedItems.Count > 0)
            {
                renrara.Revit.ObjectLite.Hardware.Hardware hw = (renrara.Revit.ObjectLite.Hardware.Hardware)lvHardwareSet.SelectedItems[0].Tag;
                // Loads the image only when a path is given and the file exists; otherwise the
                // noimage resource is shown.
                if (!String.IsNullOrEmpty(hw.Image) && System.IO.File.Exists(hw.Image))
                {
                    pbHardwareCodeImage.Image = System.Drawing.Image.FromFile(hw.Image);
                    return;
                }

                pbHardwareCodeImage.Image = Resources.noimage;
            }
        }

        private void findThisOpeningInMyProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lbDoors.SelectedItems.Count > 0)
            {
                // The openings are built only while OpeningsDocument is null and reused for every
                // later lookup from this form.
                if (OpeningsDocument == (renrara.Revit.ObjectLite.OpeningsDocument)null)
                {
                    // The using block disposes the progress window once the openings document has
                    // been built.
                    using (EP = new ExtractionProgress())
                    {
                        EP.Show();
                        EP.Text = "Fetching the latest openings from your project...";
                        EP.SetLabel("Retrieving openings...");
                        OpeningsDocument = new renrara.Revit.ObjectLibrary.OpeningsDocument(RevitDoc, this.ProjectDetails, DoorExtracted, NumberDoorsSet);
                    }
                }

                // List.Find returns the first opening whose Mark equals the selected text exactly,
                // or null when none does.
                Opening opening = this.OpeningsDocument.Openings.Find(delegate (Opening match) { return match.Mark == lbDoors.SelectedItems[0].ToString(); });

                if (opening != (Opening)null)
                {
                    using (PreviewOpenings frm = new PreviewOpenings(RevitDoc, this.OpeningsDocument, opening))
                    {
                        frm.ShowDialog();
                    }
                }
                else
                {
                    MessageBox.Show("Unable to find the specified identifier in your project.", "Identifier not found in project.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void DoorExtracted(object sender, EventArgs e)
        {
            // The sender carries an int that is passed on as the door count; a non-int sender
            // would throw on the cast.
            if (EP != null)
                EP.SetNumberDoors((int)sender);
        }

        private void NumberDoorsSet(object sender, EventArgs e)
        {
            if (EP != null)
                EP.Step(String.Empty);
        }

        private void DisplayHardwareInformation_Shown(object sender, EventArgs e)
        {
            // Re-runs the set selection once the form is visible so the detail panes match the
            // current selection.
            lvHardwareSets_SelectedIndexChanged(null, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: sets on the left, hardware grid above a tab control on the right, and
        /// OK/Cancel buttons that close with their DialogResult; the Openings tab page is created
        /// with PageVisible false.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayHardwareInformation));
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lvHardwareSets = new System.Windows.Forms.ListView();
            this.chHardwareSetDescription = new System.Windows.Forms.ColumnHeader();
            this.lblHardwareSets = new System.Windows.Forms.Label();
            this.lvHardwareSet = new System.Windows.Forms.ListView();
            this.chCode = new System.Windows.Forms.ColumnHeader();
            this.chProduct = new System.Windows.Forms.ColumnHeader();
            this.chSupplier = new System.Windows.Forms.ColumnHeader();
            this.chFinish = new System.Windows.Forms.ColumnHeader();
            this.chQuantity = new System.Windows.Forms.ColumnHeader();
            this.chUnit = new System.Windows.Forms.ColumnHeader();
            this.chPrice = new System.Windows.Forms.ColumnHeader();
            this.chTotal = new System.Windows.Forms.ColumnHeader();
            this.tcHardwareSetDetail = new DevExpress.XtraTab.XtraTabControl();
            this.tpHardwareDetails = new DevExpress.XtraTab.XtraTabPage();
            this.lbDoors = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.findThisOpeningInMyProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblIdentifieirs = new System.Windows.Forms.Label();
            this.tpHardwareImage = new DevExpress.XtraTab.XtraTabPage();
            this.pbHardwareCodeImage = new System.Windows.Forms.PictureBox();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcHardwareSetDetail)).BeginInit();
            this.tcHardwareSetDetail.SuspendLayout();
            this.tpHardwareDetails.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.tpHardwareImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHardwareCodeImage)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 541);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(872, 46);
            this.panel2.TabIndex = 5;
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
            this.btnCancel.Location = new System.Drawing.Point(684, 7);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 26);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(53)))), ((int)(((byte)(148)))));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(774, 7);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 26);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lvHardwareSets);
            this.splitContainer1.Panel1.Controls.Add(this.lblHardwareSets);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lvHardwareSet);
            this.splitContainer1.Panel2.Controls.Add(this.tcHardwareSetDetail);
            this.splitContainer1.Size = new System.Drawing.Size(872, 541);
            this.splitContainer1.SplitterDistance = 469;
            this.splitContainer1.TabIndex = 6;
            // 
            // lvHardwareSets
            // 
            this.lvHardwareSets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chHardwareSetDescription});
            this.lvHardwareSets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvHardwareSets.FullRowSelect = true;
            this.lvHardwareSets.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvHardwareSets.HideSelection = false;
            this.lvHardwareSets.Location = new System.Drawing.Point(0, 23);
            this.lvHardwareSets.MultiSelect = false;
            this.lvHardwareSets.Name = "lvHardwareSets";
            this.lvHardwareSets.Size = new System.Drawing.Size(467, 516);
            this.lvHardwareSets.TabIndex = 1;
            this.lvHardwareSets.UseCompatibleStateImageBehavior = false;
            this.lvHardwareSets.View = System.Windows.Forms.View.Details;
            this.lvHardwareSets.SelectedIndexChanged += new System.EventHandler(this.lvHardwareSets_SelectedIndexChanged);
            this.lvHardwareSets.SizeChanged += new System.EventHandler(this.lvHardwareSets_SizeChanged);
            // 
            // chHardwareSetDescription
            // 
            this.chHardwareSetDescription.Text = "Description";
            this.chHardwareSetDescription.Width = 250;
            // 
            // lblHardwareSets
            // 
            this.lblHardwareSets.BackColor = System.Drawing.Color.White;
            this.lblHardwareSets.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHardwareSets.ForeColor = System.Drawing.Color.Black;
            this.lblHardwareSets.Location = new System.Drawing.Point(0, 0);
            this.lblHardwareSets.Name = "lblHardwareSets";
            this.lblHardwareSets.Size = new System.Drawing.Size(467, 23);
            this.lblHardwareSets.TabIndex = 0;
            this.lblHardwareSets.Text = "Hardware Sets";
            this.lblHardwareSets.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lvHardwareSet
            // 
            this.lvHardwareSet.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chCode,
            this.chProduct,
            this.chSupplier,
            this.chFinish,
            this.chQuantity,
            this.chUnit,
            this.chPrice,
            this.chTotal});
            this.lvHardwareSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvHardwareSet.FullRowSelect = true;
            this.lvHardwareSet.HideSelection = false;
            this.lvHardwareSet.Location = new System.Drawing.Point(0, 0);
            this.lvHardwareSet.MultiSelect = false;
            this.lvHardwareSet.Name = "lvHardwareSet";
            this.lvHardwareSet.Size = new System.Drawing.Size(397, 309);
            this.lvHardwareSet.TabIndex = 1;
            this.lvHardwareSet.UseCompatibleStateImageBehavior = false;
            this.lvHardwareSet.View = System.Windows.Forms.View.Details;
            this.lvHardwareSet.SelectedIndexChanged += new System.EventHandler(this.lvHardwareSet_SelectedIndexChanged);
            // 
            // chCode
            // 
            this.chCode.Text = "Code";
            this.chCode.Width = 80;
            // 
            // chProduct
            // 
            this.chProduct.Text = "Product";
            this.chProduct.Width = 200;
            // 
            // chSupplier
            // 
            this.chSupplier.Text = "Supplier";
            this.chSupplier.Width = 100;
            // 
            // chFinish
            // 
            this.chFinish.Text = "Finish";
            this.chFinish.Width = 80;
            // 
            // chQuantity
            // 
            this.chQuantity.Text = "Qty";
            this.chQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // chUnit
            // 
            this.chUnit.Text = "Unit";
            // 
            // chPrice
            // 
            this.chPrice.Text = "Price";
            this.chPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chTotal
            // 
            this.chTotal.Text = "Total";
            this.chTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chTotal.Width = 80;
            // 
            // tcHardwareSetDetail
            // 
            this.tcHardwareSetDetail.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tcHardwareSetDetail.Location = new System.Drawing.Point(0, 309);
            this.tcHardwareSetDetail.Name = "tcHardwareSetDetail";
            this.tcHardwareSetDetail.SelectedTabPage = this.tpHardwareDetails;
            this.tcHardwareSetDetail.Size = new System.Drawing.Size(397, 230);
            this.tcHardwareSetDetail.TabIndex = 0;
            this.tcHardwareSetDetail.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpHardwareDetails,
            this.tpHardwareImage});
            // 
            // tpHardwareDetails
            // 
            this.tpHardwareDetails.Controls.Add(this.lbDoors);
            this.tpHardwareDetails.Controls.Add(this.lblIdentifieirs);
            this.tpHardwareDetails.Name = "tpHardwareDetails";
            this.tpHardwareDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tpHardwareDetails.PageVisible = false;
            this.tpHardwareDetails.Size = new System.Drawing.Size(395, 205);
            this.tpHardwareDetails.Text = "Openings";
            // 
            // lbDoors
            // 
            this.lbDoors.ColumnWidth = 50;
            this.lbDoors.ContextMenuStrip = this.contextMenuStrip1;
            this.lbDoors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbDoors.FormattingEnabled = true;
            this.lbDoors.Location = new System.Drawing.Point(3, 26);
            this.lbDoors.MultiColumn = true;
            this.lbDoors.Name = "lbDoors";
            this.lbDoors.Size = new System.Drawing.Size(389, 176);
            this.lbDoors.TabIndex = 1;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.findThisOpeningInMyProjectToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(240, 26);
            // 
            // findThisOpeningInMyProjectToolStripMenuItem
            // 
            this.findThisOpeningInMyProjectToolStripMenuItem.Image = global::renrara.Revit.Plugin.Properties.Resources.FindNextHS;
            this.findThisOpeningInMyProjectToolStripMenuItem.Name = "findThisOpeningInMyProjectToolStripMenuItem";
            this.findThisOpeningInMyProjectToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.findThisOpeningInMyProjectToolStripMenuItem.Text = "Find this opening in my project";
            this.findThisOpeningInMyProjectToolStripMenuItem.Click += new System.EventHandler(this.findThisOpeningInMyProjectToolStripMenuItem_Click);
            // 
            // lblIdentifieirs
            // 
            this.lblIdentifieirs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblIdentifieirs.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblIdentifieirs.Location = new System.Drawing.Point(3, 3);
            this.lblIdentifieirs.Name = "lblIdentifieirs";
            this.lblIdentifieirs.Size = new System.Drawing.Size(389, 23);
            this.lblIdentifieirs.TabIndex = 0;
            this.lblIdentifieirs.Text = "Identifiers";
            this.lblIdentifieirs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tpHardwareImage
            // 
            this.tpHardwareImage.Controls.Add(this.pbHardwareCodeImage);
            this.tpHardwareImage.Name = "tpHardwareImage";
            this.tpHardwareImage.Padding = new System.Windows.Forms.Padding(3);
            this.tpHardwareImage.Size = new System.Drawing.Size(395, 205);
            this.tpHardwareImage.Text = "Hardware Image";
            // 
            // pbHardwareCodeImage
            // 
            this.pbHardwareCodeImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbHardwareCodeImage.Image = global::renrara.Revit.Plugin.Properties.Resources.Processing;
            this.pbHardwareCodeImage.Location = new System.Drawing.Point(3, 3);
            this.pbHardwareCodeImage.Name = "pbHardwareCodeImage";
            this.pbHardwareCodeImage.Size = new System.Drawing.Size(389, 199);
            this.pbHardwareCodeImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbHardwareCodeImage.TabIndex = 1;
            this.pbHardwareCodeImage.TabStop = false;
            // 
            // DisplayHardwareInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(872, 587);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel2);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("DisplayHardwareInformation.IconOptions.Icon")));
            this.Name = "DisplayHardwareInformation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Display Hardware Information";
            this.Shown += new System.EventHandler(this.DisplayHardwareInformation_Shown);
            this.panel2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcHardwareSetDetail)).EndInit();
            this.tcHardwareSetDetail.ResumeLayout(false);
            this.tpHardwareDetails.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.tpHardwareImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbHardwareCodeImage)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
