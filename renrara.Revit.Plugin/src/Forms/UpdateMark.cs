/*
 * Renumbers the Mark parameter of door openings in the active Revit document and can roll those
 * marks back. On Load, InitializeForm reads parameter definitions, extracts the openings with a
 * progress window, lists them checked in the left grid and fills the naming-scheme combo box.
 * Preview passes the checked openings through a copy step, applies the chosen scheme and shows the
 * result in the right grid. OK recomputes the scheme from the left grid, stores the pre-change
 * marks as a restore point in the shared project and writes each new mark to its element. Undo
 * loads the latest restore point into the right grid and sets UndoChanges, after which OK writes
 * the checked preview rows instead.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using static renrara.Revit.Plugin.Commands.Rename;
using renrara.Revit.Plugin.Forms;
using RevitHelper = renrara.Revit.ObjectLibrary.RevitHelper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace renrara.Revit.Plugin.Forms
{
    partial class UpdateMark : XtraForm
    {
        /// <summary>
        /// Progress window for the current extraction. InitializeForm and btnUndo_Click assign it
        /// inside a using block, and NumberDoorsFound and DoorExtracted forward to it only while it
        /// is non-null.
        /// </summary>
        ExtractionProgress EP;

        /// <summary>
        /// False from the constructor. btnUndo_Click sets it true, which makes btnOK_Click take
        /// rows from the preview grid and skip mark generation; this class never sets it back to
        /// false.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool UndoChanges { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Autodesk.Revit.UI.UIApplication RevitApp { get; set; }

        /// <summary>
        /// Every Revit read and write in the form goes through this document. The parameterless
        /// constructor leaves it null, so a form that must reach Revit has to be built with the
        /// UIApplication constructor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Autodesk.Revit.UI.UIDocument RevitDoc { get; set; }

        /// <summary>
        /// Reads the static Commands.Rename.Project on every access instead of keeping its own
        /// reference; restore points are appended to its Documents and saved through it.
        /// </summary>
        internal ObjectLite.Project ProjectDetails
        {
            get { return Commands.Rename.Project; }
        }

        /// <summary>
        /// Filled on Load. SetOpenings binds its Openings list straight to the left grid, so the
        /// grid rows are these objects.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal ObjectLite.OpeningsDocument LoadedDocument { get; set; }

        /// <summary>
        /// Parameter lookups by name. This dictionary and ParameterTypes are replaced wholesale,
        /// not merged, each time PopulateParametersForExtraction completes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        Dictionary<string, Autodesk.Revit.DB.Parameter> ParameterNames { get; set; } = new Dictionary<string, Autodesk.Revit.DB.Parameter>();

        Dictionary<string, string> ParameterTypes { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Labels of built-in parameters appended by InitializeForm. Each call adds ten entries
        /// without clearing earlier ones.
        /// </summary>
        internal List<string> preSelectedParameters = new List<string>();

        public UpdateMark()
        {
            // Runs first so the designer controls exist when WindowsCustomization.SetControlStyle
            // is applied to the form.
            this.InitializeComponent();

            WindowsCustomization.SetControlStyle(this);

            UndoChanges = false;
        }

        /// <summary>
        /// Chains to the default constructor, then captures the active UI document once; switching
        /// documents in Revit later does not change RevitDoc.
        /// </summary>
        public UpdateMark(Autodesk.Revit.UI.UIApplication app)
            : this()
        {
            this.RevitApp = app;
            this.RevitDoc = app.ActiveUIDocument;
        }

        /// <summary>
        /// The sender carries the opening count as a boxed int, and any other sender type makes the
        /// cast throw. The count reaches the progress window only if EP is set.
        /// </summary>
        public void NumberDoorsFound(object sender, EventArgs e)
        {
            this.EP?.SetNumberDoors((int)sender);
        }

        public void DoorExtracted(object sender, EventArgs e)
        {
            // Advances the progress window one step with an empty message; does nothing when EP is
            // null.
            this.EP?.Step(String.Empty);
        }

        /// <summary>
        /// Maps openings to the tags that label them in one view. It collects every IndependentTag
        /// owned by the view, takes the host id of each tag's first tagged reference, resolves it
        /// in RevitDoc's document rather than the doc argument, and extracts an Opening with an
        /// empty view list and a zero final argument. The first tag seen for an Opening wins; later
        /// tags for an equal key are skipped. A failing tag is logged and skipped, and a failure
        /// outside the loop returns an empty dictionary.
        /// </summary>
        Dictionary<ObjectLite.Opening, Autodesk.Revit.DB.IndependentTag> ExtractTagsFromView(Autodesk.Revit.DB.Document doc, Autodesk.Revit.DB.View view)
        {
            Dictionary<ObjectLite.Opening, Autodesk.Revit.DB.IndependentTag> returnDictionary = new Dictionary<ObjectLite.Opening, Autodesk.Revit.DB.IndependentTag>();

            try
            {
                var version2022OrNewer = AccountManagement.Is2022OrGreater;

                Autodesk.Revit.DB.ElementClassFilter tagFilter = new Autodesk.Revit.DB.ElementClassFilter(typeof(Autodesk.Revit.DB.IndependentTag));
                Autodesk.Revit.DB.FilteredElementCollector tagCollector = new Autodesk.Revit.DB.FilteredElementCollector(doc, view.Id);
                tagCollector.WherePasses(tagFilter);

                List<Autodesk.Revit.DB.IndependentTag> tags = tagCollector.OfType<Autodesk.Revit.DB.IndependentTag>().ToList<Autodesk.Revit.DB.IndependentTag>();

                foreach (Autodesk.Revit.DB.IndependentTag tag in tags)
                {
                    try
                    {
                        var taggedElementIds = tag.GetTaggedElementIds();

                        // Tags with no references, or whose first reference has no host, are
                        // skipped.
                        if (taggedElementIds.Count > 0 && taggedElementIds.First().HostElementId != Autodesk.Revit.DB.ElementId.InvalidElementId)
                        {
                            Autodesk.Revit.DB.Element hostElement = this.RevitDoc.Document.GetElement(
                                taggedElementIds.First().HostElementId
                            );

                            if (hostElement != null)
                            {
                                var extractedOpeningFromElement = Extraction.ExtractOpeningFromElement(this.RevitDoc.Document, hostElement, new List<Autodesk.Revit.DB.View>(), 0);

                                if (!returnDictionary.ContainsKey(extractedOpeningFromElement))
                                    returnDictionary.Add(extractedOpeningFromElement, tag);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ObjectLite.RevitLogger.Log("ExtractTagsFromView()-Inner", ex);
                    }
                }

                return returnDictionary;
            }
            catch (Exception ex)
            {
                ObjectLite.RevitLogger.Log("ExtractTagsFromView()", ex);

                return new Dictionary<ObjectLite.Opening, Autodesk.Revit.DB.IndependentTag>();
            }
        }

        /// <summary>
        /// Builds the parameter list the extraction reads. It returns an empty list when the
        /// project's categories cannot be resolved, when the sample lookup is cancelled, or when no
        /// sample element exists (only the last case warns the user). Otherwise
        /// RevitHelper.ListAllParameters fills two scratch dictionaries that then replace
        /// ParameterNames and ParameterTypes.
        /// </summary>
        List<Autodesk.Revit.DB.Parameter> PopulateParametersForExtraction()
        {

            List<Autodesk.Revit.DB.Category> SelectedCategories = RevitHelper.ConvertLongCategoriesToObject(this.ProjectDetails, this.RevitDoc, true, false);

            if (SelectedCategories == null)
                return new List<Autodesk.Revit.DB.Parameter>();

            dynamic element = null;

            try
            {
                element = RevitHelper.GetSampleInstances(this.RevitDoc.Document, SelectedCategories);
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException cex)
            {
                // A cancellation returns at once, skipping the warning box below.
                ObjectLite.RevitLogger.Log("ObjectExtraction - InitializeForm()", cex);

                return new List<Autodesk.Revit.DB.Parameter>();
            }
            catch (Exception ex)
            {
                // Any other failure is logged and treated like finding no sample element, so it
                // falls through to the warning.
                ObjectLite.RevitLogger.Log("ObjectExtraction - InitializeForm()", ex);

                element = null;
            }

            if (element == null)
            {

                System.Windows.Forms.MessageBox.Show($"There are no elements which fall under the selected categories for Doors." +
                    $"{Environment.NewLine}{Environment.NewLine}Please add at least one element under each door category to allow the Plugin to retrieve the parameters.",
                    "No elements found", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                return new List<Autodesk.Revit.DB.Parameter>();
            }

            // The scratch dictionaries are assigned only after ListAllParameters returns, so a
            // call that throws there leaves the previous dictionaries in place.
            Dictionary<string, Autodesk.Revit.DB.Parameter> tmpParameterNames = new Dictionary<string, Autodesk.Revit.DB.Parameter>();
            Dictionary<string, string> tmpParameterTypes = new Dictionary<string, string>();

            var retList = RevitHelper.ListAllParameters(this.RevitDoc.Document, SelectedCategories, ref tmpParameterNames, ref tmpParameterTypes);

            this.ParameterNames = tmpParameterNames;
            this.ParameterTypes = tmpParameterTypes;

            return retList;
        }

        /// <summary>
        /// Load-time setup, in order: parameter labels, parameter list, extraction inside a
        /// progress window, then grid binding and naming options. A failure before SetOpenings,
        /// such as a missing Extraction.DocumentElements entry for this document's title, is logged
        /// and leaves both the left grid and the naming-option list empty.
        /// </summary>
        void InitializeForm()
        {
            try {
                // Add the default parameters - load them into memory

                preSelectedParameters.Add(Autodesk.Revit.DB.LabelUtils.GetLabelFor((Autodesk.Revit.DB.BuiltInParameter)(-1001405)));
                preSelectedParameters.Add(Autodesk.Revit.DB.LabelUtils.GetLabelFor((Autodesk.Revit.DB.BuiltInParameter.ALL_MODEL_MARK)));
                preSelectedParameters.Add(Autodesk.Revit.DB.LabelUtils.GetLabelFor((Autodesk.Revit.DB.BuiltInParameter)(-1155202)));
                preSelectedParameters.Add(Autodesk.Revit.DB.LabelUtils.GetLabelFor((Autodesk.Revit.DB.BuiltInParameter)(-1155201)));
                preSelectedParameters.Add(Autodesk.Revit.DB.LabelUtils.GetLabelFor((Autodesk.Revit.DB.BuiltInParameter)(-1015083)));
                preSelectedParameters.Add(Autodesk.Revit.DB.LabelUtils.GetLabelFor((Autodesk.Revit.DB.BuiltInParameter.DOOR_WIDTH)));
                preSelectedParameters.Add(Autodesk.Revit.DB.LabelUtils.GetLabelFor((Autodesk.Revit.DB.BuiltInParameter.DOOR_HEIGHT)));
                preSelectedParameters.Add(Autodesk.Revit.DB.LabelUtils.GetLabelFor((Autodesk.Revit.DB.BuiltInParameter.DOOR_THICKNESS)));
                preSelectedParameters.Add(Autodesk.Revit.DB.LabelUtils.GetLabelFor((Autodesk.Revit.DB.BuiltInParameter)(-1001206)));
                preSelectedParameters.Add(Autodesk.Revit.DB.LabelUtils.GetLabelFor((Autodesk.Revit.DB.BuiltInParameter)(-1007101)));

                var parameters = PopulateParametersForExtraction();

                using (this.EP = new ExtractionProgress())
                {
                    // Shown modeless with this form as owner; the using block disposes it once
                    // extraction returns.
                    this.EP.Show(this);

                    // Starts with NumberOpenings 0 and DocumentType Builder. Its Openings list is
                    // then replaced by the extraction result, which reads the element set cached
                    // under the Revit document's title.
                    this.LoadedDocument = new ObjectLite.OpeningsDocument() { ProjectDetails = this.ProjectDetails, NumberOpenings = 0, DocumentDate = DateTime.Now, DocumentType = ObjectLite.DocumentType.Builder };
                    this.LoadedDocument.Openings = Extraction.ExtractOpeningsFromElementsFASTWithParameters(this.RevitDoc.Document, Extraction.DocumentElements[RevitDoc.Document.Title], parameters, EP, null);
                }

                // SetOpenings and PopulateNamingOptions each have their own catch, so a failure in
                // one still lets the other run.
                try
                {
                    this.SetOpenings();
                }
                catch { }

                try
                {
                    this.PopulateNamingOptions();
                }
                catch { }
            }
            catch (Exception ex)
            {
                ObjectLite.RevitLogger.Log("UpdateMark - InitializeForm()", ex);
            }
        }

        /// <summary>
        /// Rebinds the left grid directly to LoadedDocument.Openings, replacing the designer's
        /// BindingSource, and checks every row so Preview and OK act on all openings until the user
        /// unchecks some.
        /// </summary>
        void SetOpenings()
        {
            try
            {
                this.gcOpenings.DataSource = this.LoadedDocument.Openings;
                this.gvOpenings.SelectAll();
            }
            catch (Exception ex)
            {
                ObjectLite.RevitLogger.Log("SetOpenings()", ex);
            }
        }

        /// <summary>
        /// Same pattern for the right grid: binds the given list and checks every row, so OK in
        /// undo mode applies every previewed row unless the user unchecks it.
        /// </summary>
        void SetPreviewOpenings(List<ObjectLite.Opening> preview)
        {
            try
            {
                this.gcPreviewOpenings.DataSource = preview;
                this.gvPreviewOpenings.SelectAll();
            }
            catch (Exception ex)
            {
                ObjectLite.RevitLogger.Log("SetPreviewOpenings()", ex);
            }
        }

        /// <summary>
        /// Fills the combo box with five schemes whose IDs 1 to 5 are the case labels tested in
        /// btnPreview_Click and btnOK_Click. A new scheme needs a matching case in both switches,
        /// otherwise it falls to default and marks stay unchanged.
        /// </summary>
        void PopulateNamingOptions()
        {
            try
            {
                List<NamingOptions> namingOptions = new List<NamingOptions>();

                namingOptions.Add(new NamingOptions(1, "By Type Mark, sequentially from 1"));
                namingOptions.Add(new NamingOptions(2, "By Levels - E.g. [LEVEL NAME] [DOOR SEQUENCE]"));
                namingOptions.Add(new NamingOptions(3, "By Levels sequentially with custom name"));
                namingOptions.Add(new NamingOptions(4, "Sequentially from 1"));
                namingOptions.Add(new NamingOptions(5, "Rename to Element ID used by Revit"));

                this.cbFirstOption.DataSource = namingOptions;
                this.cbFirstOption.DisplayMember = nameof(NamingOptions.Name);
                this.cbFirstOption.ValueMember = nameof(NamingOptions.ID);
            }
            catch (Exception ex)
            {
                ObjectLite.RevitLogger.Log("UpdateMark - PopulateNamingOptions()", ex);
            }
        }

        /// <summary>
        /// Builds a preview without writing to Revit. The right grid is cleared first, so any early
        /// return below leaves it empty. Checked data rows of the left grid go through
        /// Utility.CopyObjectValues into a new Builder document, the selected scheme assigns Mark
        /// on those results, and the list is bound to the right grid. With an empty combo box
        /// selectedOption is null and the switch throws into the logged catch.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                this.gcPreviewOpenings.DataSource = null;

                NamingOptions selectedOption = (NamingOptions)this.cbFirstOption.SelectedItem;

                var openingDocument = Extraction.CreateNewOpeningsDocument(ObjectLite.DocumentType.Builder, false, null);

                foreach (int rowHandle in this.gvOpenings.GetSelectedRows())
                {
                    // IsDataRow filters out row handles that are not data rows.
                    if (this.gvOpenings.IsDataRow(rowHandle))
                    {
                        ObjectLite.Opening opening = (ObjectLite.Opening)this.gvOpenings.GetRow(rowHandle);

                        if (opening != null)
                        {
                            openingDocument.Openings.Add(Utility.CopyObjectValues<ObjectLite.Opening, ObjectLite.Opening>(opening));
                        }
                    }
                }

                // Counters start fresh on every click, so numbering never continues from an
                // earlier preview.
                Dictionary<string, int> usedIds = new Dictionary<string, int>();

                switch (selectedOption.ID)
                {
                    // By Type Mark, T101, T102
                    case 1:
                        // Once the user agrees to exclude every opening without a type mark, later
                        // openings without one raise no further prompts.
                        bool ignoreAll = false;

                        foreach (var opening in openingDocument.Openings)
                        {
                            // The only way past an opening with an empty type mark is answering
                            // Yes to both prompts; No at either prompt ends the preview with the
                            // right grid left empty.
                            if (string.IsNullOrEmpty(opening.TypeMark) && !ignoreAll)
                            {
                                // No type mark - ask whether to continue
                                if (System.Windows.Forms.MessageBox.Show("We have found an opening with no type mark information.\n"
                                    + "Would you like to ignore this opening and continue?", "Invalid Type Mark encountered", System.Windows.Forms.MessageBoxButtons.YesNo,
                                    System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    switch (System.Windows.Forms.MessageBox.Show("Would you like to exclude all openings with no type mark information from the rename?", "Exclude Invalid Type Marks",
                                        System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning))
                                    {
                                        case System.Windows.Forms.DialogResult.Yes:
                                            ignoreAll = true;
                                            break;

                                        case System.Windows.Forms.DialogResult.Cancel:
                                        case System.Windows.Forms.DialogResult.No:
                                            return;

                                        default:
                                            break;
                                    }
                                }
                                else
                                    // Exit
                                    return;
                            }

                            // With ignoreAll set, openings without a type mark keep their existing
                            // Mark but still appear in the preview. The others are numbered per
                            // type mark in list order: type marks A, B, A give A01, B01, A02, and
                            // because PadLeft only pads, the hundredth A becomes A100.
                            if (!(string.IsNullOrEmpty(opening.TypeMark) && ignoreAll))
                            {
                                if (!usedIds.ContainsKey(opening.TypeMark))
                                {
                                    usedIds.Add(opening.TypeMark, 1);
                                    opening.Mark = $"{opening.TypeMark}{usedIds[opening.TypeMark].ToString().PadLeft(2, '0')}";
                                }
                                else
                                {
                                    usedIds[opening.TypeMark]++;
                                    opening.Mark = $"{opening.TypeMark}{usedIds[opening.TypeMark].ToString().PadLeft(2, '0')}";
                                }
                            }
                        }

                        break;

                    // By level, rm 3.04 PL-B01, rm 3.04 PL-B02
                    case 2:
                        foreach (var opening in openingDocument.Openings)
                        {
                            // Openings with no level, or a level with no GUID, share one counter
                            // under "Unknown", and a missing level prints as an empty name, giving
                            // " 01". Two openings on level "L1" get "L1 01" and "L1 02".
                            var id = string.IsNullOrEmpty(opening.DoorLevel?.GUID) ? "Unknown" : opening.DoorLevel?.GUID;

                            if (!usedIds.ContainsKey(id))
                            {
                                usedIds.Add(id, 1);
                                opening.Mark = $"{opening.DoorLevel?.Name} {usedIds[id].ToString().PadLeft(2, '0')}";
                            }
                            else
                            {
                                usedIds[id]++;
                                opening.Mark = $"{opening.DoorLevel?.Name} {usedIds[id].ToString().PadLeft(2, '0')}";
                            }
                        }

                        break;

                    // Custom Level with Rename.
                    case 3:
                        // Distinct levels are gathered by GUID in first-seen order for the
                        // RenameLevel dialog; openings without a level or GUID are left out.
                        List<ObjectLite.BaseElement> levels = new List<ObjectLite.BaseElement>();
                        Dictionary<string, ObjectLite.BaseElement> uniqueLevels = new Dictionary<string, ObjectLite.BaseElement>();

                        foreach (var opening in openingDocument.Openings)
                        {
                            if (opening.DoorLevel != null)
                            {
                                if (!string.IsNullOrEmpty(opening.DoorLevel?.GUID))
                                {
                                    if (!uniqueLevels.ContainsKey(opening.DoorLevel?.GUID))
                                    {
                                        uniqueLevels.Add(opening.DoorLevel?.GUID, opening.DoorLevel);
                                        levels.Add(opening.DoorLevel);
                                    }
                                }
                            }
                        }

                        using (RenameLevel renameLevel = new RenameLevel())
                        {
                            renameLevel.DisplayLevels(levels);

                            // Cancelling the dialog leaves every mark as it was, but the copies
                            // are still shown in the preview grid.
                            if (renameLevel.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                foreach (var opening in openingDocument.Openings)
                                {
                                    if (!string.IsNullOrEmpty(opening.DoorLevel?.GUID))
                                    {
                                        if (!usedIds.ContainsKey(opening.DoorLevel.GUID))
                                            usedIds.Add(opening.DoorLevel.GUID, 1);
                                        else
                                            usedIds[opening.DoorLevel.GUID]++;

                                        // The counter is bumped before the lookup, so numbering
                                        // per level keeps counting even when the dialog returns
                                        // nothing. If a renamed level is found, the opening's
                                        // level name is replaced and Mark becomes the new name
                                        // plus two digits, e.g. "GF01", "GF02"; otherwise Mark is
                                        // just the current level name with no number.
                                        var renamedLevel = renameLevel.GetElement(opening.DoorLevel.GUID);

                                        opening.DoorLevel.Name = renamedLevel == null ? opening.DoorLevel.Name : renamedLevel.Name;
                                        opening.Mark = renamedLevel == null
                                            ? opening.DoorLevel.Name
                                            : $"{renamedLevel.Name}{usedIds[opening.DoorLevel.GUID].ToString().PadLeft(2, '0')}";
                                    }
                                }
                            }
                        }

                        break;

                    // No Level, Door 1, Door 2 etc
                    case 4:
                        foreach (var opening in openingDocument.Openings)
                        {
                            // One counter under the fixed key "1" numbers every opening in list
                            // order: 01, 02, up to 99, then 100.
                            if (!usedIds.ContainsKey("1"))
                            {
                                usedIds.Add("1", 1);
                                opening.Mark = $"{usedIds["1"].ToString().PadLeft(2, '0')}";
                            }
                            else
                            {
                                usedIds["1"]++;
                                opening.Mark = $"{usedIds["1"].ToString().PadLeft(2, '0')}";
                            }
                        }

                        break;

                    // Use the Element ID
                    case 5:
                        foreach (var opening in openingDocument.Openings)
                        {
                            // Mark becomes the text of the element id; no counter is involved.
                            opening.Mark = opening.ElementID.ToString();
                        }

                        break;

                    default:

                        break;
                }

                // For scheme IDs outside 1 to 5 the copies are shown with their marks unchanged.
                this.SetPreviewOpenings(openingDocument.Openings);
            }
            catch (Exception ex)
            {
                ObjectLite.RevitLogger.Log("UpdateMark - btnPreview_Click()", ex);
            }
        }

        /// <summary>
        /// Writes marks to Revit. In normal mode it takes the checked rows of the left grid and
        /// recomputes the chosen scheme itself, without reading the preview grid; in undo mode it
        /// takes the checked preview rows, which already hold the restored marks. After a Yes
        /// confirmation a restore point is stored and saved before any element is written. Because
        /// btnOK has DialogResult OK, a form shown with ShowDialog closes after this handler
        /// returns, whatever the user answered.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                NamingOptions selectedOption = (NamingOptions)this.cbFirstOption.SelectedItem;

                var openingDocument = Extraction.CreateNewOpeningsDocument(ObjectLite.DocumentType.Rename, false, null);

                // Only the ones selected should be copied across
                if (!UndoChanges)
                {
                    // Unlike the preview, rows are taken without an IsDataRow check; a null row is
                    // skipped.
                    foreach (int rowHandle in this.gvOpenings.GetSelectedRows())
                    {
                        var opening = (ObjectLite.Opening)this.gvOpenings.GetRow(rowHandle);

                        if (opening != null)
                        {
                            if (opening is ObjectLite.Opening)
                            {
                                openingDocument.Openings.Add(Utility.CopyObjectValues<ObjectLite.Opening, ObjectLite.Opening>(opening));
                            }
                        }
                    }
                }
                else
                {
                    foreach (int rowHandle in this.gvPreviewOpenings.GetSelectedRows())
                    {
                        var opening = (ObjectLite.Opening)this.gvPreviewOpenings.GetRow(rowHandle);

                        if (opening != null)
                        {
                            openingDocument.Openings.Add(Utility.CopyObjectValues<ObjectLite.Opening, ObjectLite.Opening>(opening));
                        }
                    }
                }

                Dictionary<string, int> usedIDs = new Dictionary<string, int>();

                // Prepare a restore point
                var restoreDocument = Extraction.CreateNewOpeningsDocument(ObjectLite.DocumentType.Rename, false, null);
                // The restore point is copied before any scheme runs. In normal mode it holds the
                // marks as loaded into the left grid; in undo mode it holds the restored marks
                // already present on the preview rows.
                restoreDocument.Openings.AddRange(openingDocument.Openings.Select(restoreOpening => Utility.CopyObjectValues<ObjectLite.Opening, ObjectLite.Opening>(restoreOpening)));

                if (!UndoChanges)
                {
                    switch (selectedOption.ID)
                    {
                        // By Type Mark, T101, T102
                        case 1:
                            foreach (var opening in openingDocument.Openings)
                            {
                                // Unlike the preview, openings without a type mark are skipped
                                // silently instead of prompting; the rest are numbered as in the
                                // preview, e.g. A01, B01, A02.
                                if (string.IsNullOrEmpty(opening.TypeMark))
                                    continue;

                                if (!usedIDs.ContainsKey(opening.TypeMark))
                                {
                                    usedIDs.Add(opening.TypeMark, 1);
                                    opening.Mark = $"{opening.TypeMark}{usedIDs[opening.TypeMark].ToString().PadLeft(2, '0')}";
                                }
                                else
                                {
                                    usedIDs[opening.TypeMark]++;
                                    opening.Mark = $"{opening.TypeMark}{usedIDs[opening.TypeMark].ToString().PadLeft(2, '0')}";
                                }
                            }

                            break;

                        // By level, rm 3.04 PL-B01, rm 3.04 PL-B02
                        case 2:

                            foreach (var opening in openingDocument.Openings)
                            {
                                // Same keying as the preview: a missing level or level GUID counts
                                // under "Unknown" and prints an empty level name.
                                var id = string.IsNullOrEmpty(opening.DoorLevel?.GUID) ? "Unknown" : opening.DoorLevel.GUID;

                                if (!usedIDs.ContainsKey(id))
                                {
                                    usedIDs.Add(id, 1);
                                    opening.Mark = $"{opening.DoorLevel?.Name} {usedIDs[id].ToString().PadLeft(2, '0')}";
                                }
                                else
                                {
                                    usedIDs[id]++;
                                    opening.Mark = $"{opening.DoorLevel?.Name} {usedIDs[id].ToString().PadLeft(2, '0')}";
                                }
                            }

                            break;

                        // Custom Level with Rename.
                        case 3:
                            // No dialog is shown here. Marks use the level name already on the
                            // copied opening plus two digits and no space, so level "L1" gives
                            // "L101", "L102".
                            foreach (var opening in openingDocument.Openings)
                            {
                                if (!string.IsNullOrEmpty(opening.DoorLevel?.GUID))
                                {
                                    if (!usedIDs.ContainsKey(opening.DoorLevel.GUID))
                                    {
                                        usedIDs.Add(opening.DoorLevel.GUID, 1);
                                        opening.Mark = $"{opening.DoorLevel.Name}{usedIDs[opening.DoorLevel.GUID].ToString().PadLeft(2, '0')}";
                                    }
                                    else
                                    {
                                        usedIDs[opening.DoorLevel.GUID]++;
                                        opening.Mark = $"{opening.DoorLevel.Name}{usedIDs[opening.DoorLevel.GUID].ToString().PadLeft(2, '0')}";
                                    }
                                }
                            }

                            break;

                        // No Level, Door 1, Door 2 etc
                        case 4:

                            // Same single-counter numbering as the preview: 01, 02 and onward.
                            foreach (var opening in openingDocument.Openings)
                            {
                                if (!usedIDs.ContainsKey("1"))
                                {
                                    usedIDs.Add("1", 1);
                                    opening.Mark = $"{usedIDs["1"].ToString().PadLeft(2, '0')}";
                                }
                                else
                                {
                                    usedIDs["1"]++;
                                    opening.Mark = $"{usedIDs["1"].ToString().PadLeft(2, '0')}";
                                }
                            }

                            break;

                        // Use the Element ID
                        case 5:
                            foreach (var opening in openingDocument.Openings)
                                opening.Mark = opening.ElementID.ToString();

                            break;

                        default:

                            break;
                    }
                }
                else
                {
                    // Assign the marks to the openings in the reverted document
                    foreach (var opening in openingDocument.Openings)
                    {
                        var tmpOpening = openingDocument.Openings.Find(find =>
                                            find.GUID == opening.GUID
                                        );

                        opening.Mark = tmpOpening.Mark;
                    }
                }

                // The wording depends on the mode; both end in a Yes/No prompt, and No writes
                // nothing to Revit or the project.
                string displayMessage = "You are about to update the Mark parameter on the selected openings in your project." +
                    "\nAfter the changes have been applied, you can undo changes by clicking the Undo button on the bottom left of the screen." +
                    "\n\nPlease confirm you want to continue...";

                if (this.UndoChanges)
                    displayMessage = "You are about to undo the changes made to your project by the rename utility." +
                        "\n\nPlease confirm you want to continue...";

                if (System.Windows.Forms.MessageBox.Show(displayMessage, "Please confirm changes", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Save a restore point
                    this.ProjectDetails.Documents.Add(restoreDocument);
                    // The restore point is added and the project saved before the element writes,
                    // so it exists even if a write below throws and stops the loop.
                    ProjectManagement.SaveProject(this.ProjectDetails, String.Empty, String.Empty);

                    if (!this.UndoChanges)
                        // Because the opening document is extracted from a format that was already done properly, we can use IDs
                        foreach (var opening in openingDocument.Openings)
                        {
                            // Each opening's GUID is passed to Document.GetElement as the
                            // element's unique id. Only the first parameter named Mark is set, and
                            // elements with no such parameter are skipped.
                            var markProperties = new List<Autodesk.Revit.DB.Parameter>(this.RevitDoc.Document.GetElement(opening.GUID).GetParameters("Mark"));

                            if (markProperties.Count > 0)
                                markProperties[0].Set(opening.Mark);
                        }
                    else
                    {
                        foreach (var opening in openingDocument.Openings)
                        {
                            var markProperties = new List<Autodesk.Revit.DB.Parameter>(this.RevitDoc.Document.GetElement(opening.GUID).GetParameters("Mark"));

                            if (markProperties.Count > 0)
                                markProperties[0].Set(opening.Mark);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ObjectLite.RevitLogger.Log("UpdateMark - btnOK_Click()", ex);
            }
        }

        /// <summary>
        /// Prepares an undo without writing. It fetches the latest restore point, re-extracts the
        /// current openings, copies each restore-point mark onto the opening with the same
        /// ElementID and GUID, and shows the result checked in the preview grid. Openings with no
        /// match keep their current mark. UndoChanges is set before extraction, so from then on OK
        /// works from the preview grid even if extraction fails.
        /// </summary>
        private void btnUndo_Click(object sender, EventArgs e)
        {
            try
            {
                var documentToRestoreTo = ProjectManagement.GetLatestRestorePoint(this.RevitDoc, this.ProjectDetails);

                // Without a restore point the form stays in normal mode and nothing is extracted.
                if (documentToRestoreTo == null)
                {
                    System.Windows.Forms.MessageBox.Show("No previous restore point found to revert to.", "No restore points found", System.Windows.Forms.MessageBoxButtons.OK, 
                        System.Windows.Forms.MessageBoxIcon.Error);

                    return;
                }

                this.UndoChanges = true;

                // It is a restore point.  Apply all marks to the openings
                var parameters = PopulateParametersForExtraction();
                ObjectLite.OpeningsDocument returnDocument = new ObjectLite.OpeningsDocument() { ProjectDetails = this.ProjectDetails, NumberOpenings = 0, DocumentDate = DateTime.Now, DocumentType = ObjectLite.DocumentType.Builder };

                using (this.EP = new ExtractionProgress())
                {
                    this.EP.Show(this);

                    // Like InitializeForm, this reads the element set cached under the document
                    // title together with the parameters just repopulated.
                    returnDocument.Openings = Extraction.ExtractOpeningsFromElementsFASTWithParameters(this.RevitDoc.Document, Extraction.DocumentElements[RevitDoc.Document.Title], parameters, EP, null);
                }

                foreach (var opening in returnDocument.Openings)
                {
                    var tmpOpening = documentToRestoreTo.Openings.Find(find => 
                                        find.ElementID == opening.ElementID && find.GUID == opening.GUID
                                    );

                    if (tmpOpening != null)
                        opening.Mark = tmpOpening.Mark;
                }

                if (returnDocument != null) 
                    this.SetPreviewOpenings(returnDocument.Openings);
            }
            catch (Exception ex)
            {
                ObjectLite.RevitLogger.Log("UpdateMark - btnUndo_Click()", ex);
            }
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // This button and the left grid's "Check all" menu item both check every opening;
            // "Uncheck all" clears the selection.
            this.gvOpenings.SelectAll();
        }

        private void checkAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.gvOpenings.SelectAll();
        }

        private void uncheckAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.gvOpenings.ClearSelection();
        }

        private void checkAllToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The preview grid's menu items mirror the left grid's: check every row or clear the
            // selection.
            this.gvPreviewOpenings.SelectAll();
        }

        private void uncheckAllToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.gvPreviewOpenings.ClearSelection();
        }

        private void btnCheckChanges_Click(object sender, EventArgs e)
        {
            // Checks every preview row, so OK in undo mode applies all of them.
            this.gvPreviewOpenings.SelectAll();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Only regenerates the Revit document; the designer keeps this button hidden.
            this.RevitDoc.Document.Regenerate();
        }

        private void UpdateMark_Load(object sender, EventArgs e)
        {
            // All Revit reads run here on Load instead of in the constructor, so constructing the
            // form does no extraction.
            this.InitializeForm();
        }

        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        /// <summary>
        /// Item bound to cbFirstOption: Name is displayed and ID is the value the preview and OK
        /// switches test. The parameterless constructor leaves ID at 0, which matches no case.
        /// </summary>
        private class NamingOptions
        {
            public NamingOptions()
            {
            }

            public NamingOptions(int id, string name)
            {
                ID = id;
                Name = name;
            }

            public int ID { get; set; }

            public string Name { get; set; }
        }
    }
}
