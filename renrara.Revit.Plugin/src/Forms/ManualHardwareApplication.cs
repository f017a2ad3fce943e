/*
 * Shows a project's door openings in a banded DevExpress grid and lets the user assign, clear or
 * reload hardware sets on the selected rows, then export the changed openings. The constructor
 * merges the hardware document into the openings and derives the multi-parameter lookup from that
 * merged result. DisplayOpenings then rebuilds the renrara band and binds the grid to the merged
 * list. Each context-menu handler writes the new values to the grid cells, the row's Opening, the
 * UpdatedOpenings list and the matching entry in Openings, matching openings by ElementID and
 * GUID. The Load handler creates UpdatedOpenings, and the export button sends that list through a
 * preview dialog to SaveOrSend.
 */
using renrara.Revit.ObjectLibrary;
using DevExpress.XtraEditors.Repository;
using renrara.Revit.ObjectLite;
using Opening = renrara.Revit.ObjectLite.Opening;
using OpeningsDocument = renrara.Revit.ObjectLite.OpeningsDocument;
using renrara.Revit.ObjectLite.Hardware;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// Modal form: btnOK and btnCancel carry DialogResult values, so clicking either closes the
    /// form when it is shown with ShowDialog.
    /// </summary>
    public class ManualHardwareApplication : DevExpress.XtraEditors.XtraForm
    {
        #region Custom Properties
        /// <summary>
        /// Supplies the band captions, the MultipleParameters flag, MultiParameterNames and
        /// MultipleParameterPrefix that decide which columns exist and how unbound cells are
        /// filled. Hidden serialization keeps the designer from writing these runtime values into
        /// InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal renrara.Revit.ObjectLite.Project ProjectDetails { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Autodesk.Revit.UI.UIDocument RevitDoc { get; set; }

        /// <summary>
        /// Passed on to the DisplayHardwareInformation dialog, from which the user picks a set to
        /// assign.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal renrara.Revit.ObjectLite.Hardware.HardwareDocument HardwareDocument { get; set; }

        /// <summary>
        /// Holds the merged document built in the constructor, not the one passed in; its Openings
        /// list is the grid's data source.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal renrara.Revit.ObjectLite.OpeningsDocument Openings { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal List<renrara.Revit.ObjectLite.Opening> UpdatedOpenings { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Dictionary<string, Dictionary<string, List<string>>> MultiFormat { get; set; }
        #endregion

        /// <summary>
        /// Used by the designer and chained by the main constructor; the colour scheme can only be
        /// applied after InitializeComponent has created gcOpenings.
        /// </summary>
        public ManualHardwareApplication()
        {
            InitializeComponent();
            WindowsCustomization.ApplyGridControlColourScheme(gcOpenings);
        }

        public ManualHardwareApplication(
            renrara.Revit.ObjectLite.Project project,
            renrara.Revit.ObjectLite.Hardware.HardwareDocument hardwareDocument,
            renrara.Revit.ObjectLite.OpeningsDocument openings,
            UIDocument doc
            )
            : this()
        {
            ProjectDetails = project;
            HardwareDocument = hardwareDocument;
            Openings = renrara.Revit.Plugin.Commands.HardwareApplication.Extraction.MergeHardwareIntoOpenings(openings, hardwareDocument);
            RevitDoc = doc;

            this.MultiFormat = renrara.Revit.Plugin.Commands.HardwareApplication.Extraction.CreateMultiParameterFormat(this.Openings);

            // Runs before the Load event, so UpdatedOpenings is still null at this point;
            // ProjectDetails must already be set because the column captions come from it.
            DisplayOpenings();            
        }

        private void DisplayOpenings()
        {
            // Empties the band before rebuilding it, so each call, including the one after
            // applying recommended sets, starts from no band columns rather than adding to the
            // previous ones.
            gbrenrara.Columns.Clear();

            // Add the dynamic columns to the group
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn ironmongeryColumn =
                new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn
                {
                    FieldName = "DoorIronmongery",
                    Visible = true,
                    Caption = ProjectDetails.IronmongeryParameterName
                };
            // With multiple parameters, the ironmongery column becomes unbound under the field
            // name DoorIronmongery1. Its text then comes from gvOpenings_CustomUnboundColumnData
            // instead of the Opening property, while the caption stays the ironmongery parameter
            // name.
            if (ProjectDetails.MultipleParameters)
            {
                ironmongeryColumn.UnboundDataType = typeof(string);
                ironmongeryColumn.FieldName = "DoorIronmongery1";
            }

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn hardwareSetColumn =
                new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn
                {
                    FieldName = "HardwareSetNo",
                    Visible = true,
                    Caption = ProjectDetails.HardwareSetParameterName
                };

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn doorLinkColumn =
                new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn
                {
                    FieldName = "DoorURL",
                    Visible = true,
                    Caption = ProjectDetails.DoorLinkParameterName
                };

            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn handingColumn =
                new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn
                {
                    FieldName = "Handing",
                    Visible = true,
                    Caption = ProjectDetails.HandingParameterName
                };

            // The order of these Add calls is the left-to-right order of the columns within the
            // band.
            gbrenrara.Columns.Add(ironmongeryColumn);
            gbrenrara.Columns.Add(hardwareSetColumn);
            gbrenrara.Columns.Add(doorLinkColumn);
            gbrenrara.Columns.Add(handingColumn);

            // One unbound string column is added per multi-parameter name, using the name as both
            // FieldName and Caption; the unbound handler finds the column's values by this
            // FieldName.
            if (ProjectDetails.MultipleParameters)
            {
                foreach (var parameter in ProjectDetails.MultiParameterNames)
                {
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn
                    {
                        UnboundDataType = typeof(string),
                        FieldName = parameter,
                        Visible = true,
                        Caption = parameter
                    };
                    gbrenrara.Columns.Add(column);
                }
            }

            gcOpenings.DataSource = Openings.Openings;
            // The designer sets GroupCount to 1 with a sort on Category, so level 0 is the
            // category group rows. The master-row expansion only runs when at least one data row
            // exists.
            gvOpenings.ExpandGroupLevel(0);
            if (gvOpenings.DataRowCount > 0)
            {
                gvOpenings.ExpandMasterRow(0);
            }
        }

        /// <summary>
        /// Opens the set picker once and, only if the user confirms with a set chosen, applies that
        /// set to every selected data row. Example: with one category group row and two door rows
        /// selected, only the two doors change.
        /// </summary>
        private void assignHardwareSetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var selectedRows = new List<int>(gvOpenings.GetSelectedRows());
            if (selectedRows == null || selectedRows.Count == 0) return;

            using (DisplayHardwareInformation window = new DisplayHardwareInformation(this.RevitDoc, this.ProjectDetails, this.HardwareDocument))
            {
                if (window.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                // Confirming the dialog without choosing a set leaves every row unchanged.
                if (window.SelectedSet == null)
                {
                    return;
                }

                foreach (var row in selectedRows)
                {
                    // Group rows can be part of the selection; their handles are not data rows and
                    // carry no Opening.
                    if (!gvOpenings.IsDataRow(row))
                    {
                        // Not a data row, skip it
                        continue;
                    }

                    // The ironmongery text is built from the chosen set and the project settings;
                    // the same string goes to the grid cell, the Opening and the Openings entry.
                    string ironmongeryValue = window.SelectedSet.GetDoorIronmongeryString(this.ProjectDetails);

                    // Update the renrara columns
                    gvOpenings.SetRowCellValue(row, colHardwareSetNo, window.SelectedSet.IronmongeryType);
                    gvOpenings.SetRowCellValue(row, colIronmongery, ironmongeryValue);

                    // Update the datasource.
                    Opening opening = (Opening)gvOpenings.GetRow(row);
                    if (opening != null)
                    {
                        // This depends on Load having created UpdatedOpenings. Matching by
                        // ElementID and GUID means assigning twice to the same opening replaces
                        // its entry instead of adding a second one.
                        int updatedOpeningIndex = this.UpdatedOpenings.FindIndex(match => match.ElementID == opening.ElementID && match.GUID == opening.GUID);
                        opening.HardwareSet = window.SelectedSet;
                        opening.HardwareSetNo = window.SelectedSet.IronmongeryType;
                        opening.DoorIronmongery = ironmongeryValue;

                        if (updatedOpeningIndex == -1)
                            UpdatedOpenings.Add(opening);
                        else
                            UpdatedOpenings[updatedOpeningIndex] = opening;

                        int openingsIndex = this.Openings.Openings.FindIndex(match => match.ElementID == opening.ElementID && match.GUID == opening.GUID);

                        // If no opening in Openings.Openings has the same ElementID and GUID, only
                        // the row's own Opening and UpdatedOpenings change.
                        if (openingsIndex != -1)
                        {
                            this.Openings.Openings[openingsIndex].HardwareSet = window.SelectedSet;
                            this.Openings.Openings[openingsIndex].HardwareSetNo = window.SelectedSet.IronmongeryType;
                            this.Openings.Openings[openingsIndex].DoorIronmongery = ironmongeryValue;
                        }
                    }
                }

                // The grid is refreshed once after the loop so that every changed row redraws.
                gcOpenings.RefreshDataSource();
            }
        }

        /// <summary>
        /// Clears the set, number and ironmongery text of each selected data row. Cleared openings
        /// are still recorded in UpdatedOpenings, so the export carries the empty values.
        /// </summary>
        private void removeHardwareSetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var selectedRows = new List<int>(gvOpenings.GetSelectedRows());
            if (selectedRows == null || selectedRows.Count == 0) return;

            try
            {
                Cursor = Cursors.WaitCursor;
                foreach (var row in selectedRows)
                {
                    if (!gvOpenings.IsDataRow(row))
                    {
                        // Not a data row, skip it
                        continue;
                    }

                    // Update the renrara columns
                    gvOpenings.SetRowCellValue(row, colHardwareSetNo, "");
                    gvOpenings.SetRowCellValue(row, colIronmongery, "");

                    // Update the datasource.
                    Opening opening = (Opening)gvOpenings.GetRow(row);
                    if (opening != null)
                    {
                        int updatedOpeningIndex = this.UpdatedOpenings.FindIndex(match => match.ElementID == opening.ElementID && match.GUID == opening.GUID);
                        opening.HardwareSet = null;
                        opening.HardwareSetNo = "";
                        opening.DoorIronmongery = "";

                        if (updatedOpeningIndex == -1)
                            UpdatedOpenings.Add(opening);
                        else
                            UpdatedOpenings[updatedOpeningIndex] = opening;


                        int openingIndex = this.Openings.Openings.FindIndex(match => match.ElementID == opening.ElementID && match.GUID == opening.GUID);
                        if (openingIndex != -1)
                        {
                            this.Openings.Openings[openingIndex].HardwareSet = null;
                            this.Openings.Openings[openingIndex].HardwareSetNo = "";
                            this.Openings.Openings[openingIndex].DoorIronmongery = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop; rows already cleared stay cleared and are shown by
                // the refresh in finally.
                RevitLogger.Log("Remove Hardware Sets", ex);
            }
            finally
            {
                gcOpenings.RefreshDataSource();
            }
        }

        /// <summary>
        /// Reloads the latest openings document and copies its hardware set, set number and
        /// ironmongery text onto each selected data row that has a match by ElementID and GUID. The
        /// fetch happens before the selection check, so it runs even when nothing is selected.
        /// </summary>
        private void applyRenraraRecommendedSetsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OpeningsDocument updatedDocument = ProjectManagement.GetLatestDocument(this.RevitDoc, this.ProjectDetails);

                var selectedRows = new List<int>(gvOpenings.GetSelectedRows());
                // Returning here still runs the finally block, so the grid refreshes even with an
                // empty selection.
                if (selectedRows == null || selectedRows.Count == 0) return;

                // Unlike the other handlers, this one creates the list itself if Load has not run.
                if (this.UpdatedOpenings == null)
                {
                    this.UpdatedOpenings = new List<Opening>();
                }

                foreach (var row in selectedRows)
                {
                    if (!gvOpenings.IsDataRow(row))
                    {
                        // Not a data row, skip it
                        continue;
                    }

                    // Update the datasource.
                    Opening opening = (Opening)gvOpenings.GetRow(row);
                    if (opening != null)
                    {
                        int updatedOpeningIndex = this.UpdatedOpenings.FindIndex(match => match.ElementID == opening.ElementID && match.GUID == opening.GUID);

                        int updatedDocumentIndex = updatedDocument.Openings.FindIndex(match => match.ElementID == opening.ElementID && match.GUID == opening.GUID);
                        // A row with no counterpart in the latest document is left as it is and is
                        // not recorded in UpdatedOpenings.
                        if(updatedDocumentIndex != -1)
                        {
                            opening.HardwareSet = updatedDocument.Openings[updatedDocumentIndex].HardwareSet;
                            opening.HardwareSetNo = updatedDocument.Openings[updatedDocumentIndex].HardwareSetNo;
                            opening.DoorIronmongery = updatedDocument.Openings[updatedDocumentIndex].DoorIronmongery;

                            if (updatedOpeningIndex != -1)
                                UpdatedOpenings[updatedOpeningIndex] = opening;
                            else
                                UpdatedOpenings.Add(opening);

                            // Update the renrara columns
                            gvOpenings.SetRowCellValue(row, colHardwareSetNo, updatedDocument.Openings[updatedDocumentIndex].HardwareSetNo);
                            gvOpenings.SetRowCellValue(row, colIronmongery, updatedDocument.Openings[updatedDocumentIndex].DoorIronmongery);

                            int openingsIndex = this.Openings.Openings.FindIndex(match => match.ElementID == opening.ElementID && match.GUID == opening.GUID);
                            if (openingsIndex != -1)
                            {
                                this.Openings.Openings[openingsIndex].HardwareSet = updatedDocument.Openings[updatedDocumentIndex].HardwareSet;
                                this.Openings.Openings[openingsIndex].HardwareSetNo = updatedDocument.Openings[updatedDocumentIndex].HardwareSetNo;
                                this.Openings.Openings[openingsIndex].DoorIronmongery = updatedDocument.Openings[updatedDocumentIndex].DoorIronmongery;
                            }
                        }
                    }
                }
                // Rebuilds the band columns and rebinds the grid, so the unbound multi-parameter
                // columns are recalculated from the new set numbers.
                DisplayOpenings();
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Apply renrara Sets", ex);
            }
            finally
            {
                gcOpenings.RefreshDataSource();
            }
        }

        /// <summary>
        /// Wraps UpdatedOpenings in a SelectionOpenings document, lets the user filter it in
        /// PreviewOpenings, and then saves or sends the result as an OpeningsExport document.
        /// </summary>
        private void btnUpdatedExport_Click(object sender, EventArgs e)
        {
            OpeningsDocument selectionOpenings = Commands.HardwareApplication.Extraction.CreateNewOpeningsDocument(ObjectLite.DocumentType.SelectionOpenings, false);
            try
            {
                // Assigns the same list instance, not a copy, so the document shares
                // UpdatedOpenings until it is replaced by the filtered result.
                selectionOpenings.Openings = this.UpdatedOpenings;
                selectionOpenings.NumberOpenings = this.UpdatedOpenings.Count;
                using (PreviewOpenings window = new PreviewOpenings(this.RevitDoc, this.ProjectDetails, selectionOpenings))
                {
                    renrara.Revit.ObjectLibrary.RevitHelper.SetActiveScreen(this.ProjectDetails, window);
                    // Cancelling the preview ends the handler without exporting anything.
                    if (window.ShowDialog() == DialogResult.Cancel)
                    {
                        RevitLogger.LogInfo("User cancelled the export of openings to excel.");
                        return;
                    }

                    var f = window.GetFilteredOpenings();
                    selectionOpenings.Openings = f.Openings;
                    selectionOpenings.NumberOpenings = f.NumberOpenings;
                }
            }
            catch (Exception exception)
            {
                // An exception during the preview is logged, and the export still goes ahead with
                // whatever openings the document held at that moment.
                RevitLogger.Log("Preview Openings before Export.", exception);
            }

            // The type changes only after the preview, so the preview dialog sees a
            // SelectionOpenings document.
            selectionOpenings.DocumentType = ObjectLite.DocumentType.OpeningsExport;
            renrara.Revit.Plugin.Commands.Export.SaveOrSend(this.RevitDoc, this.ProjectDetails, selectionOpenings);
        }

        private void ManualHardwareApplication_Load(object sender, EventArgs e)
        {
            // Creates a new empty list on each load, so changes recorded before a load are not
            // carried into it.
            UpdatedOpenings = new List<Opening>();
        }

        /// <summary>
        /// Fills the unbound columns, but only on reads and only when the project uses multiple
        /// parameters. DoorIronmongery1 takes the empty-key list of the row's set; other columns
        /// are matched by FieldName against MultiParameterNames. Any exception, such as a null
        /// HardwareSetNo passed to ContainsKey, is swallowed and the cell gets no value.
        /// </summary>
        private void gvOpenings_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (e.IsGetData && this.ProjectDetails.MultipleParameters)
            {
                try
                {
                    Opening op = (Opening)e.Row;
                    if(e.Column.FieldName == "DoorIronmongery1" 
                        && MultiFormat.ContainsKey(op.HardwareSetNo)
                        && MultiFormat[op.HardwareSetNo].ContainsKey("")
                        )
                    {
                        var values = MultiFormat[op.HardwareSetNo][""];
                        // Example: with MultiFormat["HS1"][""] holding "Lever" and "Hinge", a row
                        // whose set number is HS1 shows "Lever, Hinge".
                        e.Value = string.Join(", ", values);
                    }
                    else
                    {
                        // FindAll returns every entry equal to the column's FieldName; if there is
                        // none, the loop does nothing and the cell stays unset.
                        var key = this.ProjectDetails.MultiParameterNames.FindAll(match => match == e.Column.FieldName);
                        foreach (var k in key)
                        {
                            // The prefix is stripped and the rest trimmed to form the inner key.
                            // Example: with prefix "IM -", column "IM - Hinges" is looked up as
                            // "Hinges" first and, failing that, under the full name.
                            string keyName = k.Replace(this.ProjectDetails.MultipleParameterPrefix, string.Empty);
                            keyName = keyName.Trim();
                            if (this.MultiFormat.ContainsKey(op.HardwareSetNo))
                            {
                                if (this.MultiFormat[op.HardwareSetNo].ContainsKey(keyName))
                                {
                                    var values = this.MultiFormat[op.HardwareSetNo][keyName];
                                    e.Value = string.Join(", ", values);
                                }
                                else if (MultiFormat[op.HardwareSetNo].ContainsKey(k))
                                {
                                    var values = this.MultiFormat[op.HardwareSetNo][k];
                                    e.Value = string.Join(", ", values);
                                }
                            }
                        }

                    }


                }
                catch
                {

                }
            }
        }

        #region Designer
        /// <summary>
        /// Disposes the designer's component container, which owns cmsOpenings, before the base
        /// form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a multi-select grid with four bands, where only the designer columns
        /// without AllowEdit set to false (just colSelect) can be edited. It wires the context-menu
        /// items, the unbound-data event and the Load event to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnUpdatedExport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gcOpenings = new DevExpress.XtraGrid.GridControl();
            this.cmsOpenings = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.assignHardwareSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeHardwareSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.applyRenraraRecommendedSetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gvOpenings = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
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
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcOpenings)).BeginInit();
            this.cmsOpenings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvOpenings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.btnUpdatedExport);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 569);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1019, 46);
            this.panel2.TabIndex = 8;
            // 
            // btnUpdatedExport
            // 
            this.btnUpdatedExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUpdatedExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(53)))), ((int)(((byte)(148)))));
            this.btnUpdatedExport.FlatAppearance.BorderSize = 0;
            this.btnUpdatedExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdatedExport.ForeColor = System.Drawing.Color.White;
            this.btnUpdatedExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUpdatedExport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnUpdatedExport.Location = new System.Drawing.Point(10, 7);
            this.btnUpdatedExport.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnUpdatedExport.Name = "btnUpdatedExport";
            this.btnUpdatedExport.Size = new System.Drawing.Size(154, 26);
            this.btnUpdatedExport.TabIndex = 4;
            this.btnUpdatedExport.Text = "Export Updated Openings";
            this.btnUpdatedExport.UseVisualStyleBackColor = false;
            this.btnUpdatedExport.Click += new System.EventHandler(this.btnUpdatedExport_Click);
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
            this.btnCancel.Location = new System.Drawing.Point(830, 7);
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
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(53)))), ((int)(((byte)(148)))));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(921, 7);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 26);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            // 
            // gcOpenings
            // 
            this.gcOpenings.ContextMenuStrip = this.cmsOpenings;
            this.gcOpenings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcOpenings.Location = new System.Drawing.Point(0, 0);
            this.gcOpenings.MainView = this.gvOpenings;
            this.gcOpenings.Name = "gcOpenings";
            this.gcOpenings.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemLookUpEdit1});
            this.gcOpenings.Size = new System.Drawing.Size(1019, 569);
            this.gcOpenings.TabIndex = 10;
            this.gcOpenings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvOpenings});
            // 
            // cmsOpenings
            // 
            this.cmsOpenings.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.assignHardwareSetToolStripMenuItem,
            this.removeHardwareSetToolStripMenuItem,
            this.toolStripMenuItem1,
            this.applyRenraraRecommendedSetsToolStripMenuItem});
            this.cmsOpenings.Name = "cmsOpenings";
            this.cmsOpenings.Size = new System.Drawing.Size(277, 76);
            // 
            // assignHardwareSetToolStripMenuItem
            // 
            this.assignHardwareSetToolStripMenuItem.Name = "assignHardwareSetToolStripMenuItem";
            this.assignHardwareSetToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.assignHardwareSetToolStripMenuItem.Text = "Assign Hardware Set";
            this.assignHardwareSetToolStripMenuItem.Click += new System.EventHandler(this.assignHardwareSetToolStripMenuItem_Click);
            // 
            // removeHardwareSetToolStripMenuItem
            // 
            this.removeHardwareSetToolStripMenuItem.Name = "removeHardwareSetToolStripMenuItem";
            this.removeHardwareSetToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.removeHardwareSetToolStripMenuItem.Text = "Remove Hardware Set";
            this.removeHardwareSetToolStripMenuItem.Click += new System.EventHandler(this.removeHardwareSetToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(273, 6);
            // 
            // applyRenraraRecommendedSetsToolStripMenuItem
            // 
            this.applyRenraraRecommendedSetsToolStripMenuItem.Name = "applyRenraraRecommendedSetsToolStripMenuItem";
            this.applyRenraraRecommendedSetsToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.applyRenraraRecommendedSetsToolStripMenuItem.Text = "Apply renrara Recommended Sets";
            this.applyRenraraRecommendedSetsToolStripMenuItem.Click += new System.EventHandler(this.applyRenraraRecommendedSetsToolStripMenuItem_Click);
            // 
            // gvOpenings
            // 
            this.gvOpenings.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(235)))));
            this.gvOpenings.Appearance.OddRow.Options.UseBackColor = true;
            this.gvOpenings.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gbIdentity,
            this.gbLocation,
            this.gbrenrara,
            this.gbMeasurements});
            this.gvOpenings.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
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
            this.gvOpenings.CustomizationFormBounds = new System.Drawing.Rectangle(604, 392, 266, 208);
            this.gvOpenings.GridControl = this.gcOpenings;
            this.gvOpenings.GroupCount = 1;
            this.gvOpenings.Name = "gvOpenings";
            this.gvOpenings.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvOpenings.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvOpenings.OptionsBehavior.AutoPopulateColumns = false;
            this.gvOpenings.OptionsDetail.EnableMasterViewMode = false;
            this.gvOpenings.OptionsDetail.ShowDetailTabs = false;
            this.gvOpenings.OptionsFind.AlwaysVisible = true;
            this.gvOpenings.OptionsFind.FindDelay = 500;
            this.gvOpenings.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.gvOpenings.OptionsFind.ShowFindButton = false;
            this.gvOpenings.OptionsSelection.MultiSelect = true;
            this.gvOpenings.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.gvOpenings.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Fast;
            this.gvOpenings.OptionsView.ColumnAutoWidth = true;
            this.gvOpenings.OptionsView.EnableAppearanceEvenRow = true;
            this.gvOpenings.OptionsView.EnableAppearanceOddRow = true;
            this.gvOpenings.OptionsView.ShowDetailButtons = false;
            this.gvOpenings.OptionsView.ShowGroupPanel = false;
            this.gvOpenings.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colCategory, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvOpenings.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvOpenings_CustomUnboundColumnData);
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
            this.gbIdentity.Width = 418;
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
            this.colCategory.Width = 142;
            // 
            // colMark
            // 
            this.colMark.Caption = "Mark";
            this.colMark.FieldName = "Mark";
            this.colMark.MinWidth = 50;
            this.colMark.Name = "colMark";
            this.colMark.OptionsColumn.AllowEdit = false;
            this.colMark.Visible = true;
            this.colMark.Width = 121;
            // 
            // colTypeMark
            // 
            this.colTypeMark.Caption = "Type Mark";
            this.colTypeMark.FieldName = "TypeMark";
            this.colTypeMark.MinWidth = 25;
            this.colTypeMark.Name = "colTypeMark";
            this.colTypeMark.OptionsColumn.AllowEdit = false;
            this.colTypeMark.Visible = true;
            this.colTypeMark.Width = 155;
            // 
            // gbLocation
            // 
            this.gbLocation.Caption = "Location";
            this.gbLocation.Columns.Add(this.colLevel);
            this.gbLocation.Columns.Add(this.colFromRoom);
            this.gbLocation.Columns.Add(this.colToRoom);
            this.gbLocation.Name = "gbLocation";
            this.gbLocation.VisibleIndex = 1;
            this.gbLocation.Width = 273;
            // 
            // colLevel
            // 
            this.colLevel.Caption = "Level";
            this.colLevel.FieldName = "DoorLevel.Name";
            this.colLevel.Name = "colLevel";
            this.colLevel.OptionsColumn.AllowEdit = false;
            this.colLevel.Visible = true;
            this.colLevel.Width = 91;
            // 
            // colFromRoom
            // 
            this.colFromRoom.Caption = "From Room";
            this.colFromRoom.FieldName = "FromRoom.Name";
            this.colFromRoom.Name = "colFromRoom";
            this.colFromRoom.OptionsColumn.AllowEdit = false;
            this.colFromRoom.Visible = true;
            this.colFromRoom.Width = 91;
            // 
            // colToRoom
            // 
            this.colToRoom.Caption = "To Room";
            this.colToRoom.FieldName = "ToRoom.Name";
            this.colToRoom.Name = "colToRoom";
            this.colToRoom.OptionsColumn.AllowEdit = false;
            this.colToRoom.Visible = true;
            this.colToRoom.Width = 91;
            // 
            // gbrenrara
            // 
            this.gbrenrara.Caption = "renrara";
            this.gbrenrara.Columns.Add(this.colHardwareSetNo);
            this.gbrenrara.Columns.Add(this.colIronmongery);
            this.gbrenrara.Name = "gbrenrara";
            this.gbrenrara.VisibleIndex = 2;
            this.gbrenrara.Width = 268;
            // 
            // colHardwareSetNo
            // 
            this.colHardwareSetNo.Caption = "Hardware Set";
            this.colHardwareSetNo.FieldName = "HardwareSetNo";
            this.colHardwareSetNo.Name = "colHardwareSetNo";
            this.colHardwareSetNo.OptionsColumn.AllowEdit = false;
            this.colHardwareSetNo.Visible = true;
            this.colHardwareSetNo.Width = 134;
            // 
            // colIronmongery
            // 
            this.colIronmongery.AutoFillDown = true;
            this.colIronmongery.Caption = "renrara Ironmongery";
            this.colIronmongery.FieldName = "DoorIronmongery";
            this.colIronmongery.Name = "colIronmongery";
            this.colIronmongery.OptionsColumn.AllowEdit = false;
            this.colIronmongery.Visible = true;
            this.colIronmongery.Width = 134;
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
            this.gbMeasurements.Width = 356;
            // 
            // colMWidth
            // 
            this.colMWidth.Caption = "Width";
            this.colMWidth.FieldName = "Measurements.Width";
            this.colMWidth.Name = "colMWidth";
            this.colMWidth.OptionsColumn.AllowEdit = false;
            this.colMWidth.Visible = true;
            this.colMWidth.Width = 89;
            // 
            // colMHeight
            // 
            this.colMHeight.Caption = "Height";
            this.colMHeight.FieldName = "Measurements.Height";
            this.colMHeight.Name = "colMHeight";
            this.colMHeight.OptionsColumn.AllowEdit = false;
            this.colMHeight.Visible = true;
            this.colMHeight.Width = 89;
            // 
            // colMThickness
            // 
            this.colMThickness.Caption = "Thickness";
            this.colMThickness.FieldName = "Measurements.Thickness";
            this.colMThickness.Name = "colMThickness";
            this.colMThickness.OptionsColumn.AllowEdit = false;
            this.colMThickness.Visible = true;
            this.colMThickness.Width = 89;
            // 
            // colMArea
            // 
            this.colMArea.Caption = "Area";
            this.colMArea.FieldName = "Measurements.Area";
            this.colMArea.Name = "colMArea";
            this.colMArea.OptionsColumn.AllowEdit = false;
            this.colMArea.Visible = true;
            this.colMArea.Width = 89;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // ManualHardwareApplication
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1019, 615);
            this.Controls.Add(this.gcOpenings);
            this.Controls.Add(this.panel2);
            this.IconOptions.SvgImage = global::renrara.Revit.Plugin.Properties.Resources.Hardware;
            this.Name = "ManualHardwareApplication";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Hardware Application";
            this.Load += new System.EventHandler(this.ManualHardwareApplication_Load);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcOpenings)).EndInit();
            this.cmsOpenings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvOpenings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private DevExpress.XtraGrid.GridControl gcOpenings;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gvOpenings;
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
        /// <summary>
        /// Band whose columns DisplayOpenings clears and rebuilds at run time; the designer columns
        /// below are the ones the menu handlers write through SetRowCellValue.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbrenrara;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colHardwareSetNo;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colIronmongery;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbMeasurements;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMWidth;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMHeight;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMThickness;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMArea;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private System.Windows.Forms.ContextMenuStrip cmsOpenings;
        private System.Windows.Forms.ToolStripMenuItem assignHardwareSetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeHardwareSetToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem applyRenraraRecommendedSetsToolStripMenuItem;
        private System.Windows.Forms.Button btnUpdatedExport;
        #endregion
    }
}
