/*
 * Drives a dialog that lets the user choose Revit views and colour the openings in them by setting
 * per-view line colour overrides on each element, or by resetting those overrides. The overloaded
 * constructor stores the document, project and category list and loads the view list. The Load
 * event then fills the checked list box from the document's non-template views and re-checks the
 * views named in the project's ExportViewID. The action buttons copy the check states into
 * Project.ViewHighlights and gather elements per view under a progress window. A second pass
 * applies overrides inside a single Revit transaction, which is rolled back on error or cancel and
 * committed otherwise. Elements get green when their hardware-set parameter holds a string and red
 * when it does not; the no-specification button colours only the elements that
 * DoesElementHaveSpecification rejects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using renrara.Revit.ObjectLibrary;
using Autodesk.Revit.DB;
using renrara.Revit.ObjectLite;
using RevitHelper = renrara.Revit.ObjectLibrary.RevitHelper;
using ViewHighlight = renrara.Revit.ObjectLite.ViewHighlight;
using Color = Autodesk.Revit.DB.Color;
using View = Autodesk.Revit.DB.View;

namespace renrara.Revit.Plugin.Forms
{
    public partial class HighlightOptions : DevExpress.XtraEditors.XtraForm
    {
        #region Constructor
        /// <summary>
        /// Empty Constructor
        /// </summary>
        public HighlightOptions() 
        {
            // Builds the controls declared in the designer part. The overloaded constructor chains
            // to this one first, so lblNumberViews exists before it sets the label text. Used
            // alone, this constructor leaves Views null, which makes the Load handler skip
            // populating the list.
            InitializeComponent();
        }

        /// <summary>
        /// Overloaded Constructor
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="proj"></param>
        /// <param name="categories"></param>
        public HighlightOptions(Autodesk.Revit.UI.UIDocument doc, Project proj, List<Category> categories) :this()
        {
            //Store the document
            RevitDoc = doc;

            //Store the project
            Project = proj;

            //Store the Categories
            Categories = categories;

            //Store the Views
            Views = RevitHelper.GetViews(doc.Document);

            //Update the number of views
            lblNumberViews.Text = $"{Views.Count} views on project";
        }
        #endregion

        #region Supporting Methods
        /// <summary>
        /// Populate the list of view that are valid. Called by the OnLoad event while the form is loading.
        /// </summary>
        private void PopulateViews()
        {
            //Get the views on this project
            var allViewDictionary = Extraction.GetViews(RevitDoc.Document);

            //Update the number of views
            lblNumberViews.Text = $"{Views.Count} views on project";

            //Populate a list view element
            var viewElements = new List<BaseElement>();
            // Only non-template views become list items, and each kept view becomes a BaseElement
            // built from its title, id value and unique id.
            allViewDictionary.ForEach(view =>
            {
                //only add if not a template
                if (!view.IsTemplate)
                    viewElements.Add(new BaseElement(view.Title, view.Id.Value, view.UniqueId));
            });

            //Sort the list by title (Name)
            viewElements = viewElements.OrderBy(el => el.Name).ToList();

            //Add these views to the checked list
            clbLevels.DisplayMember = "Name";
            // DisplayMember and ValueMember name BaseElement properties, so the list box shows
            // each item's Name and exposes its ElementID as the value.
            clbLevels.ValueMember = "ElementID";
            // Binding the sorted list makes each list box item index equal its index in
            // viewElements, which the re-checking below depends on.
            // UpdateLevelHighlightingOnProject later reads this same list back through DataSource.
            clbLevels.DataSource = viewElements;

            //Check the views that the project management file says that the user has previously selected
            if (Project.ExportViewID != null && Project.ExportViewID.Count > 0)
            {
                string selectedViews = string.Empty;

                // Restores the earlier selection: for each stored id, FindIndex in the sorted list
                // gives the list box index to check. Example: with ExportViewID [42, 99] and view
                // 42 sorted to position 3, item 3 is checked, and 99, having no matching item, is
                // skipped.
                Project.ExportViewID.ForEach(viewID =>
                {
                    int index = viewElements.FindIndex(match => match.ElementID == viewID);
                    if (index > -1)
                    {
                        selectedViews += $"{viewID},";
                        // SetItemChecked takes an item index, which is valid here only because
                        // DataSource holds viewElements in this same order.
                        clbLevels.SetItemChecked(index, true);
                    }
                });

                if (selectedViews.Length > 0)
                {
                    //Remove the last element which is a ','
                    selectedViews = selectedViews.Remove(selectedViews.Length - 1, 1);
                }
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Hidden keeps the Windows Forms designer from serializing this runtime-only value into
        /// InitializeComponent; the same attribute is on each member below.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal List<Category> Categories { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Autodesk.Revit.UI.UIApplication RevitApp { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Autodesk.Revit.UI.UIDocument RevitDoc { get; private set; }
        /// <summary>
        /// Unlike the other properties, the setter is internal rather than private. Project
        /// supplies ExportViewID, ViewHighlights and the parameter names that the handlers read.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Project Project { get; set; }
        /// <summary>
        /// Filled by RevitHelper.GetViews in the overloaded constructor. Each handler resolves a
        /// stored highlight to a live view by searching this list, not the list box.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal List<View> Views { get; private set; }
        /// <summary>
        /// Used only through the null-conditional calls in the two event handlers below, so leaving
        /// it unassigned turns those handlers into no-ops.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal ExtractionProgress EP;
        #endregion

        #region Variables
        internal Autodesk.Revit.DB.OverrideGraphicSettings NoDetailsOGS = new Autodesk.Revit.DB.OverrideGraphicSettings();
        internal Autodesk.Revit.DB.OverrideGraphicSettings DetailsOGS = new Autodesk.Revit.DB.OverrideGraphicSettings();
        #endregion

        #region Methods

        /// <summary>
        /// Changes the colour of an element without a specification
        /// </summary>
        /// <returns></returns>
        private OverrideGraphicSettings GetNoDetailOGS(bool show = true)
        {
            // A fresh settings object is built on each call. With show true, both projection and
            // cut lines are set to red; with show false, both are set to black rather than left
            // unset. Only line colours are set, so every other override keeps its default.
            OverrideGraphicSettings _ogs = new OverrideGraphicSettings();

            if (show)
            {
                _ogs.SetProjectionLineColor(new Color(255, 0, 0));

                _ogs.SetCutLineColor(new Color(255, 0, 0));
            }
            else
            {
                _ogs.SetProjectionLineColor(new Color(0, 0, 0));

                _ogs.SetCutLineColor(new Color(0, 0, 0));
            }


            return _ogs;
        }

        /// <summary>
        /// Changes the colour of an element with a specification (standard)
        /// </summary>
        /// <returns></returns>
        private OverrideGraphicSettings GetDetailOGS(bool show = true)
        {
            // Same shape as GetNoDetailOGS, but the shown colour is green (50, 205, 50). Callers
            // pass vh.IsHighlighted, so a view whose flag is false receives black lines instead.
            OverrideGraphicSettings _ogs = new OverrideGraphicSettings();

            if (show)
            {
                _ogs.SetProjectionLineColor(new Color(50, 205, 50));

                _ogs.SetCutLineColor(new Color(50, 205, 50));
            }
            else
            {
                _ogs.SetProjectionLineColor(new Color(0, 0, 0));

                _ogs.SetCutLineColor(new Color(0, 0, 0));
            }

            return _ogs;
        }

        /// <summary>
        /// Changes the colour of an element without a specification (against standards)
        /// </summary>
        /// <returns></returns>
        private OverrideGraphicSettings GetNoSpecificationOGS(bool show = true)
        {
            // Gives the same output as GetNoDetailOGS: red when shown and black otherwise. It is
            // called only by the no-specification handler.
            OverrideGraphicSettings _ogs = new OverrideGraphicSettings();

            if (show)
            {
                _ogs.SetProjectionLineColor(new Color(255, 0, 0));

                _ogs.SetCutLineColor(new Color(255, 0, 0));
            }
            else
            {
                _ogs.SetProjectionLineColor(new Color(0, 0, 0));

                _ogs.SetCutLineColor(new Color(0, 0, 0));
            }

            return _ogs;
        }


        #endregion Methods

        #region Events
        /// <summary>
        /// On Load, populate the views.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HighlightOptions_Load(object sender, EventArgs e)
        {
            // Views is null only when the parameterless constructor was used, and in that case the
            // list box is left unbound.
            if (Views == null)
                return;


            //Populate the views
            PopulateViews();
        }


        /// <summary>
        /// Updates the highlighting on a project. Typically selection of an item.
        /// </summary>
        /// <param name="allLevelsHighlighted"></param>
        private void UpdateLevelHighlightingOnProject(bool allLevelsHighlighted = false)
        {
            // Walks the items bound in PopulateViews, so that method must have run first. Each
            // item is matched to a stored highlight by both ElementID and GUID; a missing entry is
            // appended and an existing one has its flag updated. With allLevelsHighlighted true
            // the flag is forced true whatever the box shows, so even after UnCheckAll every
            // listed view is stored as highlighted.
            foreach (var level in (List<BaseElement>)clbLevels.DataSource)
            {
                int index = Project.ViewHighlights.FindIndex(match => match.ElementID == level.ElementID && match.GUID == level.GUID);
                // FindItem maps the bound object back to its list box index so its check state can
                // be read.
                int dataindex = clbLevels.FindItem(level);
                bool check = clbLevels.GetItemChecked(dataindex);

                if (index == -1)
                {
                    // New entries copy the name as well as both ids, while existing entries keep
                    // their stored name and only have their flag changed.
                    Project.ViewHighlights.Add(new ViewHighlight() { ElementID = level.ElementID, GUID = level.GUID, Name = level.Name, IsHighlighted = allLevelsHighlighted ? true : check });
                }
                else
                {
                    Project.ViewHighlights[index].IsHighlighted = allLevelsHighlighted ? true : check;
                }
            }
        }

        /// <summary>
        /// The sender carries the total count as a boxed int, and the cast throws if any other type
        /// is passed. While EP is unassigned the call does nothing.
        /// </summary>
        internal void NumberDoorsFound(object sender, EventArgs e)
        {
            EP?.SetNumberDoors((int)sender);
        }

        /// <summary>
        /// Advances EP by one step for each notification; this is skipped while EP is null.
        /// </summary>
        internal void DoorExtracted(object sender, EventArgs e)
        {
            EP?.Step(string.Empty);
        }

        /// <summary>
        /// The designer gives btnOK a DialogResult of OK, so the form closes with that result once
        /// this handler returns.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //Save Project Management
            UpdateLevelHighlightingOnProject();

            // Saves only after the check states are copied into ViewHighlights; saving first would
            // store the previous flags.
            ProjectManagement.SaveProject(Project, "", "");
        }

        /// <summary>
        /// Highlights the checked views in two phases. Phase one gathers the distinct non-null
        /// elements of the given categories for each highlighted view. Phase two, inside one
        /// transaction, gives each element a green override when its hardware-set parameter has a
        /// string value and a red one otherwise.
        /// </summary>
        private void btnHighlightSelected_Click(object sender, EventArgs e)
        {
            //Save Project Management
            UpdateLevelHighlightingOnProject();

            //This is a list of elements
            Dictionary<long, List<Element>> doors = new Dictionary<long, List<Element>>();

            //Get the total number of instances that could change
            RevitHelper.ListAllInstances(RevitDoc.Document, Categories);

            //Prepare information
            try
            {
                // The progress total is the number of highlighted views, which matches the one
                // Step per loop pass taken in the finally block, including passes that skip a
                // view.
                using (ExtractionProgress alertProgress = new ExtractionProgress(Project.ViewHighlights.Where(x => x.IsHighlighted).Count()))
                {
                    alertProgress.SetDisplayMessages("Extracting elements from the selected view(s)", "Extracting elements in the selected view(s)", "Extracting...", "In Progress...");
                    alertProgress.Show();

                    foreach (var vh in Project.ViewHighlights.Where(x => x.IsHighlighted))
                    {
                        // Cancelling here returns before any transaction exists, so no view has
                        // been changed, and the using block still disposes the progress window.
                        if (alertProgress.Cancelled)
                            return;

                        try
                        {
                            //Get the view that this is referencing
                            int index = Views.FindIndex(match => match.Id.Value == vh.ElementID && match.UniqueId == vh.GUID);
                            // A stored highlight whose view is not in Views under the same id and
                            // unique id is skipped. The continue still runs the finally, so
                            // progress advances.
                            if (index == -1)
                                continue;

                            ElementId view = Views[index].Id;

                            // Lists the elements of the requested categories for this view; null
                            // entries are dropped below.
                            List<Element> viewDoorList = RevitHelper.ListAllInstances(RevitDoc.Document, view, Categories);
                            foreach (var item in viewDoorList)
                            {
                                if (item != null)
                                {
                                    // Entries are keyed by view id value, so a view gets a key
                                    // only once it yields at least one non-null element. Views
                                    // with no elements are absent from phase two.
                                    if (!doors.ContainsKey(vh.ElementID))
                                    {
                                        doors.Add(vh.ElementID, new List<Element>());
                                    }

                                    //Find doors already in this list
                                    if (doors[vh.ElementID].FindIndex(match => match.Id.Value == item.Id.Value) == -1)
                                    {
                                        // Elements are compared by id value before adding, so each
                                        // element is overridden at most once per view.
                                        doors[vh.ElementID].Add(item);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            alertProgress.Step(string.Empty);
                        }
                    }
                }
            }
            catch (Exception error)
            {
                // Any failure in phase one aborts the whole action after logging and telling the
                // user, before a transaction is started.
                RevitLogger.Log("Error retrieving elements in view. Aborting highlight.", error);
                MessageBox.Show("An error has occurred while retrieving elements from the selected view(s).\nPlease try again later and if the problem persists, please contact support.", "Error retrieving Elements", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Prepare The revit element
            Transaction t = new Transaction(RevitDoc.Document);
            // One transaction covers every view, so all overrides are committed or rolled back
            // together.
            t.Start("ChangeElementColour");

            //This _ok flag will prevent go display another error in the event of a rollback, it will display only errors that occured outside the roll back.
            bool _ok = true;
            // _ok stays true for real errors and is set false only on user cancellation. The catch
            // therefore shows a message box only for errors, while rolling back in both cases.
            try
            {
                // The progress total is the number of views that produced elements, one step per
                // dictionary entry.
                using (ExtractionProgress alertProgress = new ExtractionProgress(doors.Count))
                {
                    alertProgress.SetDisplayMessages("Highlighting elements on the selected view(s)", "Highlighting elements on the selected view(s)", "Highlighting...", "In Progress...");
                    alertProgress.Show();

                    foreach (KeyValuePair<long, List<Element>> viewElements in doors)
                    {
                        try
                        {
                            // Cancellation is turned into an exception so the shared catch rolls
                            // back the overrides already applied to earlier views.
                            if (alertProgress.Cancelled)
                            {
                                _ok = false;
                                throw new Exception("User cancelled highlighting");
                            }

                            // Looks up the flag by ElementID alone and takes the first entry with
                            // that id.
                            ViewHighlight vh = Project.ViewHighlights.Find(match => match.ElementID == viewElements.Key);
                            if (vh == null)
                                continue;

                            View currentView = Views.Find(match => match.Id.Value == viewElements.Key);
                            // If the view is not in Views, return leaves the method. The finally
                            // blocks still step progress and then commit the transaction, keeping
                            // the overrides already applied to earlier views.
                            if (currentView == null)
                                return;

                            // Both settings are built once per view. A true flag gives green and
                            // red; a false flag gives black for both.
                            OverrideGraphicSettings detOGS = GetDetailOGS(vh.IsHighlighted);
                            OverrideGraphicSettings noDetOGS = GetNoDetailOGS(vh.IsHighlighted);

                            foreach (var door in viewElements.Value)
                            {
                                string fpk = string.Empty;

                                try
                                {
                                    // Several parameters can share the hardware-set name, but only
                                    // the first is read. A null parameter or a null AsString
                                    // leaves fpk null or empty, which IsNullOrEmpty below treats
                                    // as missing.
                                    List<Parameter> ps = new List<Parameter>(door.GetParameters(Project.HardwareSetParameterName));
                                    if (ps != null && ps.Count > 0)
                                    {
                                        fpk = ps[0]?.AsString();
                                    }
                                }
                                catch (Exception driverError)
                                {
                                    // A failing element is logged and left without any override,
                                    // and the loop moves on to the next element.
                                    RevitLogger.Log("Retrieving renrara Parameters from Element", driverError);
                                    continue;
                                }

                                //FPK Check
                                if (!string.IsNullOrEmpty(fpk))
                                {
                                    //Door has FPK so assume it is standard (Highlight Green)
                                    currentView.SetElementOverrides(door.Id, detOGS);
                                }
                                else
                                {
                                    //Door has no FPK so assume it is Nonstandard (Highlight Red)
                                    currentView.SetElementOverrides(door.Id, noDetOGS);
                                }
                            }
                        }
                        finally
                        {
                            alertProgress.Step(string.Empty);
                        }
                    }
                }
            }
            catch (Exception error)
            {
                if (_ok)
                {
                    RevitLogger.Log("Highlighting Selected Views has failed", error);
                    MessageBox.Show("An error has occurred while highlighting elements in the selected view(s).\nPlease try again later and if the problem persists, please contact support.", "Error highlighting Elements", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Undoes every override made in this transaction, whether the cause was an error
                // or a cancel.
                t.RollBack();
            }
            finally
            {
                RevitLogger.Log("Highlighting Selected Views has completed");
                // After RollBack the status is no longer Started, so the commit runs only when the
                // loop finished normally or left through an early return.
                if (t.GetStatus() == TransactionStatus.Started)
                    t.Commit();
            }
        }

        /// <summary>
        /// Follows the same two-phase flow as highlighting the checked views. Phase two, however,
        /// applies a default OverrideGraphicSettings to each element, which clears its colour
        /// overrides instead of setting new ones.
        /// </summary>
        private void btnRemoveSelected_Click(object sender, EventArgs e)
        {
            //Save Project Management
            UpdateLevelHighlightingOnProject();

            //This is a list of elements
            Dictionary<long, List<Element>> doors = new Dictionary<long, List<Element>>();

            //Get the total number of instances that could change
            RevitHelper.ListAllInstances(RevitDoc.Document, Categories);

            //Prepare information
            try
            {
                // Only views still flagged as highlighted after the update are collected, so a
                // view unchecked before pressing this button is left untouched.
                using (ExtractionProgress alertProgress = new ExtractionProgress(Project.ViewHighlights.Where(x => x.IsHighlighted).Count()))
                {
                    alertProgress.SetDisplayMessages("Extracting elements from the selected view(s)", "Extracting elements in the selected view(s)", "Extracting...", "In Progress...");
                    alertProgress.Show();

                    foreach (var vh in Project.ViewHighlights.Where(x => x.IsHighlighted))
                    {
                        try
                        {
                            // Here the cancel check sits inside the try, so returning still runs
                            // the finally and steps progress once more before the using disposes
                            // the window.
                            if (alertProgress.Cancelled)
                                return;

                            //Get the view that this is referencing
                            int index = Views.FindIndex(match => match.Id.Value == vh.ElementID && match.UniqueId == vh.GUID);
                            if (index == -1)
                                continue;

                            ElementId view = Views[index].Id;

                            List<Element> viewDoorList = RevitHelper.ListAllInstances(RevitDoc.Document, view, Categories);
                            foreach (var item in viewDoorList)
                            {
                                if (item != null)
                                {
                                    if (!doors.ContainsKey(vh.ElementID))
                                    {
                                        doors.Add(vh.ElementID, new List<Element>());
                                    }

                                    //Find doors already in this list
                                    if (doors[vh.ElementID].FindIndex(match => match.Id.Value == item.Id.Value) == -1)
                                    {
                                        doors[vh.ElementID].Add(item);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            alertProgress.Step(string.Empty);
                        }
                    }
                }
            }
            catch (Exception error)
            {
                RevitLogger.Log("Error retrieving elements in view. Aborting highlight.", error);
                MessageBox.Show("An error has occurred while retrieving elements from the selected view(s).\nPlease try again later and if the problem persists, please contact support.", "Error retrieving Elements", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Prepare The revit element
            Transaction t = new Transaction(RevitDoc.Document);
            t.Start("ChangeElementColour");

            //This _ok flag will prevent go display another error in the event of a rollback, it will display only errors that occured outside the roll back.
            bool _ok = true;
            try
            {
                using (ExtractionProgress alertProgress = new ExtractionProgress(doors.Count))
                {
                    alertProgress.SetDisplayMessages("Removing highlighting from elements on the selected view(s)", " highlighting from elements on the selected view(s)", "Removing highlighting...", "In Progress...");
                    alertProgress.Show();

                    foreach (KeyValuePair<long, List<Element>> viewElements in doors)
                    {
                        try
                        {
                            if (alertProgress.Cancelled)
                            {
                                _ok = false;
                                throw new Exception("User cancelled highlighting");
                            }

                            // The entry found serves only as an existence check; its flag does not
                            // matter when clearing.
                            if (Project.ViewHighlights.Find(match => match.ElementID == viewElements.Key) == null)
                                continue;

                            View currentView = Views.Find(match => match.Id.Value == viewElements.Key);
                            if (currentView == null)
                                return;

                            // One default settings object is shared by every element in the view.
                            OverrideGraphicSettings defOGS = new OverrideGraphicSettings();

                            foreach (var door in viewElements.Value)
                            {
                                currentView.SetElementOverrides(door.Id, defOGS);
                            }
                        }
                        finally
                        {
                            alertProgress.Step(string.Empty);
                        }
                    }
                }
            }
            catch (Exception error)
            {
                if (_ok)
                {
                    RevitLogger.Log("Highlighting Selected Views has failed", error);
                    MessageBox.Show("An error has occurred while highlighting elements in the selected view(s).\nPlease try again later and if the problem persists, please contact support.", "Error highlighting Elements", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                t.RollBack();
            }
            finally
            {
                RevitLogger.Log("Highlighting Selected Views has completed");
                if (t.GetStatus() == TransactionStatus.Started)
                    t.Commit();
            }
        }

        /// <summary>
        /// Checks every list item, then passes true so every listed view is stored as highlighted.
        /// Unlike the selected-view handler, collection then walks all stored highlights rather
        /// than only the flagged ones.
        /// </summary>
        private void btnHighlightAll_Click(object sender, EventArgs e)
        {
            //Select all of the views
            clbLevels.CheckAll();

            //Update the project management
            UpdateLevelHighlightingOnProject(true);

            //This is a list of elements
            Dictionary<long, List<Element>> doors = new Dictionary<long, List<Element>>();

            //Get the total number of instances that could change
            RevitHelper.ListAllInstances(RevitDoc.Document, Categories);

            //Prepare information
            try
            {
                // The total is the full ViewHighlights count. This can include stored entries
                // whose views are no longer in Views; their passes are skipped but still stepped.
                using (ExtractionProgress alertProgress = new ExtractionProgress(Project.ViewHighlights.Count))
                {
                    alertProgress.SetDisplayMessages("Extracting elements from all views", "Extracting elements from all views", "Extracting...", "In Progress...");
                    alertProgress.Show();

                    foreach (var vh in Project.ViewHighlights)
                    {
                        try
                        {
                            if (alertProgress.Cancelled)
                                return;

                            //Get the view that this is referencing
                            int index = Views.FindIndex(match => match.Id.Value == vh.ElementID && match.UniqueId == vh.GUID);
                            if (index == -1)
                                continue;

                            ElementId view = Views[index].Id;

                            List<Element> viewDoorList = RevitHelper.ListAllInstances(RevitDoc.Document, view, Categories);
                            foreach (var item in viewDoorList)
                            {
                                if (item != null)
                                {
                                    if (!doors.ContainsKey(vh.ElementID))
                                    {
                                        doors.Add(vh.ElementID, new List<Element>());
                                    }

                                    //Find doors already in this list
                                    if (doors[vh.ElementID].FindIndex(match => match.Id.Value == item.Id.Value) == -1)
                                    {
                                        doors[vh.ElementID].Add(item);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            alertProgress.Step(string.Empty);
                        }
                    }
                }
            }
            catch (Exception error)
            {
                RevitLogger.Log("Error retrieving elements in view. Aborting highlight.", error);
                MessageBox.Show("An error has occurred while retrieving elements from the selected view(s).\nPlease try again later and if the problem persists, please contact support.", "Error retrieving Elements", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Prepare The revit element
            Transaction t = new Transaction(RevitDoc.Document);
            t.Start("ChangeElementColour");

            //This _ok flag will prevent go display another error in the event of a rollback, it will display only errors that occured outside the roll back.
            bool _ok = true;
            try
            {
                // Phase two again uses ViewHighlights.Count as its total, while the loop steps
                // once per dictionary entry. When some views yielded no elements, the bar
                // therefore stops short of its total.
                using (ExtractionProgress alertProgress = new ExtractionProgress(Project.ViewHighlights.Count))
                {
                    alertProgress.SetDisplayMessages("Highlighting elements on all views", "Highlighting elements on all views", "Highlighting...", "In Progress...");
                    alertProgress.Show();

                    foreach (KeyValuePair<long, List<Element>> viewElements in doors)
                    {
                        try
                        {
                            if (alertProgress.Cancelled)
                            {
                                _ok = false;
                                throw new Exception("User cancelled highlighting");
                            }

                            ViewHighlight vh = Project.ViewHighlights.Find(match => match.ElementID == viewElements.Key);
                            if (vh == null)
                                continue;

                            View currentView = Views.Find(match => match.Id.Value == viewElements.Key);
                            if (currentView == null)
                                return;

                            // The flag was forced true for every listed view above, so these
                            // settings give green and red lines for those views.
                            OverrideGraphicSettings detOGS = GetDetailOGS(vh.IsHighlighted);
                            OverrideGraphicSettings noDetOGS = GetNoDetailOGS(vh.IsHighlighted);

                            foreach (var door in viewElements.Value)
                            {
                                // Cancellation is also checked for each element, so a view with
                                // many elements can be interrupted midway. The throw still rolls
                                // back the whole transaction.
                                if (alertProgress.Cancelled)
                                {
                                    _ok = false;
                                    throw new Exception("User cancelled highlighting");
                                }

                                string fpk = string.Empty;

                                try
                                {
                                    // Applies the same rule as the selected-view pass: a non-empty
                                    // string in the first hardware-set parameter means green, and
                                    // anything else means red.
                                    List<Parameter> ps = new List<Parameter>(door.GetParameters(Project.HardwareSetParameterName));
                                    if (ps != null && ps.Count > 0)
                                    {
                                        fpk = ps[0]?.AsString();
                                    }
                                }
                                catch (Exception driverError)
                                {
                                    RevitLogger.Log("Retrieving renrara Parameters from Element", driverError);
                                    continue;
                                }

                                //FPK Check
                                if (!string.IsNullOrEmpty(fpk))
                                {
                                    //Door has FPK so assume it is standard (Highlight Green)
                                    currentView.SetElementOverrides(door.Id, detOGS);
                                }
                                else
                                {
                                    //Door has no FPK so assume it is Nonstandard (Highlight Red)
                                    currentView.SetElementOverrides(door.Id, noDetOGS);
                                }
                            }
                        }
                        finally
                        {
                            alertProgress.Step(string.Empty);
                        }
                    }
                }
            }
            catch (Exception error)
            {
                if (_ok)
                {
                    RevitLogger.Log("Highlighting Selected Views has failed", error);
                    MessageBox.Show("An error has occurred while highlighting elements in the selected view(s).\nPlease try again later and if the problem persists, please contact support.", "Error highlighting Elements", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                t.RollBack();
            }
            finally
            {
                RevitLogger.Log("Highlighting Selected Views has completed");
                if (t.GetStatus() == TransactionStatus.Started)
                    t.Commit();
            }
        }

        /// <summary>
        /// Unchecks every item yet passes true, so every listed view is stored with IsHighlighted
        /// true even though its box is clear. The collection below walks all stored entries
        /// regardless of the flag.
        /// </summary>
        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            //Un Select all of the views
            clbLevels.UnCheckAll();

            //Update the project management
            UpdateLevelHighlightingOnProject(true);

            //This is a list of elements
            Dictionary<long, List<Element>> doors = new Dictionary<long, List<Element>>();

            //Get the total number of instances that could change
            RevitHelper.ListAllInstances(RevitDoc.Document, Categories);

            //Prepare information
            try
            {
                using (ExtractionProgress alertProgress = new ExtractionProgress(Project.ViewHighlights.Count))
                {
                    alertProgress.SetDisplayMessages("Extracting elements from all views", "Extracting elements from all views", "Extracting...", "In Progress...");
                    alertProgress.Show();

                    foreach (var vh in Project.ViewHighlights)
                    {
                        try
                        {
                            if (alertProgress.Cancelled)
                                return;

                            //Get the view that this is referencing
                            int index = Views.FindIndex(match => match.Id.Value == vh.ElementID && match.UniqueId == vh.GUID);
                            if (index == -1)
                                continue;

                            ElementId view = Views[index].Id;

                            List<Element> viewDoorList = RevitHelper.ListAllInstances(RevitDoc.Document, view, Categories);
                            foreach (var item in viewDoorList)
                            {
                                if (item != null)
                                {
                                    if (!doors.ContainsKey(vh.ElementID))
                                    {
                                        doors.Add(vh.ElementID, new List<Element>());
                                    }

                                    //Find doors already in this list
                                    if (doors[vh.ElementID].FindIndex(match => match.Id.Value == item.Id.Value) == -1)
                                    {
                                        doors[vh.ElementID].Add(item);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            alertProgress.Step(string.Empty);
                        }
                    }
                }
            }
            catch (Exception error)
            {
                RevitLogger.Log("Error retrieving elements in view. Aborting highlight.", error);
                MessageBox.Show("An error has occurred while retrieving elements from the selected view(s).\nPlease try again later and if the problem persists, please contact support.", "Error retrieving Elements", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Prepare The revit element
            Transaction t = new Transaction(RevitDoc.Document);
            t.Start("ChangeElementColour");

            //This _ok flag will prevent go display another error in the event of a rollback, it will display only errors that occured outside the roll back.
            bool _ok = true;
            try
            {
                using (ExtractionProgress alertProgress = new ExtractionProgress(Project.ViewHighlights.Count))
                {
                    alertProgress.SetDisplayMessages("Removing highlighting on elements from all views", "Removing highlighting on elements from all views", "Removing highlighting...", "In Progress...");
                    alertProgress.Show();

                    foreach (KeyValuePair<long, List<Element>> viewElements in doors)
                    {
                        try
                        {
                            if (alertProgress.Cancelled)
                            {
                                _ok = false;
                                throw new Exception("User cancelled highlighting");
                            }

                            if (Project.ViewHighlights.Find(match => match.ElementID == viewElements.Key) == null)
                                continue;

                            View currentView = Views.Find(match => match.Id.Value == viewElements.Key);
                            if (currentView == null)
                                return;

                            OverrideGraphicSettings defOGS = new OverrideGraphicSettings();

                            foreach (var door in viewElements.Value)
                            {
                                // Clears the overrides on every collected element of every view,
                                // whatever that view's flag.
                                currentView.SetElementOverrides(door.Id, defOGS);
                            }
                        }
                        finally
                        {
                            alertProgress.Step(string.Empty);
                        }
                    }
                }
            }
            catch (Exception error)
            {
                if (_ok)
                {
                    RevitLogger.Log("Highlighting Selected Views has failed", error);
                    MessageBox.Show("An error has occurred while highlighting elements in the selected view(s).\nPlease try again later and if the problem persists, please contact support.", "Error highlighting Elements", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                t.RollBack();
            }
            finally
            {
                RevitLogger.Log("Highlighting Selected Views has completed");
                if (t.GetStatus() == TransactionStatus.Started)
                    t.Commit();
            }
        }

        /// <summary>
        /// Finds the elements that lack a specification across the whole document, then marks only
        /// those in red on every listed view. The outer try only logs, so a failure in the
        /// extraction or the specification check ends the action with no message shown.
        /// </summary>
        private void btnNoSpecification_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds the document-wide element set. DocumentElements is read as key/value
                // groups whose values are collections of Revit elements.
                Extraction extraction = new Extraction(RevitDoc.Application, RevitDoc, Project, false);

                List<long> noSpecificationElements = new List<long>();
                // Loop through the list of elements and collect those without a specification
                foreach (var element in extraction.DocumentElements)
                {
                    foreach (Element el in element.Value)
                    {
                        if (!DoesElementHaveSpecification(el))
                        {
                            // Only id values are kept, so the test below is by id regardless of
                            // which group an element came from.
                            noSpecificationElements.Add(el.Id.Value);
                        }
                    }
                }

                //Select all of the views
                clbLevels.CheckAll();

                //Update the project management
                UpdateLevelHighlightingOnProject(true);

                //This is a list of elements
                Dictionary<long, List<Element>> doors = new Dictionary<long, List<Element>>();

                //Get the total number of instances that could change
                RevitHelper.ListAllInstances(RevitDoc.Document, Categories);

                //Prepare information
                try
                {
                    // Performs the same per-view collection as the all-views handler, filtered by
                    // the no-specification id list.
                    using (ExtractionProgress alertProgress = new ExtractionProgress(Project.ViewHighlights.Count))
                    {
                        alertProgress.SetDisplayMessages("Extracting elements from all views", "Extracting elements from all views", "Extracting...", "In Progress...");
                        alertProgress.Show();

                        foreach (var vh in Project.ViewHighlights)
                        {
                            try
                            {
                                // Returning here happens before the transaction exists, so nothing
                                // has been changed.
                                if (alertProgress.Cancelled)
                                    return;

                                //Get the view that this is referencing
                                int index = Views.FindIndex(match => match.Id.Value == vh.ElementID && match.UniqueId == vh.GUID);
                                if (index == -1)
                                    continue;

                                ElementId view = Views[index].Id;

                                List<Element> viewDoorList = RevitHelper.ListAllInstances(RevitDoc.Document, view, Categories);
                                foreach (var item in viewDoorList)
                                {
                                    if (item != null)
                                    {
                                        if (!doors.ContainsKey(vh.ElementID))
                                        {
                                            doors.Add(vh.ElementID, new List<Element>());
                                        }

                                        //Find doors already in this list
                                        if (noSpecificationElements.Contains(item.Id.Value) && doors[vh.ElementID].FindIndex(match => match.Id.Value == item.Id.Value) == -1)
                                        {
                                            // An element is added only if it is in the
                                            // no-specification list and not yet in this view's
                                            // list. The view's key is created for any non-null
                                            // element, so a view whose elements all have a
                                            // specification ends up with an empty list.
                                            doors[vh.ElementID].Add(item);
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                alertProgress.Step(string.Empty);
                            }
                        }
                    }
                }

                catch (Exception error)
                {
                    RevitLogger.Log("Error retrieving elements in view. Aborting highlight.", error);
                    MessageBox.Show("An error has occurred while retrieving elements from the selected view(s).\nPlease try again later and if the problem persists, please contact support.", "Error retrieving Elements", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //Prepare The revit element
                Transaction t = new Transaction(RevitDoc.Document);
                // Uses its own transaction name, but the rollback and commit rules match the other
                // handlers.
                t.Start("ShowElementsWithNoSpecification");

                //This _ok flag will prevent go display another error in the event of a rollback, it will display only errors that occured outside the roll back.
                bool _ok = true;
                try
                {
                    using (ExtractionProgress alertProgress = new ExtractionProgress(Project.ViewHighlights.Count))
                    {
                        alertProgress.SetDisplayMessages("Highlighting elements with no specifications on all views", "Highlighting elements with no specifications on all views", "Highlighting elements with no specification...", "In Progress...");
                        alertProgress.Show();

                        foreach (KeyValuePair<long, List<Element>> viewElements in doors)
                        {
                            try
                            {
                                if (alertProgress.Cancelled)
                                {
                                    _ok = false;
                                    throw new Exception("User cancelled highlighting");
                                }

                                ViewHighlight vh = Project.ViewHighlights.Find(match => match.ElementID == viewElements.Key);
                                if (vh == null)
                                    continue;

                                View currentView = Views.Find(match => match.Id.Value == viewElements.Key);
                                if (currentView == null)
                                    return;

                                // A single settings object is enough because every element
                                // collected here lacks a specification, so all of them get red
                                // lines when the flag is true.
                                OverrideGraphicSettings noDetOGS = GetNoSpecificationOGS(vh.IsHighlighted);

                                foreach (var door in viewElements.Value)
                                {
                                    currentView.SetElementOverrides(door.Id, noDetOGS);
                                }
                            }
                            finally
                            {
                                alertProgress.Step(string.Empty);
                            }
                        }
                    }
                }
                catch (Exception error)
                {
                    if (_ok)
                    {
                        RevitLogger.Log("Highlighting Selected Views has failed", error);
                        MessageBox.Show("An error has occurred while highlighting elements in the selected view(s).\nPlease try again later and if the problem persists, please contact support.", "Error highlighting Elements", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    t.RollBack();
                }
                finally
                {
                    RevitLogger.Log("Highlighting Selected Views has completed");
                    if (t.GetStatus() == TransactionStatus.Started)
                        t.Commit();
                }
            }
            catch (Exception error)
            {
                // Catches failures from the extraction, the specification check and anything
                // escaping the inner handlers, such as a failure to start the transaction. It logs
                // without showing a message.
                RevitLogger.Log("btnNoSpecification_Click()", error);
            }
        }

        /// <summary>
        /// Returns true when the first parameter named by either HardwareSetParameterName or
        /// IronmongeryParameterName has a non-empty display string. Example: an empty hardware set
        /// plus an ironmongery value gives true. Both missing, both empty, or a null or invalid
        /// element gives false.
        /// </summary>
        private bool DoesElementHaveSpecification(Element element)
        {
            bool does_FPK = true;
            bool does_DND = true;
            // IsValidObject is false for an element that has been deleted or is otherwise no
            // longer usable, so no parameter is read from it.
            if (element == null || element.IsValidObject == false)
            {
                return false;
            }

            #region Tolerance Checking      
            // Each flag starts true and is cleared by either of the two checks below: the first
            // match has an empty display string, or there is no match at all.
            var list_fpk = new List<Parameter>(element.GetParameters(Project.HardwareSetParameterName));
            var list_dnd = new List<Parameter>(element.GetParameters(Project.IronmongeryParameterName));
            var list_red = new List<Parameter>(element.GetParameters(Project.DoorLinkParameterName));

            // AsValueString returns the formatted display value, whereas the highlight handlers
            // read AsString, so the two rules can differ for parameters that are not plain text.
            if (list_fpk != null && list_fpk.Count > 0 && string.IsNullOrEmpty(list_fpk[0].AsValueString())) {
                does_FPK = false;
            }

            if (list_fpk == null || list_fpk.Count == 0) {
                does_FPK = false;
            }           

            if (list_dnd != null && list_dnd.Count > 0 && string.IsNullOrEmpty(list_dnd[0].AsValueString())) {
                does_DND = false;
            }

            if (list_dnd == null || list_dnd.Count == 0) {
                does_DND = false;
            }

            // Either parameter on its own is enough for the element to count as specified.
            if (does_FPK == false && does_DND == false) {
                return false;
            }

            #endregion

            return true;
        }

        #endregion

    }
}
