/*
 * Loads an ironmongery specification into the Revit project, either from a local JSON file or from
 * a file downloaded through ServiceClient. Both paths call ImportManager.Initialize, extract the
 * openings, show an OpeningDetails preview, copy ImportManager's documents into ImportedDocument
 * and ImportedHardware, then call CombineImported followed by ImportAndPreviewChanges.
 * CombineImported fills two dictionaries keyed by opening GUID that live as long as the form and
 * are only added to, never cleared. ImportAndPreviewChanges shows ConfirmElementChanges, writes
 * parameters on the checked elements, optionally recolours openings in the active view, and saves
 * the project. The EP field is shared with the NumberDoorsFound and DoorExtracted callbacks so
 * extraction can drive the progress window.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using renrara.Revit.ObjectLibrary;
using renrara.Revit.Plugin.Forms;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLite.Hardware;
using Newtonsoft.Json;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Opening = renrara.Revit.ObjectLite.Opening;
using OpeningsDocument = renrara.Revit.ObjectLite.OpeningsDocument;

namespace renrara.Revit.Plugin
{
    public partial class ImportHardwareOptions : DevExpress.XtraEditors.XtraForm
    {
        internal delegate void DocumentImported(string filename);
        internal delegate void SpecificationDownloaded(string url, string filename);
        /// <summary>
        /// ImportDocument is raised only by btnImport_Click, after the preview and the import step
        /// have returned, with the path of the chosen file.
        /// </summary>
        internal event DocumentImported ImportDocument;
        internal event SpecificationDownloaded DownloadSpecification;

        /// <summary>
        /// Progress window that NumberDoorsFound and DoorExtracted report to; each progress stage
        /// in ImportAndPreviewChanges assigns a new instance here, and the callbacks do nothing
        /// while it is null.
        /// </summary>
        internal ExtractionProgress EP;

        /// <summary>
        /// The document through which the extraction will take place.
        /// </summary>
        internal UIDocument RevitDoc { get; set; }
        /// <summary>
        /// Supplies the parameter names, hardware parameter template and delimiter, highlight flag
        /// and document lists used throughout the import.
        /// </summary>
        internal Project ProjectDetails { get; set; }
        /// <summary>
        /// Set from ImportManager only after the user accepts the preview; CombineImported and
        /// ImportAndPreviewChanges both read these two properties.
        /// </summary>
        internal OpeningsDocument ImportedDocument { get; set; }
        internal HardwareDocument ImportedHardware { get; set; }

        /// <summary>
        /// Opening GUID to the formatted hardware lines of its set; the GUID is later matched
        /// against Revit's Element.UniqueId when writing parameters.
        /// </summary>
        private Dictionary<string, List<string>> _ironmongeryDetails = new Dictionary<string, List<string>>();
        /// <summary>
        /// Opening GUID to the IronmongeryType of the set assigned to it; its keys decide which
        /// elements are offered in ConfirmElementChanges.
        /// </summary>
        private Dictionary<string, string> _hardwareSet = new Dictionary<string, string>();

        /// <summary>
        /// Parameterless constructor; the form then has no Revit document or project until the
        /// overload below is used.
        /// </summary>
        public ImportHardwareOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist before the document and
        /// project are stored.
        /// </summary>
        public ImportHardwareOptions(UIDocument doc, Project proj) : this()
        {
            this.RevitDoc = doc;
            this.ProjectDetails = proj;
        }

        /// <summary>
        /// Method to receive the number of doors found during extraction, so the UI can be updated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void NumberDoorsFound(object sender, EventArgs e)
        {
            if (EP != null)
            {
                // The extractor passes the door count as the sender, so it must be a boxed int or
                // the cast throws.
                EP.SetNumberDoors((int)sender);
            }
        }

        /// <summary>
        /// Method to receive the step notifier from the extraction event handler, so the UI can be updated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoorExtracted(object sender, EventArgs e)
        {
            if (EP != null)
            {
                // Advances the progress window by one step with no label text, one call per
                // extracted door.
                EP.Step(string.Empty);
            }
        }

        /// <summary>
        /// Fetches the list of available specifications, lets the user pick one, downloads and
        /// decodes it to a temporary file, then follows the same preview and import path as
        /// btnImport_Click.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                // The asynchronous call runs on a thread-pool thread and is waited on with Result,
                // so the UI thread blocks until the list arrives.
                var projects = Task.Run(() =>
                {
                    return ServiceClient.GetAvailableSpecifications(Encryption.SerializeAndEncrypt(AccountManagement.RegistrationInfo)).GetAwaiter().GetResult();
                }).Result;

                // Keeps one entry per project name, the one with the highest version. Versions
                // that parse as integers rank by value; anything else ranks as -1 and ties fall
                // back to descending string order, so for versions "2", "10" and "v3" the "10"
                // entry is kept.
                var sortedProjects = GetLatestProjectFile(projects).OrderBy(match => match.ProjectName).ThenBy(match => match.Version).ToList().GroupBy(p => p.ProjectName).Select(g => g.OrderByDescending(p => int.TryParse(p.Version, out int v) ? v : -1).ThenByDescending(p => p.Version).First()).ToList();

                using (SelectSpecification sp = new SelectSpecification(sortedProjects))
                {
                    if (sp.ShowDialog() == DialogResult.OK)
                    {
                        // The dialog can return OK without a real selection, so an empty file name
                        // is rejected here before any download.
                        if (String.IsNullOrEmpty(sp.SelectedFile.FileName))
                        {
                            MessageBox.Show("No file selected", "No File Selected", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        try
                        {
                            // GetTempFileName creates an empty file and returns its path; the
                            // decoded JSON overwrites it below.
                            string tempFile = System.IO.Path.GetTempFileName();

                            var fileDL = Task.Run(() =>
                            {
                                return ServiceClient.GetSpecificationFile(Encryption.SerializeAndEncrypt(AccountManagement.RegistrationInfo), Encryption.Encrypt(sp.SelectedFile.FileName)).GetAwaiter().GetResult();
                            }).Result;

                            // A zero-length response stops the download with a warning and leaves
                            // the form open.
                            if (fileDL.Length == 0)
                            {
                                MessageBox.Show("An empty file was downloaded.", "Empty File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            string receivedJSONString = Encoding.UTF8.GetString(fileDL);

                            //The service sends the document base 64 encoded, so decode it back to the actual JSON.
                            string decodedDocument = Encoding.UTF8.GetString(Convert.FromBase64String(receivedJSONString));
                            // The decoded text is written to disk because
                            // ImportManager.ExtractOpeningsFromFile takes a file path, not a
                            // string.
                            System.IO.File.WriteAllText(tempFile, decodedDocument);

                            // Initialize has to run before ExtractOpeningsFromFile so the
                            // extraction works against the current project and document.
                            ImportManager.Initialize(ProjectDetails, RevitDoc);

                            // A false result ends the handler silently, leaving the form open with
                            // nothing stored.
                            if (!ImportManager.ExtractOpeningsFromFile(tempFile, true, true)) { return; }

                            // Preview dialog over ImportManager's documents, relabelled so its
                            // save button reads Import.
                            using (OpeningDetails d = new OpeningDetails(this.RevitDoc, ImportManager.ImportedDocument, ImportManager.ImportedHardware))
                            {
                                d.CanChangeFormText = false;
                                d.Text = "Preview Import";
                                d.SaveChangesButtonText = "Import";

                                d.IsDoorCommentsHidden = true; //Hide button for configuring comments - not needed.
                                d.MoveCloseButtonToPreviewPosition(true);

                                // Cancelling the preview returns before ImportedDocument or
                                // ImportedHardware are set, so nothing is written to the model.
                                if (d.ShowDialog() == DialogResult.Cancel)
                                {
                                    return;
                                }

                                // These must be copied before CombineImported, which reads
                                // ImportedDocument and ImportedHardware rather than ImportManager.
                                ImportedDocument = ImportManager.ImportedDocument;
                                ImportedHardware = ImportManager.ImportedHardware;
                                CombineImported(true);
                                ImportAndPreviewChanges();
                            }

                            // Setting DialogResult on the modal form closes it; this happens
                            // whenever ImportAndPreviewChanges returns, including after the user
                            // cancelled its confirmation dialog.
                            this.DialogResult = DialogResult.OK;
                        }
                        catch (Exception ex)
                        {
                            // Errors from the download, decoding, extraction or import are logged,
                            // shown to the user and close the form with Cancel.
                            RevitLogger.Log("DownloadSpecification()", ex);
                            MessageBox.Show("An error occurred while downloading the specification.\nError:\n" + ex.Message, "Error downloading Specification", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.DialogResult = DialogResult.Cancel;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors while listing specifications or showing the selection dialog are logged
                // only, with no message, and the form closes with Cancel.
                RevitLogger.Log("SelectSpecification()", ex);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Get the latest versions of the specification file available to download.
        /// </summary>
        /// <param name="files"></param>
        internal List<SpecificationFile> GetLatestProjectFile(List<string> files)
        {
            // Parses each name by dropping its first 33 and last 5 characters and splitting the
            // rest at its last hyphen. For a 33-character prefix followed by "Tower-B-12.json"
            // this yields project "Tower-B" and version "12". Each name must be at least 38
            // characters or Remove throws.
            List<SpecificationFile> SpecificationFiles = new List<SpecificationFile>();
            
            foreach(string specification in files)
            {
                string tempString = specification.Remove(0, 33);

                tempString = tempString.Remove(tempString.Length - 5);

                var tInt = tempString.LastIndexOf("-");

                // Names with no hyphen after trimming are skipped, so they never appear in the
                // selection list.
                if (tInt != -1)
                {
                    var version = tempString.Substring(tInt + 1);
                    tempString = tempString.Remove(tInt);
                    SpecificationFiles.Add(new SpecificationFile
                    {
                        FileName = specification,
                        ProjectName = tempString,
                        Version = version
                    });
                }
            }

            return SpecificationFiles;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The button also has DialogResult Cancel in the designer, so closing here reports
            // Cancel to the caller.
            this.Close();
        }

        /// <summary>
        /// Lets the user pick a local JSON file and runs the same extract, preview and import
        /// sequence as the download path, without any temporary file.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            using (var fileDialog = new OpenFileDialog())
            {
                fileDialog.Filter = "All JSON documents|*.json";
                fileDialog.FilterIndex = 0;
                // Personal resolves to the user's Documents folder.
                fileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    ImportManager.Initialize(ProjectDetails, RevitDoc);

                    // A false result ends the handler without closing the form or raising
                    // ImportDocument.
                    if (!ImportManager.ExtractOpeningsFromFile(fileDialog.FileName, true, true)) { return; }

                    using (OpeningDetails d = new OpeningDetails(this.RevitDoc, ImportManager.ImportedDocument, ImportManager.ImportedHardware))
                    {
                        d.CanChangeFormText = false;
                        d.Text = "Preview Import";
                        d.SaveChangesButtonText = "Import";

                        d.IsDoorCommentsHidden = true; //Hide button for configuring comments - not needed.
                        d.MoveCloseButtonToPreviewPosition(true);

                        // Cancelling the preview stores nothing and keeps this form open.
                        if (d.ShowDialog() == DialogResult.Cancel)
                        {
                            return;
                        }

                        ImportedDocument = ImportManager.ImportedDocument;
                        ImportedHardware = ImportManager.ImportedHardware;
                        CombineImported(true);
                        ImportAndPreviewChanges();
                    }

                    // Raised whether or not the user accepted the changes in
                    // ConfirmElementChanges, since that method reports cancellation only by its
                    // own message box.
                    ImportDocument?.Invoke(fileDialog.FileName);
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// For each hardware set, finds the openings whose HardwareSetNo equals the set's
        /// IronmongeryType, formats the set's hardware, and stamps it onto those openings and into
        /// the two GUID dictionaries. Passing false does nothing.
        /// </summary>
        private void CombineImported(bool execute)
        {
            if (!execute) { return; }
            List<string> ironmongery = new List<string>();

            // The ironmongery list is recreated per set, so every opening of one set shares the
            // same list instance.
            foreach (HardwareSet hs in ImportedHardware.HardwareSets)
            {
                ironmongery = new List<string>();

                //Get the openings which this hardware set applies to.
                var specifiedOpenings = ImportedDocument.Openings.FindAll(op => !String.IsNullOrEmpty(op.HardwareSetNo) && op.HardwareSetNo.Equals(hs.IronmongeryType));

                // Doors is rebuilt on every run, holding element IDs as strings;
                // ImportAndPreviewChanges tests membership against this list.
                hs.Doors = new List<string>();

                //First lets get the default set across
                string s = string.Empty;
                // Each hardware item is formatted with the project's template and delimiter; s
                // joins them with a newline after each, so items A and B give "A", newline, "B",
                // newline.
                foreach (Hardware h in hs.DoorHardware)
                {
                    // Items with a null Code are left out of both the text and the list.
                    if (h.Code == null) { continue; }//Escape if the Hardware code is null i.e. someone has entered NULL into the json comment field/prop

                    s += h.ToString(ProjectDetails.ParameterTemplate, ProjectDetails.ParameterDelimiter) + Environment.NewLine;
                    ironmongery.Add(h.ToString(ProjectDetails.ParameterTemplate, ProjectDetails.ParameterDelimiter));
                }

                //Now apply the default to each opening.
                foreach (Opening op in specifiedOpenings)
                {
                    // Openings without a GUID still get their set and text below but are never
                    // added to the dictionaries, so they are not offered for parameter writing.
                    if (!String.IsNullOrEmpty(op.GUID))
                    {
                        // The first set to claim a GUID keeps it; later sets, or later imports on
                        // the same form, never replace an existing entry.
                        if (!_ironmongeryDetails.ContainsKey(op.GUID))
                        {
                            _ironmongeryDetails.Add(op.GUID, ironmongery);
                        }

                        if (!_hardwareSet.ContainsKey(op.GUID))
                        {
                            _hardwareSet.Add(op.GUID, hs.IronmongeryType);
                        }
                    }

                    // The element ID is stored as a string so later checks can compare against
                    // op.ElementID.ToString().
                    hs.Doors.Add(op.ElementID.ToString());

                    op.HardwareSetNo = hs.IronmongeryType;
                    // The opening carries the full joined text, while the dictionary above carries
                    // the separate lines.
                    op.DoorIronmongery = s;
                    op.HardwareSet = hs;
                }
            }
        }

        /// <summary>
        /// Writes the door link, comments, hardware set and ironmongery parameters of one Revit
        /// element, taking values from the opening whose ElementID matches and from the two
        /// GUID-keyed dictionaries. Null or deleted elements are ignored.
        /// </summary>
        private void ApplyIronmongeryDetailsToElement(Autodesk.Revit.DB.Element revitElement, Dictionary<string, string> hardwareSet, Dictionary<string, List<string>> ironmongeryDetails)
        {
            if (revitElement == null || !revitElement.IsValidObject) { return; }

            try
            {
                // GetParameters can return several parameters with the same name; only the first
                // of each list is written.
                List<Parameter> ironmongeryTypes = new List<Parameter>(revitElement.GetParameters(ProjectDetails.HardwareSetParameterName));
                List<Parameter> ironmongery = new List<Parameter>(revitElement.GetParameters(ProjectDetails.IronmongeryParameterName));
                List<Parameter> doorLink = new List<Parameter>(revitElement.GetParameters(ProjectDetails.DoorLinkParameterName));
                // The comments parameter is looked up by a fixed name rather than one taken from
                // the project settings.
                List<Parameter> renraraComments = new List<Parameter>(revitElement.GetParameters("renrara Comments"));



                // Each parameter is written in its own try block, so a failure on one, such as
                // index 0 throwing when the element lacks that parameter, is logged and the
                // remaining ones are still tried.
                try
                {
                    if (doorLink != null)
                    {
                        //Check the opening document for the element
                        Opening o = ImportedDocument.Openings.Find(match => match.ElementID == revitElement.Id.Value);

                        // An empty DoorURL leaves any existing link value unchanged.
                        if (o != null && !String.IsNullOrEmpty(o.DoorURL))
                        {
                            doorLink[0].Set(o.DoorURL);
                        }
                    }
                }
                catch (Exception ex)
                {

                    RevitLogger.Log("Error Setting Door Link Parameter", ex);
                }

                try
                {
                    if (renraraComments != null)
                    {
                        //Check the opening document for the element
                        Opening o = ImportedDocument.Openings.Find(match => match.ElementID == revitElement.Id.Value);

                        // Empty comments leave the parameter's current value in place.
                        if (o != null && !String.IsNullOrEmpty(o.Comments))
                        {
                            renraraComments[0].Set(o.Comments);
                        }
                    }
                }
                catch (Exception ex)
                {

                    RevitLogger.Log("Error Setting renrara Comment Parameter", ex);
                }

                try
                {
                    // The dictionary is keyed by opening GUID, which is compared directly with the
                    // element's UniqueId.
                    if (hardwareSet.ContainsKey(revitElement.UniqueId) && ironmongeryTypes != null && ironmongeryTypes.Count > 0)
                    {
                        string ironmongeryType = hardwareSet[revitElement.UniqueId];
                        ironmongeryTypes[0].Set(ironmongeryType);
                        RevitLogger.LogInfo(Environment.NewLine + "Applying Ironmongery type: " + ironmongeryType + " to Element [" + revitElement.UniqueId + "]");
                    }
                }
                catch (Exception ex)
                {

                    RevitLogger.Log("Error Setting Ironmongery Type Parameter", ex);
                }

                try
                {
                    // The lines are joined with a newline after each one, the same layout
                    // CombineImported gives DoorIronmongery.
                    if (ironmongeryDetails.ContainsKey(revitElement.UniqueId) && ironmongery != null && ironmongery.Count > 0)
                    {
                        string fullIronmongery = string.Empty;

                        foreach (string s in ironmongeryDetails[revitElement.UniqueId])
                        {
                            fullIronmongery += s.ToString() + Environment.NewLine;
                        }

                        ironmongery[0].Set(fullIronmongery);
                        RevitLogger.LogInfo(Environment.NewLine + "Applying Hardware Set information" + Environment.NewLine + fullIronmongery + " on Element [" + revitElement.UniqueId + "]" + Environment.NewLine);
                    }
                }
                catch (Exception ex)
                {

                    RevitLogger.Log("Error Setting Hardware Set Information Parameter", ex);
                }
            }
            catch (Exception ex)
            {
                // Failures outside the individual parameter blocks are logged and also written as
                // two audit entries, the message and the stack trace.
                RevitLogger.Log("ApplyIronmongeryDetailsToElement()", ex);


                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "ERROR: Apply Ironmongery to Element - MSG - "+ ex.Message);
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "ERROR: Apply Ironmongery to Element - STACK - " + ex.StackTrace);

            }
        }

        /// <summary>
        /// This method will take in the specified openings, and check certain criteria, then apply the changes to the openings.
        /// As the user is specifying a new document, we will pass the imported Hardware document through, to check if any sets have
        /// no doors and then check if all openings are in the specified sets. Both must be done since if a set has no doors (i.e. the
        /// document was specified previously, but now some sets have no doors) we would need to confirm that they want those sets to
        /// be affected. The same applies for openings not being in a set. This is done via the prompt automatically, but there may be
        /// a case where it detects that an opening is not in a set, but then because the hardware document is null, it won't check 
        /// that no sets have doors.  We don't want the user to get overwhelmed, but if those conditions are valid, then the prompt can
        /// be triggered.
        /// </summary>
        private void ImportAndPreviewChanges()
        {
            // Works out whether the import leaves openings without a set or sets without openings,
            // rebuilds each opening's set from the GUID dictionaries, asks the user to confirm,
            // writes the parameters, optionally highlights openings and saves the project.
            List<Element> elements = new List<Element>();
            OpeningsDocument newOpeningsDocument = ImportedDocument;

            try
            {
                // Without a hardware document the method returns without any prompt or message.
                if (ImportedHardware == null) return;
                RevitLogger.LogInfo("Import seems to have worked. Looping through hardware sets.");
                bool promptForMore = false;
                bool promptForLess = false;
                bool doorExists = false;

                // promptForMore becomes true when any set has no doors, promptForLess when an
                // opening belongs to no set. The loop stops at the first unassigned opening, since
                // both flags are then as set as they will get from later openings.
                foreach (Opening op in newOpeningsDocument.Openings)
                {
                    doorExists = false;
                    foreach (HardwareSet hs in ImportedHardware.HardwareSets)
                    {
                        //Prompt to see if all these openings are allocated to a hardware set.
                        if (hs.Doors.Count == 0)
                        {
                            promptForMore = true;
                        }

                        if (hs.Doors.Contains(op.ElementID.ToString()))
                        {
                            doorExists = true;
                        }
                    }

                    if (!doorExists)
                    {
                        promptForLess = true;
                    }

                    if (promptForLess)
                    {
                        break;
                    }
                }

                // Builds the elements offered for confirmation from the GUID keys, skipping
                // duplicates and GUIDs that do not resolve to an element in the host document.
                foreach (KeyValuePair<string, string> hardware in _hardwareSet)
                {
                    if (elements.Find(el => el.UniqueId == hardware.Key) == null)
                    {
                        Autodesk.Revit.DB.Element e = RevitDoc.Document.GetElement(hardware.Key);

                        if (e != null)
                        {
                            elements.Add(e);
                        }
                    }

                    var op = newOpeningsDocument.Openings.Find(x => x.GUID == hardware.Key);

                    if (op != null)
                    {
                        // hs is null when no set carries this type, and the opening then keeps the
                        // type name with no set object.
                        var hs = ImportedHardware.HardwareSets.Find(match => match.IronmongeryType == hardware.Value);

                        op.HardwareSet = hs;
                        op.HardwareSetNo = hardware.Value;

                        if (_ironmongeryDetails.ContainsKey(hardware.Key))
                        {
                            // The text is cleared before rebuilding so repeated runs do not append
                            // to text from a previous pass.
                            op.DoorIronmongery = string.Empty;

                            foreach (string s in _ironmongeryDetails[hardware.Key])
                            {
                                op.DoorIronmongery += s + Environment.NewLine;
                            }
                        }
                    }
                }

                // The confirmation dialog receives the resolved elements, the dictionaries and
                // every opening; parameter writing below uses the dialog's copies of the
                // dictionaries, not the fields.
                using (ConfirmElementChanges cec = new ConfirmElementChanges(RevitDoc, ProjectDetails, elements, null, newOpeningsDocument))
                {
                    cec.IronmongeryDetails = _ironmongeryDetails;
                    cec.HardwareSet = _hardwareSet;
                    cec.AllOpenings = newOpeningsDocument.Openings;

                    // Cancel returns before anything is written to the model or the project.
                    if (cec.ShowDialog() == DialogResult.Cancel)
                    {
                        RevitLogger.LogInfo("User has chosen to reject the changes proposed by renrara. Rolling back...");
                        MessageBox.Show("You have cancelled the import of the Ironmongery details to your project.\n\nNo changes will be made.", "Import Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    RevitLogger.LogInfo("User has chosen to accept the changes proposed by renrara. Implementing...");

                    Dictionary<string, ElementSet> dr = new Dictionary<string, ElementSet>();
                    List<Element> ce = cec.GetCheckedItems();

                    // First throws when no checked element passes the test, including an empty
                    // list, which ends in the outer catch's error message.
                    if (ce.First(match => match.GroupId != null) != null)
                    {
                        var linkedModels = ObjectLibrary.Helper.ListAllLinkedDocuments(RevitDoc.Application, RevitDoc.Document);

                        // First progress stage: groups the checked elements by the UniqueId of
                        // their Revit group, looking in the host document and then in each linked
                        // document until the group is found.
                        using (EP = new ExtractionProgress())
                        {
                            try
                            {
                                // The wait cursor is restored in the finally block even if
                                // grouping throws.
                                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                                EP.Show();
                                EP.Text = "Determining changes which need to be applied to your project...";
                                EP.SetLabel("Checking for groups / collecting items");
                                EP.SetNumberDoors(ce.Count, "Determining changes which need to be applied...");

                                foreach (Element e in ce)
                                {
                                    Element group = null;
                                    group = RevitDoc.Document.GetElement(e.GroupId);

                                    if (group == null && linkedModels.Count > 0)
                                    {
                                        foreach (Document linkedDoc in linkedModels)
                                        {
                                            group = linkedDoc.GetElement(e.GroupId);

                                            if (group != null) { break; }
                                        }
                                    }

                                    if (group != null)
                                    {
                                        if (!dr.ContainsKey(group.UniqueId))
                                        {
                                            dr.Add(group.UniqueId, new ElementSet());
                                        }

                                        dr[group.UniqueId].Insert(e);

                                    }

                                    EP.Step(string.Empty);
                                }
                            }
                            finally
                            {
                                this.Cursor = System.Windows.Forms.Cursors.Default;
                            }
                        }
                    }

                    // Second progress stage: writes the parameters on each non-null checked
                    // element, one step per element.
                    using (EP = new ExtractionProgress())
                    {
                        EP.Show();
                        EP.Text = "Updating the openings on your project...";
                        EP.SetLabel("Updating the openings with the Ironmongery Details shown earlier");
                        EP.SetNumberDoors(ce.Count);

                        foreach (Element e in ce)
                        {
                            if (e != null)
                            {
                                ApplyIronmongeryDetailsToElement(e, cec.HardwareSet, cec.IronmongeryDetails);
                                EP.Step("Applying ironmongery details to Element");
                            }
                        }
                    }

                    ProjectManagement.GetLatestHardwareDocument(ProjectDetails);

                    //Add additional hardware information to the imported document.
                    //If there were openings which were not accounted for, then
                    //the user had to suggest additional changes. Thus, we need to 
                    //add this to our imported file so we can preempt any further changes.
                    if (promptForLess || promptForMore)
                    {
                        // Appends each confirmed element's Id to the Doors list of the set with
                        // matching type, the same string format CombineImported uses; types not
                        // found among the sets are skipped.
                        foreach (KeyValuePair<string, string> details in cec.HardwareSet)
                        {
                            var index = ImportedHardware.HardwareSets.FindIndex(x => x.IronmongeryType == details.Value);

                            if (index > -1)
                            {
                                if (ImportedHardware.HardwareSets[index].Doors == null)
                                {
                                    ImportedHardware.HardwareSets[index].Doors = new List<string>();
                                }

                                Element e = RevitDoc.Document.GetElement(details.Key);

                                if (e != null)
                                {
                                    ImportedHardware.HardwareSets[index].Doors.Add(e.Id.Value.ToString());
                                }
                            }
                        }

                        // Stamps the hardware document with the current local time so the saved
                        // copy shows it was changed during import.
                        ImportedHardware.RevisionDate = DateTime.Now.ToString();
                    }

                    // Red marks openings without ironmongery text, green those with it; both
                    // colours apply to projection and cut lines.
                    OverrideGraphicSettings og = new OverrideGraphicSettings();
                    og.SetProjectionLineColor(new Color(255, 0, 0));//Red
                    og.SetCutLineColor(new Color(255, 0, 0));//Red

                    OverrideGraphicSettings innerGraphic = new OverrideGraphicSettings();
                    innerGraphic.SetProjectionLineColor(new Color(0, 255, 0));//Green
                    innerGraphic.SetCutLineColor(new Color(0, 255, 0));//Green

                    // Highlighting re-extracts every opening from the model, with DoorExtracted
                    // and NumberDoorsFound driving the progress window through EP.
                    if (ProjectDetails.OpeningsHighlighted)
                    {
                        OpeningsDocument projectOpenings = null;

                        using (EP = new ExtractionProgress())
                        {
                            EP.Show();
                            EP.Text = "Updating the highlighted openings on your project...";
                            EP.SetLabel("Setting highlights on openings to show which have been specified.");

                            projectOpenings = new renrara.Revit.ObjectLibrary.OpeningsDocument(RevitDoc, ProjectDetails, new EventHandler(DoorExtracted), new EventHandler(NumberDoorsFound));
                        }

                        if (projectOpenings != null)
                        {
                            foreach (Opening o in projectOpenings.Openings)
                            {
                                // Each opening is resolved by GUID in the host document, and
                                // overrides apply only to the active view.
                                ElementId elementID = RevitDoc.Document.GetElement(o.GUID).Id;

                                if (!String.IsNullOrEmpty(o.DoorIronmongery))
                                {
                                    RevitDoc.Document.ActiveView.SetElementOverrides(elementID, innerGraphic);
                                }
                                else
                                {
                                    RevitDoc.Document.ActiveView.SetElementOverrides(elementID, og);
                                }
                            }
                        }
                    }

                    // The project keeps just the imported hardware document, replacing any earlier
                    // ones, while the openings document is appended to its list before saving.
                    ProjectDetails.HardwareSets.Clear();
                    ProjectDetails.HardwareSets.Add(ImportedHardware);
                    ProjectDetails.Documents.Add(newOpeningsDocument);

                    ProjectManagement.SaveProject(ProjectDetails);
                    MessageBox.Show("Successfully imported the Ironmongery details to your project.", "Import Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Any failure in the import is logged and shown, and the project is not saved by
                // this method.
                RevitLogger.Log("Import and Preview Changes", ex);
                MessageBox.Show("An error occurred while importing the Ironmongery details to your project.\nError:\n" + ex.Message, "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
