/*
 * Runs a dialog that lists a project's openings as a grid of parameter values and lets the user
 * pick which ones to keep. On load the form makes sure a Project exists.
 * DisplayOpeningsWithParameters then flattens every opening into a DataTable: fixed identity,
 * location and size columns, plus one string column per distinct parameter name. The table is
 * bound to gcParameters, and either every row or none is selected. The hardware checkbox and the
 * context menu items redisplay either the full OpeningsDocument or a subset of its openings, and
 * FilteredOpeningsDocument records what is shown. GetFilteredOpenings reads the selected rows back
 * and matches each to an opening in OpeningsDocument by GUID, ElementID and Name, so those three
 * columns must stay in the table.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DevExpress.Data;

using renrara.Revit.ObjectLibrary;
using renrara.Revit.ObjectLite;
using OpeningsDocument = renrara.Revit.ObjectLite.OpeningsDocument;
using RevitHelper = renrara.Revit.ObjectLibrary.RevitHelper;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Design;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using System.Collections.Concurrent;
using Parameter = Autodesk.Revit.DB.Parameter;
using Opening = renrara.Revit.ObjectLite.Opening;
using ParameterType = renrara.Revit.ObjectLite.ParameterType;

namespace renrara.Revit.Plugin.Forms
{
    internal partial class PreviewOpenings : XtraForm
    {
        /// <summary>
        /// Revit document used on load to build a Project when none was supplied, to turn ElementId
        /// parameter values into element names, and to show an element on double-click. Hidden
        /// serialization keeps the designer from writing it into InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal UIDocument RevitDoc { get; set; }

        /// <summary>
        /// Full set of openings passed in by the caller. The filter checkbox takes subsets from it,
        /// the context menu redisplays it, and GetFilteredOpenings always looks selected rows up in
        /// this list.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal OpeningsDocument OpeningsDocument { get; set; }

        
        
        /// <summary>
        /// Last document handed to DisplayOpeningsWithParameters. GetFilteredOpenings copies its
        /// header fields, and falls back to OpeningsDocument while this is still null.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal OpeningsDocument FilteredOpeningsDocument
        {
            get { return _FilteredOpenings; }
            set { _FilteredOpenings = value; }
        }

        /// <summary>
        /// Read only in the highlight constructor, and only through the null-conditional operator,
        /// so leaving it null raises no exception there.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Dictionary<string, int> GUIDIndex { get; set; }


        /// <summary>
        /// Supplies ExcludeHiddenOpenings, which decides which openings are auto-checked.
        /// PreviewOpenings_Load creates one when none was passed in, so it is set before the first
        /// display.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Project Project { get; set; }


        private OpeningsDocument _FilteredOpenings;

        private FilterOpenings Filter { get; set; }
        /// <summary>
        /// InitializeComponent must run first so that the styling call below finds the designer's
        /// controls already created.
        /// </summary>
        public PreviewOpenings()
        {

            InitializeComponent();
            WindowsCustomization.SetControlStyle(this);
        }
        /// <summary>
        /// Chains to the default constructor, so the controls exist before the document properties
        /// are set. Nothing is displayed until the Load event.
        /// </summary>
        public PreviewOpenings(UIDocument doc, OpeningsDocument openings)
            : this()
        {
            
            RevitDoc = doc;
            OpeningsDocument = openings;
        }
        /// <summary>
        /// Passing a Project here means PreviewOpenings_Load does not have to initialize one from
        /// the Revit document.
        /// </summary>
        public PreviewOpenings(UIDocument doc, Project project, OpeningsDocument openings)
            : this(doc, openings)
        {
            Project = project;
            RevitDoc = doc;
            OpeningsDocument = openings;
        }

        /// <summary>
        /// Chains to the two-argument constructor, so the document and openings are set the same
        /// way as there.
        /// </summary>
        public PreviewOpenings(UIDocument doc, OpeningsDocument openings, Opening highlight)
            : this(doc, openings)
        {
            GUIDIndex?.ContainsKey(highlight.GUID);
        }


        


        /// <summary>
        /// Binds Opening objects straight to the banded grid gcOpenings, which the designer groups
        /// by its first sorted column, Category. Exceptions are logged rather than thrown, so on
        /// failure the grid keeps its previous binding.
        /// </summary>
        private void DisplayOpeningsList(OpeningsDocument document, bool autoCheck = true)
        {
            try
            {
                // The count covers every opening in the document, whether checked or not.
                this.lblNumberOpenings.Text = $"{document.Openings.Count} openings found on your project";

                //Build a collection of checked openings to set on the loaded project

                if (autoCheck)
                    foreach (var o in document.Openings)
                        if (this.Project.ExcludeHiddenOpenings) o.Selected = !o.IsHidden;
                        else o.Selected = true;

                // Data is bound before BeginUpdate; only the group expansion below is batched.
                this.gcOpenings.DataSource = document.Openings;
                // BeginUpdate stops repainting until EndUpdate. The finally block ensures the grid
                // is not left frozen if expansion throws.
                this.bgvOpenings.BeginUpdate();
                try
                {
                    // Level 0 is the Category grouping, so every category group opens at once.
                    this.bgvOpenings.ExpandGroupLevel(0);
                    // Guards against an empty list, where row 0 does not exist.
                    if (this.bgvOpenings.DataRowCount > 0)
                        this.bgvOpenings.SetMasterRowExpanded(0, true);
                }
                finally
                {
                    this.bgvOpenings.EndUpdate();
                }

            }
            catch (Exception ex)
            {
                RevitLogger.Log("DisplayOpeningsList()", ex);
            }
        }

        /// <summary>
        /// Main display path, called on load, by the filter checkbox and by the context menu. A
        /// failure anywhere is logged, and gcParameters keeps whatever it showed before.
        /// </summary>
        private void DisplayOpeningsWithParameters(OpeningsDocument document, bool autoCheck = true)
        {
            try
            {
                // Recorded first, so that GetFilteredOpenings copies the header of the document
                // now on screen even if building the table fails later.
                this.FilteredOpeningsDocument = document; // Update/Keep state data consistent in the form
                
                this.lblNumberOpenings.Text = $"{document.Openings.Count} openings found on your project";

                //Build a collection of checked openings to set on the loaded project

                if (autoCheck)
                    foreach (var o in document.Openings)
                        if (this.Project.ExcludeHiddenOpenings) o.Selected = !o.IsHidden;
                        else o.Selected = true;

                // Fixed columns are keyed by Revit's LabelUtils labels for built-in parameters, so
                // their names follow Revit's display language. Name, GUID and ElementID are the
                // keys GetFilteredOpenings uses to map rows back.
                DataTable dt = new DataTable();
                dt.Columns.Add(LabelUtils.GetLabelFor(BuiltInParameter.ALL_MODEL_MARK), typeof(string));
                dt.Columns.Add(LabelUtils.GetLabelFor(BuiltInParameter.ALL_MODEL_TYPE_MARK), typeof(string));
                dt.Columns.Add(LabelUtils.GetLabelFor(BuiltInParameter.FAMILY_LEVEL_PARAM), typeof(string));
                dt.Columns.Add(LabelUtils.GetLabelFor(BuiltInParameter.HOST_ROOM_NAME), typeof(string));
                dt.Columns.Add(LabelUtils.GetLabelFor(BuiltInParameter.TO_ROOM_PARAM), typeof(string));
                dt.Columns.Add("Name", typeof(string));
                dt.Columns.Add("GUID", typeof(string));
                dt.Columns.Add("ElementID", typeof(string));
                dt.Columns.Add("Category", typeof(string));
                dt.Columns.Add("Handing", typeof(string));
                dt.Columns.Add(LabelUtils.GetLabelFor(BuiltInParameter.WINDOW_HEIGHT), typeof(string));
                dt.Columns.Add(LabelUtils.GetLabelFor(BuiltInParameter.WINDOW_WIDTH), typeof(string));
                dt.Columns.Add(LabelUtils.GetLabelFor(BuiltInParameter.DOOR_THICKNESS), typeof(string));


                // Collects each distinct parameter name across all openings. Every entry is added
                // with 0 and nothing here changes it, so the later == 0 checks pass for every
                // collected name.
                Dictionary<string, int> dictParameterData = new Dictionary<string, int>();
                foreach (var openingModel in document.Openings)
                {
                    foreach (var param in openingModel.Parameters)
                    {
                        if (!dictParameterData.ContainsKey(param.RevitParameterName))
                            dictParameterData.Add(param.RevitParameterName, 0);
                    }
                }

                // Adds one string column per collected name. The two room parameters are skipped
                // when their name equals the room label with spaces removed, because rooms already
                // have fixed columns. The Contains check stops DataColumnCollection.Add from
                // throwing DuplicateNameException when a name matches an existing column; that
                // comparison ignores case.
                foreach (var openingModel in document.Openings)
                {
                    foreach (var param in openingModel.Parameters)
                    {
                        if (!param.RevitParameterName.Equals(
                                LabelUtils.GetLabelFor(BuiltInParameter.HOST_ROOM_NAME).Replace(" ", "")) &&
                            !param.RevitParameterName.Equals(
                                LabelUtils.GetLabelFor(BuiltInParameter.TO_ROOM_PARAM).Replace(" ", "")))
                        {
                            if (dictParameterData.ContainsKey(param.RevitParameterName))
                            {
                                if (dictParameterData[param.RevitParameterName] == 0)
                                {
                                    if (!dt.Columns.Contains(param.RevitParameterName))
                                    {
                                        dt.Columns.Add(param.RevitParameterName, typeof(string));
                                    }
                                }
                            }
                        }
                    }
                }


                //Add rows
                foreach (var o in document.Openings)
                {
                    // Each opening gives exactly one row, in document order.
                    DataRow row = dt.NewRow();

                    //Set the IDs
                    row["Name"] = o.Name;
                    // GUID, ElementID and Name together identify the opening again in
                    // GetFilteredOpenings.
                    row["GUID"] = o.GUID;
                    row["ElementID"] = o.ElementID;
                    //Set the identity
                    row[LabelUtils.GetLabelFor(BuiltInParameter.ALL_MODEL_MARK)] = o.Mark;
                    row[LabelUtils.GetLabelFor(BuiltInParameter.ALL_MODEL_TYPE_MARK)] =
                        o.TypeMark;
                    // DoorLevel, FromRoom and ToRoom are dereferenced without checks, so every
                    // opening must carry them. Otherwise the exception ends the method in the
                    // catch, before the table is bound.
                    row[LabelUtils.GetLabelFor(BuiltInParameter.FAMILY_LEVEL_PARAM)] = o.DoorLevel.Name;
                    row["Category"] = o.Category;

                    //Set the location
                    row[LabelUtils.GetLabelFor(BuiltInParameter.HOST_ROOM_NAME)] = o.FromRoom.Name;
                    row[LabelUtils.GetLabelFor(BuiltInParameter.TO_ROOM_PARAM)] = o.ToRoom.Name;

                    //Handing
                    row["Handing"] = o.Handing;


                    //Set the measurements
                    row[LabelUtils.GetLabelFor(BuiltInParameter.WINDOW_HEIGHT)] = o.Measurements.Height;
                    // Numeric measurements go into string-typed columns, so the DataRow converts
                    // them to text.
                    row[LabelUtils.GetLabelFor(BuiltInParameter.WINDOW_WIDTH)] = o.Measurements.Width;
                    row[LabelUtils.GetLabelFor(BuiltInParameter.DOOR_THICKNESS)] = o.Measurements.Thickness;

                    // Fills the dynamic columns, skipping the same room parameters that were left
                    // out when the columns were built.
                    foreach (var param in o.Parameters)
                    {
                        if (!param.RevitParameterName.Equals(
                                LabelUtils.GetLabelFor(BuiltInParameter.HOST_ROOM_NAME).Replace(" ", "")) &&
                            !param.RevitParameterName.Equals(
                                LabelUtils.GetLabelFor(BuiltInParameter.TO_ROOM_PARAM).Replace(" ", "")))
                        {
                            if (dictParameterData.ContainsKey(param.RevitParameterName))
                            {
                                if (dictParameterData[param.RevitParameterName] == 0)
                                {
                                    //check if the par is elementid
                                    if (param.ParameterType == ParameterType.ElementId)
                                    {
                                        //check if has inner parameters
                                        string elementName = string.Empty;

                                        // A numeric value is treated as an element id. For
                                        // example, "-1" (Revit's invalid id) becomes blank, an id
                                        // found in the document becomes that element's Name, and
                                        // anything that does not parse is shown as is.
                                        if (!string.IsNullOrEmpty(param.ParameterValue))
                                        {
                                            long elementId = 0L;
                                            if (long.TryParse(param.ParameterValue, out elementId))
                                            {
                                                if (elementId == -1)
                                                {
                                                    elementName = string.Empty;
                                                }
                                                else
                                                {
                                                    try
                                                    {
                                                        // Any exception while resolving the id is swallowed,
                                                        // and elementName stays empty.
                                                        var elem = RevitDoc.Document.GetElement(new ElementId(elementId));
                                                        if (elem != null)
                                                        {
                                                            elementName = elem.Name;
                                                        }
                                                        else
                                                        {
                                                            try
                                                            {
                                                                // Fallback used when GetElement finds no element for
                                                                // the id. A null category shows "Unknown", and a
                                                                // throwing lookup leaves the cell blank.
                                                                var category = RevitHelper.ConvertLongToCategory(this.RevitDoc, elementId);
                                                                if (category == null) elementName = "Unknown";
                                                                else elementName = category.Name;
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                elementName = param.ParameterValue;
                                            }
                                        }
                                        else if (param.InnerParameters != null && param.InnerParameters.Count > 0)
                                        {
                                            // With no value of its own, the parameter can still
                                            // show a name taken from its inner parameter called
                                            // "Name"; the first such match wins.
                                            var matchIndex = param.InnerParameters.FindIndex(match =>
                                                match.RevitParameterName == "Name");
                                            if (matchIndex > -1)
                                            {
                                                elementName = param.InnerParameters[matchIndex].ParameterValue;
                                            }
                                        }

                                        // Written even when resolution failed, so the cell ends up
                                        // as an empty string rather than DBNull.
                                        row[param.RevitParameterName] = elementName;
                                    }
                                    else if (string.IsNullOrEmpty(param.ParameterValue) ||
                                             param.ParameterValue == "<None>" ||
                                             param.ParameterValue == "0" ||
                                             param.ParameterValue == "-1" ||
                                             param.ParameterValue == "None" ||
                                             param.ParameterValue == "none")
                                    {
                                        // Placeholder values are blanked. Note that this includes
                                        // a genuine "0", which displays the same as "<None>".
                                        row[param.RevitParameterName] = string.Empty;
                                    }
                                    else
                                    {
                                        row[param.RevitParameterName] = param.ParameterValue;
                                    }
                                }
                            }
                        }
                    }

                    dt.Rows.Add(row);
                }

                //Display columns in desired order
                var matchIndexMark =
                    dt.Columns.IndexOf(LabelUtils.GetLabelFor(BuiltInParameter.ALL_MODEL_MARK));
                var matchIndexTypeMark =
                    dt.Columns.IndexOf(LabelUtils.GetLabelFor(BuiltInParameter.ALL_MODEL_TYPE_MARK));
                var matchIndexLevel =
                    dt.Columns.IndexOf(LabelUtils.GetLabelFor(BuiltInParameter.FAMILY_LEVEL_PARAM));
                var matchIndexFromRoom = dt.Columns.IndexOf(LabelUtils.GetLabelFor(BuiltInParameter.HOST_ROOM_NAME));
                var matchIndexToRoom = dt.Columns.IndexOf(LabelUtils.GetLabelFor(BuiltInParameter.TO_ROOM_PARAM));


                if (matchIndexMark > -1)
                    dt.Columns[matchIndexMark].SetOrdinal(0);
                if (matchIndexTypeMark > -1)
                    dt.Columns[matchIndexTypeMark].SetOrdinal(1);
                if (matchIndexLevel > -1)
                    dt.Columns[matchIndexLevel].SetOrdinal(2);
                if (matchIndexFromRoom > -1)
                    dt.Columns[matchIndexFromRoom].SetOrdinal(3);
                if (matchIndexToRoom > -1)
                    dt.Columns[matchIndexToRoom].SetOrdinal(4);


                // gvParameters keeps the default column population, so its grid columns come from
                // this table's columns. The loop below depends on that.
                this.gcParameters.DataSource = dt;

                foreach (GridColumn column in this.gvParameters.Columns)
                {
                    // Hides every column whose field name contains "guid" in any case. That covers
                    // the GUID key column and any parameter whose name includes those letters;
                    // ElementID and Name stay visible.
                    if (column.FieldName.ToLower().Contains("guid") || column.FieldName.ToLower() == "guid") column.Visible = false;
                }

                this.gvParameters.BestFitColumns(true);
                // Row selection in gvParameters is what GetFilteredOpenings reads. The
                // Opening.Selected flags set above do not feed into that method.
                if (autoCheck) this.gvParameters.SelectAll(); else this.gvParameters.ClearSelection();
            }
            catch (Exception ex)
            {
                RevitLogger.Log("DisplayOpeningsWithParameters()", ex);
            }
        }
        
        /// <summary>
        /// Returns a new document whose openings are the ones whose rows are selected in
        /// gcParameters, taken from OpeningsDocument. On an exception it logs and returns whatever
        /// was gathered so far, possibly an empty list.
        /// </summary>
        public OpeningsDocument GetFilteredOpenings()
        {
            OpeningsDocument document = new OpeningsDocument();
            try
            {
                if (this.FilteredOpeningsDocument != null)
                {
                    document.ProjectDetails = this.FilteredOpeningsDocument.ProjectDetails;
                    document.Groups = this.FilteredOpeningsDocument.Groups;
                    document.DocumentType = this.FilteredOpeningsDocument.DocumentType;
                    document.DocumentDate = this.FilteredOpeningsDocument.DocumentDate;
                    document.Openings.Clear();
                    document.NumberOpenings = 0;
                }
                else
                {
                    document.ProjectDetails = this.OpeningsDocument.ProjectDetails;
                    document.Groups = this.OpeningsDocument.Groups;
                    document.DocumentType = this.OpeningsDocument.DocumentType;
                    document.DocumentDate = this.OpeningsDocument.DocumentDate;
                    document.Openings.Clear();
                    document.NumberOpenings = 0;
                }
                

                // The cast relies on DisplayOpeningsWithParameters having bound a DataTable.
                DataTable dataTable = (DataTable)this.gcParameters.DataSource;
                // Handles are copied into a list before the rows are read.
                List<int> selectedRows = new List<int>(this.gvParameters.GetSelectedRows());
                foreach (var rowHandle in selectedRows)
                {
                    //get the selected data source rows
                    int dataSourceIndex = this.gvParameters.GetDataSourceRowIndex(rowHandle);
                    if (dataSourceIndex != -1)
                    {
                        DataRow dr = dataTable.Rows[dataSourceIndex];
                        // Lookup always runs against the full OpeningsDocument. Filtered views
                        // still work because they hold the same Opening objects. FindIndex returns
                        // the first match, so openings sharing GUID, ElementID and Name all map to
                        // the first one. A row with no match is dropped.
                        int index = OpeningsDocument.Openings.FindIndex(match =>
                            match.GUID == dr["GUID"].ConvertNull<string>(string.Empty) &&
                            match.ElementID == dr["ElementID"].ConvertNull<int>(-1) &&
                            match.Name == dr["Name"].ConvertNull<string>(string.Empty));
                        if (index != -1)
                        {
                            document.Openings.Add(OpeningsDocument.Openings[index]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("GetFilteredOpenings()", ex);
            }
            return document;
        }



        

        
        /// <summary>
        /// Always redisplays the full OpeningsDocument with auto-check, even while chkUnspecified
        /// is ticked. This resets the Selected flags and selects every parameter row.
        /// </summary>
        private void selectAndCheckAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DisplayOpeningsWithParameters(OpeningsDocument, true);

        }

        /// <summary>
        /// Flags are cleared first because the redisplay with autoCheck false leaves them as they
        /// are; it only clears the row selection.
        /// </summary>
        private void selectAndCheckNoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (var o in OpeningsDocument.Openings) o.Selected = false;
            this.DisplayOpeningsWithParameters(OpeningsDocument, false);
        }

        /// <summary>
        /// Acts on the banded grid that owns this context menu. Writing colSelect sets each bound
        /// Opening's Selected property, which is also the view's checkbox selector field.
        /// </summary>
        private void checkSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<int> selectedRows = new List<int>(this.bgvOpenings.GetSelectedRows());
            foreach (var rowHandle in selectedRows)
            {
                this.bgvOpenings.SetRowCellValue(rowHandle, this.colSelect, true);
            }
        }

        /// <summary>
        /// Mirror of the check handler, writing false into the Selected field of each highlighted
        /// row.
        /// </summary>
        private void uncheckSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<int> selectedRows = new List<int>(this.bgvOpenings.GetSelectedRows());
            foreach (var rowHandle in selectedRows)
            {
                this.bgvOpenings.SetRowCellValue(rowHandle, this.colSelect, false);
            }
        }
        
        
        private void gridControl1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the odd-row colour of the banded grid and rebinds it to the full openings list. The
        /// designer turns on odd-row appearance, so the colour shows.
        /// </summary>
        private void btnBlue80_Click(object sender, EventArgs e)
        {
            this.bgvOpenings.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(70, 87, 157);
            this.gcOpenings.DataSource = this.OpeningsDocument.Openings;
        }

        /// <summary>
        /// Same as the other colour handlers, with a different odd-row colour.
        /// </summary>
        private void btnBlue60_Click(object sender, EventArgs e)
        {
            this.bgvOpenings.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(125, 132, 177);
            this.gcOpenings.DataSource = this.OpeningsDocument.Openings;
        }

        /// <summary>
        /// Same pattern: odd-row colour set, then the full list rebound.
        /// </summary>
        private void btnRed80_Click(object sender, EventArgs e)
        {
            this.bgvOpenings.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(230, 70, 82);
            this.gcOpenings.DataSource = this.OpeningsDocument.Openings;
        }

        /// <summary>
        /// Same pattern with another odd-row colour.
        /// </summary>
        private void btnRed60_Click(object sender, EventArgs e)
        {
            this.bgvOpenings.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(234, 125, 130);
            this.gcOpenings.DataSource = this.OpeningsDocument.Openings;
        }

        /// <summary>
        /// Uses the same colour as the OK button's background in the designer.
        /// </summary>
        private void btnNormal_Click(object sender, EventArgs e)
        {
            this.bgvOpenings.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.gcOpenings.DataSource = this.OpeningsDocument.Openings;
        }

        /// <summary>
        /// The advanced banded view derives from GridView, so the cast succeeds for it. On a group
        /// row, GetRow returns null, and nothing happens.
        /// </summary>
        private void advBandedGridView1_DoubleClick(object sender, EventArgs e)
        {
            GridView view = sender as GridView;
            if(view != null)
            {
                Opening opening = (Opening)view.GetRow(view.FocusedRowHandle);
                if(opening != null)
                {
                    RevitHelper.ShowElementOnProject(this.RevitDoc, opening);
                }
            }
        }


        /// <summary>
        /// Checked shows only openings with no HardwareSet or an empty HardwareSetNo. For example,
        /// an opening that has a HardwareSet but HardwareSetNo "" is included. Both branches
        /// auto-check, so toggling resets the row selection.
        /// </summary>
        private void chkUnspecified_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkUnspecified.Checked)
            {
                var document = new OpeningsDocument();
                
                this.OpeningsDocument.Openings.ForEach(opening =>
                {
                    if (opening.HardwareSet == null || string.IsNullOrEmpty(opening.HardwareSetNo))
                    {
                        document.Openings.Add(opening);
                    }
                });

                DisplayOpeningsWithParameters(document);
            }
            else
            {
                DisplayOpeningsWithParameters(OpeningsDocument);
            }
        }

        /// <summary>
        /// Dialog closing comes from the DialogResult.OK set on this button in the designer; this
        /// handler adds nothing.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
        }

        

        /// <summary>
        /// Project must exist before the display, because auto-check reads
        /// Project.ExcludeHiddenOpenings. A null OpeningsDocument is only logged; the display call
        /// then fails on its first use of the document, its catch logs that, and the grid stays
        /// empty.
        /// </summary>
        private void PreviewOpenings_Load(object sender, EventArgs e)
        {
            if (this.Project == null)
            {
                RevitLogger.Log("PreviewOpenings_Load() - Project is null - Parameter mapping information unavailable");
                this.Project = ProjectManagement.InitializeProject(RevitDoc);
            }
            if(this.OpeningsDocument == null)
            {
                RevitLogger.Log("PreviewOpenings_Load() - OpeningsDocument is null - no openings will be displayed");
            }
            DisplayOpeningsWithParameters(OpeningsDocument);
        }

        /// <summary>
        /// Colours rows of the banded grid. A hidden opening takes precedence, so an opening that
        /// is both hidden and marked for deletion gets the yellow gradient. HighPriority gives
        /// these colours priority over the view's other row appearances.
        /// </summary>
        private void bgvOpenings_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            try
            {
                // Group rows have no Opening behind them, so the cast gives null and the row keeps
                // its default look.
                var hitInfo = this.bgvOpenings.GetRow(e.RowHandle) as Opening;
                if (hitInfo == null) return; 

                if (hitInfo.IsHidden)
                {
                    e.Appearance.BackColor = System.Drawing.Color.LightYellow;
                    e.Appearance.BackColor2 = System.Drawing.Color.Yellow;
                    e.Appearance.GradientMode = LinearGradientMode.Vertical;
                    e.Appearance.Options.UseBackColor = true;
                    e.HighPriority = true;
                }
                else if (hitInfo.DoorStatus == DoorStatusChar.MarkedForDeletion)
                {
                    e.Appearance.BackColor = System.Drawing.Color.Orange;
                    e.Appearance.BackColor2 = System.Drawing.Color.Yellow;
                    e.Appearance.GradientMode = LinearGradientMode.Vertical;
                    e.Appearance.Options.UseBackColor = true;
                    e.HighPriority = true;
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Updating Row Appearance", ex);
            }
        }

        /// <summary>
        /// Displays door status
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgvOpenings_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // colDoorStatus is an unbound string column, so the grid asks for its value here. Only
            // reads are served, so edits to the cell are not stored. A DoorStatus of
            // DoorStatusChar.MarkedForDeletion shows as "MarkedForDeletion".
            if (e.IsGetData && e.Column.FieldName == "DoorStatusText")
            {
                var op = (Opening)e.Row;
                e.Value = op.DoorStatus.ToString();
            }
            
        }
    }
    
    
    
}
