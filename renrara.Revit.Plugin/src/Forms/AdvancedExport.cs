/*
 * Shows a dialog of export options for a Revit document and keeps the choices in a Project object
 * that persists between exports. The load handler fills the phase, design option, view, linked
 * document, workset and schedule lists from the document, counting openings in the project's door
 * categories, and re-selects the values saved in ProjectDetails. Checked combos hold their
 * selection as a comma-separated string of ElementID values, which the OK handler splits back into
 * ProjectDetails lists before saving the project. A phase change rebuilds the design option list.
 * RevitDoc and ProjectDetails must be set before the form loads, since every populate step reads
 * them.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLibrary;
using Newtonsoft.Json;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Command_Export = renrara.Revit.Plugin.Commands.Export;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace renrara.Revit.Plugin.Forms
{
    partial class AdvancedExport : XtraForm
    {        
        /// <summary>
        /// Leaves RevitDoc and ProjectDetails unset; the other constructors chain here and then
        /// assign them.
        /// </summary>
        public AdvancedExport()
        {
            InitializeComponent();
        }

        public AdvancedExport(UIDocument doc, ObjectLite.Project project, bool isDoorCategory) : this()
        {         
            RevitDoc = doc;
            ProjectDetails = project;
        }

        /// <summary>
        /// A non-empty title hides the send-directly checkbox and replaces the caption. The load
        /// and OK handlers still read and write cbxDirect.Checked.
        /// </summary>
        public AdvancedExport(UIDocument doc, ObjectLite.Project project, string title) : this()
        {
            RevitDoc = doc;
            ProjectDetails = project;
            if (!string.IsNullOrEmpty(title))
            {
                cbxDirect.Visible = false;
                
                this.Text = title;
            }
        }
        
        /// <summary>
        /// Rebuilds Schedules from scratch on each call. When the document has no non-template
        /// schedules it returns before binding, so the combo keeps no data source.
        /// </summary>
        private void PopulateSchedules()
        {
            Schedules = new List<ObjectLite.BaseElement>();
            //Collect all the schedules
            var schedules = new FilteredElementCollector(RevitDoc.Document).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>().Where(vs => !vs.IsTemplate).OrderBy(vs => vs.Name).ToList();
            if (schedules.Count == 0)
                return;
            //Start a progress dialog
            using (var progress = new ExtractionProgress(schedules.Count))
            {
                // The progress dialog is disposed by the using block once every schedule has been
                // counted.
                progress.SetDisplayMessages("Retrieving schedules...", "Extracting schedules with selected opening categories", "Extracting schedules", "Starting...");
                progress.Show();
                //For each schedule retrieve a list of elements that are document elements (not element types)
                foreach (var schd in schedules)
                {
                    var e = schd as Element;
                    progress.Step("Extracing Schedule");
                    //Create a base element from the schedule
                    var name = e.Name;
                    var id = e.Id.Value;
                    var guid = e.UniqueId;
                    // Counts the schedule's elements that fall in the project's door categories.
                    // Only schedules with at least one match are listed, shown as e.g. "Door
                    // Schedule - 12 openings" with the schedule's id as value.
                    var items = GetElementsFromSchedulesByCategories(RevitDoc.Document, new List<long>() { id }, ProjectDetails.DoorCategories);
                    if (items?.Count > 0)
                        Schedules.Add(new ObjectLite.BaseElement($"{name} - {items.Count} openings", id, guid));
                }
            }
            //Populate the combobox
            cmbSchedules.Properties.DisplayMember = "Name";
            cmbSchedules.Properties.ValueMember = "ElementID";
            cmbSchedules.Properties.DataSource = Schedules;
            // Restores saved schedules, dropping ids no longer listed. Saved [101, 999, 205] with
            // 999 missing builds "101,205," and the trailing comma is removed before it is
            // applied.
            if (ProjectDetails.ExportSchedules != null && ProjectDetails.ExportSchedules.Count > 0)
            {
                var selectedSchedules = string.Empty;
                ProjectDetails.ExportSchedules.ForEach(scheduleId =>
                {
                    if (Schedules.FindIndex(match => match.ElementID == scheduleId) > -1)
                        selectedSchedules += $"{scheduleId},";
                });

                if (selectedSchedules.Length > 0)
                {
                    selectedSchedules = selectedSchedules.Remove(selectedSchedules.Length - 1, 1);
                }

                cmbSchedules.SetEditValue(selectedSchedules);
                cmbSchedules.RefreshEditValue();
            }
        }

        private void PopulateWorksets()
        {            
            // Removes duplicate category ids before collecting openings, so each opening is
            // fetched once for all the per-workset counts below.
            var worksets = Command_Export.Extraction.GetWorksets(RevitDoc.Document);
            var catIDs = new List<long>();
            foreach (var catID in ProjectDetails.DoorCategories)
            {
                if (!catIDs.Contains(catID))
                    catIDs.Add(catID);
            }
            var allOpenings = Command_Export.Extraction.GetAllElementsForCategoryIDs(RevitDoc.Document, catIDs);
            Sets = new List<ObjectLite.BaseElement>();
            foreach (var set in worksets)
            {
                // Counts openings whose WorksetId equals this workset's id, giving entries like
                // "Shared Levels - 3 openings".
                var name = $"{set.Name} - {allOpenings.FindAll(match => match.WorksetId == set.Id).Count} openings";
                Sets.Add(new ObjectLite.BaseElement(name, set.Id.IntegerValue, set.UniqueId.ToString()));
            }

            //Finally lets add an all item to the collection of things to export
            Sets.Add(new ObjectLite.BaseElement($"All Worksets - {allOpenings.Count} openings", -1, ""));

            //Populate the combobox
            cmbWorkset.Properties.DisplayMember = "Name";
            cmbWorkset.Properties.ValueMember = "ElementID";
            cmbWorkset.Properties.DataSource = Sets;
            if (ProjectDetails.ExportWorksets != null && ProjectDetails.ExportWorksets.Count > 0)
            {
                var selectedViews = string.Empty;
                ProjectDetails.ExportWorksets.ForEach(viewID =>
                {
                    if (Sets.FindIndex(match => match.ElementID == viewID) > -1)
                        selectedViews += $"{viewID},";
                });

                if (selectedViews.Length > 0)
                {
                    selectedViews = selectedViews.Remove(selectedViews.Length - 1, 1);
                }

                cmbWorkset.SetEditValue(selectedViews);
                cmbWorkset.RefreshEditValue();
            }
            else
            {
                // With nothing saved, "-1" checks the All entry by default; any exception from
                // setting it is swallowed so loading goes on.
                try
                {
                    cmbWorkset.SetEditValue("-1");
                    cmbWorkset.RefreshEditValue();
                }
                catch { }
            }
        }

        private void PopulatePhases()
        {
            var phases = Command_Export.Extraction.GetPhases(RevitDoc.Document);
            var catIDs = new List<long>();
            foreach (var catID in ProjectDetails.DoorCategories)
            {
                if (!catIDs.Contains(catID))
                    catIDs.Add(catID);
            }
            var allOpenings = Command_Export.Extraction.GetAllElementsForCategoryIDs(RevitDoc.Document, catIDs);
            Phases = new List<PhaseElement>();
            // Each PhaseElement appends the number of openings whose created phase matches its
            // PhaseID to PhaseName, which is the combo's display member.
            phases.ForEach(phase => { Phases.Add(new PhaseElement(phase, RevitDoc.Document, allOpenings)); });

            //Insert an "all" option. 
            Phases.Insert(0, new PhaseElement($"All Phases ({allOpenings.Count} openings)", -1, "") { PhaseName = $"All Phases ({allOpenings.Count} openings)" });
            //Populate the combobox

            cmbPhase.DisplayMember = "PhaseName";
            cmbPhase.ValueMember = "ElementID";
            cmbPhase.DataSource = Phases;
            // The OK handler stores 0 for "All Phases", so 0 and negative values both select index
            // 0. Any other id selects the phase by ElementID. Selection changes raise
            // cmbPhase_SelectedIndexChanged, which rebuilds the design option list.
            if (ProjectDetails.ExportPhaseID > -1)
            {
                if (ProjectDetails.ExportPhaseID == 0)
                    cmbPhase.SelectedIndex = 0;
                else
                    cmbPhase.SelectedValue = ProjectDetails.ExportPhaseID;
            }
            else
            {
                cmbPhase.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Call this to populate the design option combobox
        /// </summary>
        private void PopulateDesignOptions()
        {
            //Get a logical list of options that relate to the type of phase e.g. demolished; proposed etc
            var optionSets = GetDesignOptionSets(RevitDoc.Document);
            // Flattens the option sets into one row per option, labelled "SetName - OptionName".
            // Because the load handler calls this after PopulatePhases, this unfiltered list
            // replaces the one built by the phase handler.
            var dos = new List<PhaseElement>();
            //Create a compound list of the phase type and the name of the design option.
            //This causes the drop down to display the two crucial pieces of information on one row.
            foreach (var optionSet in optionSets)
            {
                foreach (var option in optionSet.Value)
                {
                    dos.Add(new PhaseElement($"{optionSet.Key.Name} - {option.Name}", option.ElementID, option.GUID));
                }
            }

            dos.Insert(0, new PhaseElement("All Design Options", -1, ""));
            cmbDesignOptions.DisplayMember = "Name";
            // The value member is GUID, matching ExportDesignOption, which the OK handler saves as
            // a GUID string. The "All" entry has an empty GUID.
            cmbDesignOptions.ValueMember = "GUID";
            cmbDesignOptions.DataSource = dos;
            if (!string.IsNullOrEmpty(ProjectDetails.ExportDesignOption))
            {
                // Index 0 is selected before the saved GUID is applied.
                cmbDesignOptions.SelectedIndex = 0;
                cmbDesignOptions.SelectedValue = ProjectDetails.ExportDesignOption;
            }
            else
            {
                cmbDesignOptions.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Load the views into the view combo.
        /// </summary>
        private void PopulateViews()
        {
            // The same sorted list of non-template views feeds the hidden single-select combo and
            // the checked combo. Entries show the view title and use its id as value.
            var views = Extraction.GetViews(RevitDoc.Document);
            List<BaseElement> elements = new List<BaseElement>();
            views.ForEach(view => 
            {
                if(!view.IsTemplate)
                    elements.Add(new BaseElement(view.Title, view.Id.Value, view.UniqueId)); 
            });

            elements = elements.OrderBy(el => el.Name).ToList<BaseElement>();
            cmbViews.DisplayMember = "Name";
            cmbViews.ValueMember = "ElementID";
            cmbViews.DataSource = elements;

            chkcmbViews.Properties.DisplayMember = "Name";
            chkcmbViews.Properties.ValueMember = "ElementID";
            chkcmbViews.Properties.DataSource = elements;
            // Restores saved views as a comma-separated id string, skipping views no longer in the
            // list and removing the trailing comma.
            if (ProjectDetails.ExportViewID != null && ProjectDetails.ExportViewID.Count > 0)
            {
                var selectedViews = string.Empty;            
                ProjectDetails.ExportViewID.ForEach(viewID => 
                {
                    if (elements.FindIndex(match => match.ElementID == viewID) > -1)
                        selectedViews += $"{viewID},";
                });

                if(selectedViews.Length > 0)
                {
                    selectedViews = selectedViews.Remove(selectedViews.Length - 1, 1);
                }

                chkcmbViews.SetEditValue(selectedViews);
                chkcmbViews.RefreshEditValue();
            }
            
        }

        private void PopulateDocuments()
        {
            // Title serves as both display and value, so the checked-items string is a
            // comma-separated list of document titles that the OK handler splits and trims.
            List<Document> linkedDocuments = Command_Export.Extraction.ListAllLinkedDocuments(RevitDoc.Application, RevitDoc.Document);
            linkedDocuments = linkedDocuments.OrderBy(el => el.Title).ToList<Document>();
            chkcmbLinkedDocuments.Properties.DisplayMember = "Title";
            chkcmbLinkedDocuments.Properties.ValueMember = "Title";
            chkcmbLinkedDocuments.Properties.DataSource = linkedDocuments;
        }
        
        
        /// <summary>
        /// The project holding the previously selected export settings
        /// </summary>
        public Project ProjectDetails { get; set; }

        /// <param name="document">The document containing the design option sets</param>
        private Dictionary<PhaseElement, List<PhaseElement>> GetDesignOptionSets(Document document)
        {
            //Create a dictionary to store the Design Option Sets
            var designOptionSetDictionary = new Dictionary<PhaseElement, List<PhaseElement>>();
            // Groups every DesignOption under its option set, found through the OPTION_SET_ID
            // parameter.
            var dispOptionSets = new FilteredElementCollector(document).OfClass(typeof(DesignOption)).Cast<DesignOption>();

            foreach (var item in dispOptionSets)
            {
                //create a new element from the Option Set        
                PhaseElement set =
                    new PhaseElement(document.GetElement(item.get_Parameter(BuiltInParameter.OPTION_SET_ID).AsElementId()), document);
                // Keys are matched by ElementID. Reusing the found key instance lets the indexer
                // below reach that existing entry, so options A and B in set 42 end up under one
                // key as [A, B].
                bool keyExists = false;
                foreach (PhaseElement key in designOptionSetDictionary.Keys)
                {
                    if (key.ElementID == set.ElementID)
                    {
                        keyExists = true;
                        set = key; //make the value = to the existing key
                    }
                }
                if (!keyExists)
                    designOptionSetDictionary.Add(set, new List<PhaseElement>());
                //Add the Design Option Set to the dictionary;
                designOptionSetDictionary[set].Add(new PhaseElement(item));
            }

            return designOptionSetDictionary;
        }

        private List<PhaseElement> Phases { get; set; }

        /// <summary>
        /// Scans each id's view collector for non-type elements whose category is in categoryIds.
        /// Elements with no category are skipped, and ids that do not resolve to a ViewSchedule add
        /// nothing. An element shown in two schedules is returned twice.
        /// </summary>
        public static List<Element> GetElementsFromSchedulesByCategories(Document doc, List<long> scheduleIds, List<long> categoryIds)
        {
            var returnList = new List<Element>();
            List<ElementId> vsElements = scheduleIds.Select<long, ElementId>(id => new ElementId(id)).ToList<ElementId>();
            foreach (var item in vsElements)
            {
                var viewSchedule = doc.GetElement(item) as ViewSchedule;
                if (viewSchedule != null )
                {
                    var docElements = new FilteredElementCollector(doc, viewSchedule.Id).WhereElementIsNotElementType();
                    foreach (var element in docElements)
                    {
                        if (element.Category != null && categoryIds.Contains(element.Category.Id.Value))
                            returnList.Add(element);
                    }
                }
            }
                
            return returnList;
        }

        /// <summary>
        /// Takes int ids and builds the view collector straight from each id. Unlike the method
        /// above, it does not check that the element is a ViewSchedule.
        /// </summary>
        public static List<Element> GetElementsFromSchedulesByCategory(Document doc, List<int> scheduleIds, List<long> categoryIds)
        {
            var returnList = new List<Element>();
            List<ElementId> vsElements = scheduleIds.Select<int, ElementId>(id => new ElementId(id)).ToList<ElementId>();
            foreach (var vsElement in vsElements)
            {
                var docElements = new FilteredElementCollector(doc, vsElement).WhereElementIsNotElementType();
                returnList.AddRange(docElements.Where<Element>(item => item.Category != null && categoryIds.Contains(item.Category.Id.Value)));
            }

            return returnList;
        }

        /// <summary>
        /// Handles clicking the OK button on the interface.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // A null selection or the -1 "All" entry saves an empty design option GUID, which
                // the load code treats as "all".
                var designOption = cmbDesignOptions.SelectedItem as PhaseElement;
                if (designOption != null && designOption.ElementID != -1)
                {
                    ProjectDetails.ExportDesignOption = designOption.GUID;
                }
                else if (designOption == null || designOption?.ElementID == -1)
                {
                    ProjectDetails.ExportDesignOption = string.Empty;
                }

                // "All Phases" is saved as 0, which PopulatePhases maps back to index 0.
                var phase = cmbPhase.SelectedItem as PhaseElement;
                if (phase != null && phase.ElementID != -1)
                    ProjectDetails.ExportPhaseID = phase.ElementID;
                else if (phase == null || phase?.ElementID == -1)
                    ProjectDetails.ExportPhaseID = 0;

                // The checked combos return a comma-separated string of their value members. Views
                // and worksets are parsed as Int32, schedules as Int64, and an empty string clears
                // the saved list.
                string checkedItems = (string)chkcmbViews.Properties.GetCheckedItems();
                if (!string.IsNullOrEmpty(checkedItems))
                {
                    ProjectDetails.ExportViewID.Clear();
                    var exportViews = new List<string>(checkedItems.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                    foreach (string item in exportViews)
                        ProjectDetails.ExportViewID.Add(Convert.ToInt32(item));
                }
                else
                {
                    ProjectDetails.ExportViewID.Clear();
                }
                var worksetItems = (string)cmbWorkset.Properties.GetCheckedItems();
                if (!string.IsNullOrEmpty(worksetItems))
                {
                    ProjectDetails.ExportWorksets.Clear();
                    var exportWorksets = new List<string>(worksetItems.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                    foreach (string item in exportWorksets)
                        ProjectDetails.ExportWorksets.Add(Convert.ToInt32(item));
                }
                else
                {
                    ProjectDetails.ExportWorksets.Clear();
                }
                var scheduleItems = (string)cmbSchedules.Properties.GetCheckedItems();
                if (!string.IsNullOrEmpty(scheduleItems))
                {
                    ProjectDetails.ExportSchedules.Clear();
                    var exportSchedules = new List<string>(scheduleItems.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                    foreach (string item in exportSchedules)
                        ProjectDetails.ExportSchedules.Add(Convert.ToInt64(item));
                }
                else
                {
                    ProjectDetails.ExportSchedules.Clear();
                }

                // With the box ticked and documents chosen, the list is replaced and the host
                // document's title is added if missing. With the box ticked and nothing chosen,
                // the previously saved list is kept. With the box unticked, the list is cleared.
                if (chkLinked.Checked)
                {
                    string checkedDocumentItems = (string)chkcmbLinkedDocuments.Properties.GetCheckedItems();
                    if (!string.IsNullOrEmpty(checkedDocumentItems))
                    {
                        ProjectDetails.ExportDocuments.Clear();
                        var exportDocuments = new List<string>(checkedDocumentItems.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                        foreach (string i in exportDocuments)
                            ProjectDetails.ExportDocuments.Add(i.Trim());

                        if (!ProjectDetails.ExportDocuments.Contains(RevitDoc.Document.Title.Trim()))
                            ProjectDetails.ExportDocuments.Add(RevitDoc.Document.Title.Trim());                        
                    }
                }
                else
                {
                    ProjectDetails.ExportDocuments.Clear();
                }

                ProjectDetails.SendDirectly = cbxDirect.Checked;
                ProjectDetails.ExcludeHiddenOpenings = false;
                
                // This overwrites any value set by rbExportExcel_CheckedChanged. A null
                // RegistrationInfo makes the comparison false, so ExportExcel becomes false.
                ProjectDetails.ExportExcel = AccountManagement.RegistrationInfo?.System == 0;

                //Save the last settings to the databse
                ProjectManagement.SaveProject(ProjectDetails, String.Empty, string.Empty);
            }
            catch(Exception ex)
            {
                // Errors are only logged. The dialog still closes with OK, with any settings
                // assigned before the failure kept in ProjectDetails.
                RevitLogger.Log("AdvancedExport() - Ok button clicked", ex);
            }
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Enable or disable the linked documents combo
        /// </summary>
        private void chkLinked_CheckedChanged(object sender, EventArgs e)
        {
            chkcmbLinkedDocuments.Enabled = chkLinked.Checked;
        }

        /// <summary>
        /// When the phase of the design option is changed, change the list of demo/proposed dp options
        /// </summary>
        private void cmbPhase_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Get a logical list of options that relate to the type of phase e.g. demolished; proposed etc
            var optionSets = GetDesignOptionSets(RevitDoc.Document);

            // The "All Design Options" entry is always first, with ElementID -1 and an empty GUID.
            var dos = new List<PhaseElement>();
            dos.Add(new PhaseElement("All Design Options", -1, ""));

            var itm = cmbPhase.SelectedItem as PhaseElement;
            // With no phase selected the handler returns before rebinding, so the current design
            // option list stays in place.
            if (itm == null) return;
            //Create a compound list of the phase type and the name of the design option.
            //This causes the drop down to display the two crucial pieces of information on one row.
            foreach (var optionSet in optionSets)
            {
                foreach (var option in optionSet.Value)
                {
                    // With "All Phases" selected, options whose PhaseID is 0 are listed. For a
                    // specific phase, only options whose PhaseID equals that phase's ElementID are
                    // added.
                    if (itm.ElementID == -1 /* All Phases */ && option.PhaseID == 0 /* None */)
                    {
                        dos.Add(new PhaseElement($"{optionSet.Key.Name} - {option.Name}", option.ElementID, option.GUID));
                    }
                    else if (itm.ElementID != -1 /* Not All Phases */)
                    {
                        if (option.PhaseID != 0 || option.PhaseID != -1 /* None Apply to All Types*/)
                        {
                            if (option.PhaseID == itm.ElementID)
                            {
                                dos.Add(new PhaseElement($"{optionSet.Key.Name} - {option.Name}", option.ElementID, option.GUID));
                            }
                        }
                    }

                }
            }
            cmbDesignOptions.DisplayMember = "Name";
            cmbDesignOptions.ValueMember = "GUID";
            cmbDesignOptions.DataSource = dos;
            // Re-applies the saved design option GUID after each rebuild, or falls back to the
            // "All" entry.
            if (!string.IsNullOrEmpty(ProjectDetails.ExportDesignOption))
            {
                cmbDesignOptions.SelectedValue = ProjectDetails.ExportDesignOption;
            }
            else
            {
                cmbDesignOptions.SelectedIndex = 0;
            }
        }

        private void AdvancedExport_Load(object sender, EventArgs e)
        {            
            // The designer starts this box checked, so assigning true raises no CheckedChanged and
            // the registration check runs only when the user re-checks the box.
            cbxDirect.Checked = ProjectDetails.SendDirectly;
            // Phases are filled before design options because the phase selection handler rebuilds
            // the design option list.
            PopulatePhases();
            PopulateDesignOptions();
            PopulateViews();
            PopulateDocuments();
            PopulateWorksets();
            PopulateSchedules();
            // The tooltip is set only when a zip filename is stored, and notes when that file no
            // longer exists on disk.
            if (!string.IsNullOrEmpty(ProjectDetails.FloorPlanZipFilename))
            {
                if (File.Exists(ProjectDetails.FloorPlanZipFilename))
                {
                    toolTip1.SetToolTip(this.btnFloorPlanSchedule, "Floor Plan and Schedule file:\n" + ProjectDetails.FloorPlanZipFilename);
                }
                else
                {
                    toolTip1.SetToolTip(this.btnFloorPlanSchedule, "No file attached.");
                }
            }

            // Both radio buttons sit in the same panel, so checking one unchecks the other.
            // Setting rbExportExcel raises its handler, which writes the same value back to
            // ProjectDetails.
            rbExportExcel.Checked = ProjectDetails.ExportExcel;
            rbExportJSON.Checked = !ProjectDetails.ExportExcel;
        }

        private void btnFloorPlanSchedule_Click(object sender, EventArgs e)
        {
            // The sub-dialog edits the same project. Cancel leaves everything unchanged.
            using (var form = new FloorPlanAndScheduleExport(RevitDoc, ProjectDetails))
            {
                if (form.ShowDialog() == DialogResult.Cancel)
                    return;

                // Adopts the sub-dialog's project and saves it at once, whether or not OK is later
                // pressed on this form.
                ProjectDetails = form.ProjectDetails;

                //Save the last settings to the databse
                ProjectManagement.SaveProject(ProjectDetails, String.Empty, string.Empty);
                if (!string.IsNullOrEmpty(ProjectDetails.FloorPlanZipFilename))
                {
                    if (File.Exists(ProjectDetails.FloorPlanZipFilename))
                    {
                        toolTip1.SetToolTip(this.btnFloorPlanSchedule, "Floor Plan and Schedule file:\n" + ProjectDetails.FloorPlanZipFilename);
                    }
                    else
                    {
                        toolTip1.SetToolTip(this.btnFloorPlanSchedule, "No file attached.");
                    }
                }
            }

        }

        private void rbExportExcel_CheckedChanged(object sender, EventArgs e)
        {
            // Records the choice immediately, but btnOK_Click replaces ExportExcel with a value
            // derived from the registration info.
            ProjectDetails.ExportExcel = rbExportExcel.Checked;
        }

        private void cbxDirect_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxDirect.Checked)
            {
                // Sending directly requires registration info with a positive UserID and a stored
                // activation code. Otherwise the user is warned.
                if (AccountManagement.RegistrationInfo == null || AccountManagement.RegistrationInfo.UserID <= 0 || !WindowsRegistry.PluginActivationCodeProvided())
                {
                    MessageBox.Show
                        (
                        "Unable to send directly to renrara.\n" +
                        "No Specifier has been associated with your Account.\n\n" +
                        "Please contact your renrara Specifier to rectify the situation.\n\n" +
                        "Exports can be saved to a folder on your machine.",
                        "No Associated Specifier",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                        );

                    // Unchecking raises CheckedChanged again, but with Checked false the handler
                    // does nothing, so this does not loop.
                    cbxDirect.Checked = false;
                }
            }
        }
    }
}
