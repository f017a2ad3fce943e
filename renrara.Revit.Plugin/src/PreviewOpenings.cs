/*
 * Shows a set of openings in a form with two grids: a banded grid bound directly to the list of
 * Opening objects, and a parameter grid fed from a DataTable with fixed columns plus one column
 * per distinct parameter name. The constructors only store the UI document, project and openings.
 * The Load handler makes sure a Project exists and then builds the parameter table, which also
 * resets each opening's Selected flag from the project's hidden-opening setting. Menu items and
 * the unspecified checkbox rebuild that table from the full or a narrowed list.
 * GetFilteredOpenings maps the parameter grid's selected rows back to openings by GUID, element id
 * and name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Autodesk.Revit.DB;
using Opening = renrara.Revit.ObjectLite.Opening;
using ParameterType = renrara.Revit.ObjectLite.ParameterType;

namespace renrara.Revit.Plugin
{
    internal partial class PreviewOpenings : XtraForm
    {
        /// <summary>
        /// Backs FilteredOpeningsDocument; when it is set, GetFilteredOpenings copies the header
        /// fields of its result from this document instead of OpeningsDocument.
        /// </summary>
        private OpeningsDocument _FilteredOpenings = null;
        /// <summary>
        /// Full document captured the first time the unspecified checkbox changes.
        /// DisplayOpeningsWithParameters replaces OpeningsDocument with whatever it shows, so this
        /// copy is what lets unchecking the box bring back every opening.
        /// </summary>
        private OpeningsDocument _AllOpenings = null;

        /// <summary>
        /// Designer constructor; every other constructor chains to it, so the controls exist before
        /// the properties are assigned.
        /// </summary>
        public PreviewOpenings()            
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the shared style is applied to controls
            // that only exist once the designer code has created them.
            WindowsCustomization.SetControlStyle(this);
        }

        /// <summary>
        /// Only stores the inputs; nothing is displayed until the Load handler runs.
        /// </summary>
        public PreviewOpenings(UIDocument doc, OpeningsDocument openings) : this()
        {            
            this.RevitDoc = doc;
            this.OpeningsDocument = openings;
        }

        /// <summary>
        /// The Project supplies the ExcludeHiddenOpenings flag used when openings are auto-checked;
        /// if no Project is passed, the Load handler builds one from the Revit document.
        /// </summary>
        public PreviewOpenings(UIDocument doc, Project project, OpeningsDocument openings) : this(doc, openings)
        {
            this.Project = project;
            this.RevitDoc = doc;
            this.OpeningsDocument = openings;
        }

        public PreviewOpenings(UIDocument doc, OpeningsDocument openings, Opening highlight) : this(doc, openings)
        {            
            // Maps each GUID to its position in the openings list; a repeated GUID keeps its last
            // position, e.g. GUIDs A, B, A give A→2 and B→1. The highlight opening must be
            // non-null, since its GUID is read.
            this.GUIDIndex = new Dictionary<string, int>();

            for (int i = 0; i < openings.Openings.Count; i++)
            {
                this.GUIDIndex[openings.Openings[i].GUID] = i;
            }

            bool check = this.GUIDIndex.ContainsKey(highlight.GUID);            
        }

        /// <summary>
        /// Binds the Opening list itself to the banded grid, so edits to grid cells act on the same
        /// objects. When autoCheck is true, Project must be set, because its ExcludeHiddenOpenings
        /// flag is read for every opening. Exceptions are logged rather than rethrown, so a failure
        /// part way through leaves the label or the grid partly updated.
        /// </summary>
        private void DisplayOpeningsList(OpeningsDocument document, bool autoCheck = true)
        {
            try
            {
                this.lblNumberOpenings.Text = string.Format("{0} openings found on your project", document.Openings.Count);

                if (autoCheck == true)
                {
                    foreach (Opening opening in document.Openings)
                    {
                        // With the exclude setting on, hidden openings start unchecked and all
                        // others checked; with it off, every opening is checked.
                        if (this.Project.ExcludeHiddenOpenings == true)
                        {
                            opening.Selected = !opening.IsHidden;
                        }
                        else
                        {
                            opening.Selected = true;
                        }
                    }
                }

                this.gcOpenings.DataSource = document.Openings;
                // BeginUpdate and EndUpdate batch the expand calls into one repaint. The finally
                // block makes sure EndUpdate runs even if expanding throws; otherwise the view
                // would stay locked.
                this.bgvOpenings.BeginUpdate();

                try
                {
                    this.bgvOpenings.ExpandGroupLevel(0);

                    // Expanding master row 0 needs at least one data row, so an empty list skips
                    // it.
                    if (this.bgvOpenings.DataRowCount > 0)
                    {
                        this.bgvOpenings.SetMasterRowExpanded(0, true);
                    }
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
        /// Rebuilds the parameter grid from the given document and makes that document the current
        /// OpeningsDocument. The table has thirteen fixed columns, several headed by Revit's labels
        /// for built-in parameters, followed by one string column for each distinct parameter name
        /// across all openings. It then fills one row per opening and moves the first five columns
        /// into a fixed order. Last, it hides GUID columns and selects every row. Exceptions are
        /// logged, and no table is bound if one occurs before the binding step.
        /// </summary>
        private void DisplayOpeningsWithParameters(OpeningsDocument document, bool autoCheck = true)
        {
            try
            {
                // Stored first so that GetFilteredOpenings, the colour buttons and the menu
                // handlers all work on the list that is now on screen.
                this.OpeningsDocument = document;
                this.lblNumberOpenings.Text = string.Format("{0} openings found on your project", document.Openings.Count);

                if (autoCheck == true)
                {
                    foreach (Opening opening in document.Openings)
                    {
                        if (this.Project.ExcludeHiddenOpenings == true)
                        {
                            opening.Selected = !opening.IsHidden;
                        }
                        else
                        {
                            opening.Selected = true;
                        }
                    }
                }

                DataTable dataTable = new DataTable();
                dataTable.Columns.Add(LabelUtils.GetLabelFor(BuiltInParameter.DOOR_NUMBER), typeof(string));
                dataTable.Columns.Add(LabelUtils.GetLabelFor(BuiltInParameter.ALL_MODEL_TYPE_MARK), typeof(string));
                dataTable.Columns.Add(LabelUtils.GetLabelFor(BuiltInParameter.FAMILY_LEVEL_PARAM), typeof(string));
                dataTable.Columns.Add(LabelUtils.GetLabelFor(BuiltInParameter.DOOR_FROM_ROOM_PARAM), typeof(string));
                dataTable.Columns.Add(LabelUtils.GetLabelFor(BuiltInParameter.DOOR_TO_ROOM_PARAM), typeof(string));
                dataTable.Columns.Add("Name", typeof(string));
                dataTable.Columns.Add("GUID", typeof(string));
                dataTable.Columns.Add("ElementID", typeof(string));
                dataTable.Columns.Add("Category", typeof(string));
                dataTable.Columns.Add("Handing", typeof(string));
                dataTable.Columns.Add(LabelUtils.GetLabelFor(BuiltInParameter.GENERIC_HEIGHT), typeof(string));
                dataTable.Columns.Add(LabelUtils.GetLabelFor(BuiltInParameter.WINDOW_WIDTH), typeof(string));
                dataTable.Columns.Add(LabelUtils.GetLabelFor(BuiltInParameter.GENERIC_THICKNESS), typeof(string));

                // Collects every distinct parameter name across all openings. Each entry is added
                // with value 0 and is never changed, so every collected name passes the later == 0
                // checks.
                Dictionary<string, int> dictionaryParameters = new Dictionary<string, int>();

                foreach (Opening opening in document.Openings)
                {
                    foreach (ParameterData parameter in opening.Parameters)
                    {
                        if (!dictionaryParameters.ContainsKey(parameter.RevitParameterName))
                        {
                            dictionaryParameters.Add(parameter.RevitParameterName, 0);
                        }
                    }
                }

                // Second pass adds one column per collected name, except the from-room and to-room
                // parameters, which already have fixed columns. Those names are compared with the
                // spaces removed from the label, so a label such as "From Room" is matched as
                // "FromRoom".
                foreach (Opening opening in document.Openings)
                {
                    foreach (ParameterData parameter in opening.Parameters)
                    {
                        if (
                            !parameter.RevitParameterName.Equals(LabelUtils.GetLabelFor(BuiltInParameter.DOOR_FROM_ROOM_PARAM).Replace(" ", "")) &&
                            !parameter.RevitParameterName.Equals(LabelUtils.GetLabelFor(BuiltInParameter.DOOR_TO_ROOM_PARAM).Replace(" ", ""))
                           )
                        {
                            if (dictionaryParameters.ContainsKey(parameter.RevitParameterName))
                            {
                                if (dictionaryParameters[parameter.RevitParameterName] == 0)
                                {
                                    // Skips names that are already columns, such as a parameter
                                    // called "Name" or "GUID"; adding a duplicate column name
                                    // would throw. A parameter with such a name then writes its
                                    // value over the fixed value in that row, because the
                                    // parameters are written after the fixed fields.
                                    if (!dataTable.Columns.Contains(parameter.RevitParameterName))
                                    {
                                        dataTable.Columns.Add(parameter.RevitParameterName, typeof(string));
                                    }
                                }
                            }
                        }
                    }
                }

                // One row per opening, in list order. DoorLevel, FromRoom, ToRoom and Measurements
                // are dereferenced below, so they must be non-null; otherwise the exception
                // reaches the outer catch and no table is bound.
                foreach (Opening opening in document.Openings)
                {
                    DataRow newRow = dataTable.NewRow();
                    newRow["Name"] = opening.Name;
                    newRow["GUID"] = opening.GUID;
                    newRow["ElementID"] = opening.ElementID;
                    newRow[LabelUtils.GetLabelFor(BuiltInParameter.DOOR_NUMBER)] = opening.Mark;
                    newRow[LabelUtils.GetLabelFor(BuiltInParameter.ALL_MODEL_TYPE_MARK)] = opening.TypeMark;
                    newRow[LabelUtils.GetLabelFor(BuiltInParameter.FAMILY_LEVEL_PARAM)] = opening.DoorLevel.Name;
                    newRow["Category"] = opening.Category;
                    newRow[LabelUtils.GetLabelFor(BuiltInParameter.DOOR_FROM_ROOM_PARAM)] = opening.FromRoom.Name;
                    newRow[LabelUtils.GetLabelFor(BuiltInParameter.DOOR_TO_ROOM_PARAM)] = opening.ToRoom.Name;
                    newRow["Handing"] = opening.Handing;
                    newRow[LabelUtils.GetLabelFor(BuiltInParameter.GENERIC_HEIGHT)] = opening.Measurements.Height;
                    newRow[LabelUtils.GetLabelFor(BuiltInParameter.WINDOW_WIDTH)] = opening.Measurements.Width;
                    newRow[LabelUtils.GetLabelFor(BuiltInParameter.GENERIC_THICKNESS)] = opening.Measurements.Thickness;

                    foreach (ParameterData parameter in opening.Parameters)
                    {
                        if (
                            !parameter.RevitParameterName.Equals(LabelUtils.GetLabelFor(BuiltInParameter.DOOR_FROM_ROOM_PARAM).Replace(" ", "")) &&
                            !parameter.RevitParameterName.Equals(LabelUtils.GetLabelFor(BuiltInParameter.DOOR_TO_ROOM_PARAM).Replace(" ", ""))
                           )
                        {
                            if (dictionaryParameters.ContainsKey(parameter.RevitParameterName))
                            {
                                if (dictionaryParameters[parameter.RevitParameterName] == 0)
                                {
                                    // Reference parameters are shown as a name, not an id. An
                                    // integer value of -1 gives an empty cell. Any other integer
                                    // is looked up as an element, then as a category, and a null
                                    // category gives "Unknown". A non-integer value is shown as it
                                    // is, e.g. "abc" stays "abc". An empty value falls back to the
                                    // first inner parameter named "Name". Lookup exceptions are
                                    // swallowed and leave the cell empty.
                                    if (parameter.ParameterType == ParameterType.Reference)
                                    {
                                        string referenceValue = string.Empty;

                                        if (!string.IsNullOrEmpty(parameter.ParameterValue))
                                        {
                                            int key = 0;

                                            if (int.TryParse(parameter.ParameterValue, out key))
                                            {
                                                if (key == -1)
                                                {
                                                    referenceValue = string.Empty;
                                                }
                                                else
                                                {
                                                    try
                                                    {
                                                        // Looks the integer up as an element id in the
                                                        // active Revit document; a null result means no
                                                        // element with that id exists.
                                                        Element entry = RevitDoc.Document.GetElement(new ElementId(key));

                                                        if (entry != null)
                                                        {
                                                            referenceValue = entry.Name;
                                                        }
                                                        else
                                                        {
                                                            try
                                                            {
                                                                // With no element for the id, the value is tried as
                                                                // a category through the helper; a null category is
                                                                // shown as "Unknown".
                                                                Category category = renrara.Revit.ObjectLibrary.RevitHelper.ConvertLongToCategory(RevitDoc, key);

                                                                if (category == null)
                                                                {
                                                                    referenceValue = "Unknown";
                                                                }
                                                                else
                                                                {
                                                                    referenceValue = category.Name;
                                                                }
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
                                                referenceValue = parameter.ParameterValue;
                                            }
                                        }
                                        else if (parameter.InnerParameters != null && parameter.InnerParameters.Count > 0)
                                        {
                                            // Takes the value of the first inner parameter named
                                            // "Name", compared case-sensitively; if there is none,
                                            // the cell stays empty.
                                            int innerIndex = parameter.InnerParameters.FindIndex(match =>
                                            {
                                                return match.RevitParameterName == "Name";
                                            });

                                            if (innerIndex > -1)
                                            {
                                                referenceValue = parameter.InnerParameters[innerIndex].ParameterValue;
                                            }
                                        }
                                       
                                        newRow[parameter.RevitParameterName] = referenceValue;
                                    }
                                    else
                                    {
                                        // Placeholder values are blanked: empty, "<None>", "None",
                                        // "none", "0" and "-1". A real value of zero therefore
                                        // also shows as empty; for example "0" gives an empty cell
                                        // while "12" is shown as "12".
                                        if (
                                            string.IsNullOrEmpty(parameter.ParameterValue) ||
                                            parameter.ParameterValue == "<None>" ||
                                            parameter.ParameterValue == "0" ||
                                            parameter.ParameterValue == "-1" ||
                                            parameter.ParameterValue == "None" ||
                                            parameter.ParameterValue == "none"
                                           )
                                        {
                                            newRow[parameter.RevitParameterName] = string.Empty;
                                        }
                                        else
                                        {
                                            newRow[parameter.RevitParameterName] = parameter.ParameterValue;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    dataTable.Rows.Add(newRow);
                }

                // All five indexes are read before any column moves. IndexOf returns -1 for a
                // missing name, and the guards skip those. Each SetOrdinal shifts the columns in
                // between, so the moves pin the first five columns in this order.
                int index1 = dataTable.Columns.IndexOf(LabelUtils.GetLabelFor(BuiltInParameter.DOOR_NUMBER));
                int index2 = dataTable.Columns.IndexOf(LabelUtils.GetLabelFor(BuiltInParameter.ALL_MODEL_TYPE_MARK));
                int index3 = dataTable.Columns.IndexOf(LabelUtils.GetLabelFor(BuiltInParameter.FAMILY_LEVEL_PARAM));
                int index4 = dataTable.Columns.IndexOf(LabelUtils.GetLabelFor(BuiltInParameter.DOOR_FROM_ROOM_PARAM));
                int index5 = dataTable.Columns.IndexOf(LabelUtils.GetLabelFor(BuiltInParameter.DOOR_TO_ROOM_PARAM));

                if (index1 > -1)
                {
                    dataTable.Columns[index1].SetOrdinal(0);
                }

                if (index2 > -1)
                {
                    dataTable.Columns[index2].SetOrdinal(1);
                }

                if (index3 > -1)
                {
                    dataTable.Columns[index3].SetOrdinal(2);
                }

                if (index4 > -1)
                {
                    dataTable.Columns[index4].SetOrdinal(3);
                }

                if (index5 > -1)
                {
                    dataTable.Columns[index5].SetOrdinal(4);
                }

                // After binding, any column whose field name contains "guid" in any letter case is
                // hidden, including parameter columns with such names. The GUID values stay in the
                // table, where GetFilteredOpenings reads them.
                this.gcParameters.DataSource = dataTable;

                foreach (GridColumn column in this.gvParameters.Columns)
                {
                    if (column.FieldName.ToLower().Contains("guid") || column.FieldName.ToLower() == "guid")
                    {
                        column.Visible = false;
                    }
                }

                // Every row starts selected, so GetFilteredOpenings returns every displayed
                // opening unless the user deselects rows.
                this.gvParameters.BestFitColumns(true);
                this.gvParameters.SelectAll();
            }
            catch (Exception ex)
            {
                RevitLogger.Log("DisplayOpeningsWithParameters()", ex);
            }
        }

        /// <summary>
        /// Builds a new document whose header fields come from FilteredOpeningsDocument when it is
        /// set, otherwise from OpeningsDocument. It then adds one matching opening for each
        /// selected row in the parameter grid. On an exception, the exception is logged and the
        /// document is returned holding whatever openings were added before the failure.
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

                // Assumes the parameter grid is bound to the DataTable built by
                // DisplayOpeningsWithParameters.
                DataTable table = (DataTable)this.gcParameters.DataSource;
                List<int> selectedRows = new List<int>(this.gvParameters.GetSelectedRows());

                foreach (int rowIndex in selectedRows)
                {
                    // Converts the view's row handle, which follows sorting and grouping, to the
                    // row's index in the DataTable. A negative result, as for a group row, is
                    // skipped.
                    int index = this.gvParameters.GetDataSourceRowIndex(rowIndex);

                    if (index != -1)
                    {
                        DataRow selectedRow = table.Rows[index];
                        // Matches on GUID, ElementID and Name together, and takes the first
                        // opening in OpeningsDocument that matches. Null cells fall back to an
                        // empty string or -1, so such a row matches only an opening with those
                        // values.
                        int i = this.OpeningsDocument.Openings.FindIndex(match =>
                        {
                            return match.GUID == Utility.ConvertNull<string>(selectedRow["GUID"], string.Empty) && match.ElementID == Utility.ConvertNull<int>(selectedRow["ElementID"], -1) && match.Name == Utility.ConvertNull<string>(selectedRow["Name"], string.Empty);
                        });

                        if (i != -1)
                        {
                            // Adds the same Opening object, not a copy, so later changes to it
                            // also show in OpeningsDocument.
                            document.Openings.Add(this.OpeningsDocument.Openings[i]);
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

        internal UIDocument RevitDoc { get; set; }
        internal OpeningsDocument OpeningsDocument { get; set; }
        /// <summary>
        /// When set, this document supplies the header fields of the result of GetFilteredOpenings.
        /// </summary>
        internal OpeningsDocument FilteredOpeningsDocument { get { return _FilteredOpenings; } set { _FilteredOpenings = value; } }
        /// <summary>
        /// Only the highlight constructor fills this map; with the other constructors it stays
        /// null.
        /// </summary>
        internal Dictionary<string, int> GUIDIndex { get; set; }
        internal Project Project { get; set; }

        private Forms.FilterOpenings Filter { get; set; }

        /// <summary>
        /// Rebuilds with auto-check on, which resets every Selected flag from the project setting
        /// and selects every grid row again.
        /// </summary>
        private void selectAndCheckAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DisplayOpeningsWithParameters(this.OpeningsDocument);
        }

        /// <summary>
        /// Clears every Selected flag and rebuilds with auto-check off, so the flags stay false.
        /// The rebuild selects all rows, so the grid selection must be cleared afterwards, not
        /// before.
        /// </summary>
        private void selectAndCheckNoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Opening opening in this.OpeningsDocument.Openings)
            {
                opening.Selected = false;
            }

            this.DisplayOpeningsWithParameters(this.OpeningsDocument, false);
            this.gvParameters.ClearSelection();
        }

        /// <summary>
        /// Acts on the rows selected in the banded grid, not the parameter grid, and sets the
        /// colSelect cell of each to true.
        /// </summary>
        private void checkSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<int> selectedRows = new List<int>(this.bgvOpenings.GetSelectedRows());

            foreach (int rowIndex in selectedRows)
            {
                this.bgvOpenings.SetRowCellValue(rowIndex, this.colSelect, true);
            }
        }

        /// <summary>
        /// Same as the check handler, but writes false into the colSelect cell of each selected
        /// banded-grid row.
        /// </summary>
        private void uncheckSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<int> selectedRows = new List<int>(this.bgvOpenings.GetSelectedRows());

            foreach (int rowIndex in selectedRows)
            {
                this.bgvOpenings.SetRowCellValue(rowIndex, this.colSelect, false);
            }
        }

        private void gridControl1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// These colour handlers differ only in the odd-row colour. Each then rebinds the banded
        /// grid to the current OpeningsDocument list, which after the unspecified filter is the
        /// narrowed list.
        /// </summary>
        private void btnBlue80_Click(object sender, EventArgs e)
        {
            this.bgvOpenings.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(70, 87, 157);
            this.gcOpenings.DataSource = this.OpeningsDocument.Openings;
        }

        private void btnBlue60_Click(object sender, EventArgs e)
        {
            this.bgvOpenings.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(125, 132, 177);
            this.gcOpenings.DataSource = this.OpeningsDocument.Openings;
        }

        private void btnRed80_Click(object sender, EventArgs e)
        {
            this.bgvOpenings.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(230, 70, 82);
            this.gcOpenings.DataSource = this.OpeningsDocument.Openings;
        }

        private void btnRed60_Click(object sender, EventArgs e)
        {
            this.bgvOpenings.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(234, 125, 130);
            this.gcOpenings.DataSource = this.OpeningsDocument.Openings;
        }

        private void btnNormal_Click(object sender, EventArgs e)
        {
            this.bgvOpenings.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(0, 53, 148);
            this.gcOpenings.DataSource = this.OpeningsDocument.Openings;
        }

        /// <summary>
        /// Reads the focused row as an Opening, which assumes the view is bound to Opening objects
        /// as gcOpenings is. A null row, such as a group row, does nothing.
        /// </summary>
        private void advBandedGridView1_DoubleClick(object sender, EventArgs e)
        {
            GridView view = sender as GridView;

            if (view != null)
            {
                Opening opening = (Opening)view.GetRow(view.FocusedRowHandle);

                if (opening != null)
                {
                    renrara.Revit.ObjectLibrary.RevitHelper.ShowElementOnProject(this.RevitDoc, opening);
                }
            }
        }

        /// <summary>
        /// On the first change, the current document is kept as the full list. When checked, only
        /// openings with no hardware set object or an empty hardware set number are shown; e.g.
        /// three openings where one has an empty number leave one row. When unchecked, the full
        /// list is shown again. Either way the rebuild runs with auto-check on, so Selected flags
        /// are reset.
        /// </summary>
        private void chkUnspecified_CheckedChanged(object sender, EventArgs e)
        {
            if (this._AllOpenings == null)
            {
                this._AllOpenings = this.OpeningsDocument;
            }

            if (this.chkUnspecified.Checked == true)
            {
                OpeningsDocument newDocument = new OpeningsDocument();

                // The narrowed document holds the same Opening objects as the full list, so
                // checking or unchecking them in either view changes the same objects.
                this._AllOpenings.Openings.ForEach(opening =>
                {
                    if (opening.HardwareSet == null || string.IsNullOrEmpty(opening.HardwareSetNo))
                    {
                        newDocument.Openings.Add(opening);
                    }
                });

                this.DisplayOpeningsWithParameters(newDocument);
            }
            else
            {
                this.DisplayOpeningsWithParameters(this._AllOpenings);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The Project has to exist before the display runs, because auto-check reads its
        /// ExcludeHiddenOpenings flag. A null OpeningsDocument is only logged; the display call
        /// then fails inside its own try block, and that failure is logged as well.
        /// </summary>
        private void PreviewOpenings_Load(object sender, EventArgs e)
        {
            if (this.Project == null)
            {
                RevitLogger.Log("PreviewOpenings_Load() - Project is null - Parameter mapping information unavailable");
                this.Project = ProjectManagement.InitializeProject(this.RevitDoc);
            }

            if (this.OpeningsDocument == null)
            {
                RevitLogger.Log("PreviewOpenings_Load() - OpeningsDocument is null - no openings will be displayed");
            }

            this.DisplayOpeningsWithParameters(this.OpeningsDocument);
        }

        /// <summary>
        /// Hidden openings take precedence over the Ignored status, since the status is only
        /// checked when the opening is not hidden. HighPriority lets this style take effect over
        /// the view's other row appearances. GetRow returns null for rows that are not openings,
        /// and those rows keep the default style.
        /// </summary>
        private void bgvOpenings_RowStyle(object sender, RowStyleEventArgs e)
        {
            try
            {
                Opening opening = (Opening)this.bgvOpenings.GetRow(e.RowHandle);

                if (opening != null)
                {
                    if (opening.IsHidden)
                    {
                        e.Appearance.BackColor = System.Drawing.Color.LightYellow;
                        e.Appearance.BackColor2 = System.Drawing.Color.Yellow;
                        e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                        e.Appearance.Options.UseBackColor = true;
                        e.HighPriority = true;
                    }
                    else if (opening.DoorStatus == DoorStatusChar.Ignored)
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Orange;
                        e.Appearance.BackColor2 = System.Drawing.Color.Yellow;
                        e.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                        e.Appearance.Options.UseBackColor = true;
                        e.HighPriority = true;
                    }
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Updating Row Appearance", ex);
            }
        }

        /// <summary>
        /// Supplies the text of the unbound DoorStatusText column from each opening's status. Only
        /// reads are handled, so edits to that column are not stored anywhere.
        /// </summary>
        private void bgvOpenings_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.IsGetData &&  e.Column.FieldName == "DoorStatusText")
            {
                Opening opening = (Opening)e.Row;
                e.Value = opening.DoorStatus.ToString();
            }
        }
    }
}
