/*
 * Guides the user through manually associating hardware sets with door openings and then writes
 * the chosen sets into Revit element parameters. Execute runs a fixed sequence: state and access
 * checks, fetching and showing a disclaimer, refreshing openings through Extraction with a
 * progress window, and an options dialog. All later edits happen inside one Revit transaction: it
 * creates the detail parameters if they are missing, runs the mapping dialog, finds the matching
 * elements in the host or linked documents, asks for confirmation, and applies each opening's set
 * through ApplyRecommendedIronmongeryDetailsToElement. The project is saved before the transaction
 * commits, and every cancel inside the transaction rolls it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using Opening = renrara.Revit.ObjectLite.Opening;
using RevitHelper = renrara.Revit.ObjectLibrary.RevitHelper;
using OpeningsDocument = renrara.Revit.ObjectLite.OpeningsDocument;
using Helper = renrara.Revit.ObjectLibrary.Helper;
using renrara.Revit.ObjectLite.Hardware;
using renrara.Revit.ObjectLibrary;
using renrara.Revit.Plugin.Forms;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace renrara.Revit.Plugin.Commands
{
    /// <summary>
    /// Manual transaction mode means Revit opens no transaction for this command, so Execute must
    /// create, commit and roll back its own Transaction.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.NoCommandData)]
    class HardwareApplication : IExternalCommand
    {
        /// <summary>
        /// Progress window used by the two event handlers below; both call it through the
        /// null-conditional operator, so they do nothing while it is null.
        /// </summary>
        private ExtractionProgress _EP;
        /// <summary>
        /// The Application API object from Revit.
        /// </summary>
        internal UIApplication RevitApp { get; set; }

        /// <summary>
        /// The document API object from Revit.
        /// </summary>
        internal UIDocument RevitDoc { get; set; }

        /// <summary>
        /// Replaced on each Execute and readable from anywhere in the assembly, so other code sees
        /// the Extraction from the most recent run.
        /// </summary>
        internal static Extraction Extraction { get; private set; }

        /// <summary>
        /// The door count is passed as the sender and unboxed to int. Because of the
        /// null-conditional call, the cast is only evaluated when _EP is set; in that case a
        /// non-int sender throws.
        /// </summary>
        public void NumberDoorsFound(object sender, EventArgs e)
        {
            _EP?.SetNumberDoors((int)sender);
        }

        /// <summary>
        /// Advances the progress window by one step with an empty label, once per extracted door.
        /// </summary>
        public void DoorExtracted(object sender, EventArgs e)
        {
            _EP?.Step("");
        }


        /// <summary>
        /// Execute will be called when the toolbar button is clicked.
        /// </summary>
        /// <param name="commandData">ExternalCommandData object.</param>
        /// <param name="message">Used to display any error messages directly back to the user.</param>
        /// <param name="elements">Not used.</param>
        /// <returns>Success or Failure depending on the outcome.</returns>
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Assign the document properties to easier to use local variables.
            RevitApp = commandData.Application;
            RevitDoc = RevitApp.ActiveUIDocument;

            // Logged before any check, so every invocation is recorded, including ones later
            // cancelled.
            RevitLogger.LogInfo("Manual Hardware command has been executed.");

            //Check Project Version and is Moved, Dismiss if true
            if (renraraPlugin.CheckProjectState(commandData) == Result.Cancelled)
                return Result.Cancelled;

            // The command is gated on the Import function; a Failed or Cancelled result goes
            // straight back to Revit, and any other result continues.
            Result accessResult = AccessManagement.AllowCommand(FunctionDefinition.Import);
            if (accessResult == Result.Failed || accessResult == Result.Cancelled)
                return accessResult;
            // Audit failures, such as missing registration info, are swallowed so that auditing
            // never blocks the command.
            try
            {
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Manual Hardware command has been executed.");
            }
            catch { }

            // This is the existing project that we've read in.  We'll use this to compare to the latest project
            Project ExistingProject = ProjectManagement.InitializeProject(RevitDoc);

            // These are going to be the updated changes.  We'll use this to write 
            // the result and update the existing project with these changes.
            Project UpdatedProject = ProjectManagement.InitializeProject(RevitDoc);

            // Check if Project Name has changed with User, to stop accidentally naming project wrong
            if (ProjectManagement.ProjectNameWarningVisual(UpdatedProject))
            {
                // Cancelling here returns before anything is shown or written.
                return Result.Cancelled;
            }

            // Extraction is built from ExistingProject, while every later change goes to
            // UpdatedProject, so the two project instances stay separate.
            Extraction = new Extraction(RevitApp, RevitDoc, ExistingProject, false);
            List<Category> FamiliesToExport = new List<Category>();

            //try to open the Manual Hardware Disclaimer, or try to retrieve it from the website. If not, the error is logged.
            string filename = System.IO.Path.Combine(Files.AssemblyDirectory, "ManualHardwareDisclaimer.docx");
            // The whole fetch is inside this try, so a failed lookup or download is only logged
            // and the disclaimer dialog is still shown.
            try
            {
                // A download is only attempted when the file is absent; an existing local copy is
                // never refreshed.
                if (File.Exists(filename) == false)
                {
                    // The country list is only consulted when the registration has no file URL
                    // yet; a URL found there is stored on RegistrationInfo for later runs in this
                    // session.
                    if (string.IsNullOrEmpty(AccountManagement.RegistrationInfo.FileURL))
                    {
                        List<Country> lstCountries = null;
                        if (lstCountries == null || lstCountries.Count == 0)
                        {
                            // Blocks on the asynchronous call; a failure surfaces through .Result
                            // as an exception and lands in the catch below.
                            lstCountries = Task.Run(() => ServiceClient.GetCountries()).Result;
                        }
                        if (lstCountries != null)
                        {
                            // A country matches only when both its index and its code equal the
                            // registration's; with no match the index is -1, FileURL stays empty
                            // and no download happens.
                            var intIndex = lstCountries.FindIndex(match => (match.CountryIdx == AccountManagement.RegistrationInfo?.CountryIdx && match.CountryCode == AccountManagement.RegistrationInfo?.CountryCode));
                            if (intIndex > -1)
                                AccountManagement.RegistrationInfo.FileURL = lstCountries[intIndex].FileURL;
                        }
                    }
                    // The file name is appended to FileURL with no separator, so a base ending in
                    // "/" gives base/ManualHardwareDisclaimer.docx.
                    if (!string.IsNullOrEmpty(AccountManagement.RegistrationInfo.FileURL))
                    {
                        // The download result is discarded; the call blocks until the file has
                        // been written or the call has failed.
                        var result = Task.Run(() => ServiceClient.DownloadCurrent(AccountManagement.RegistrationInfo?.FileURL + "ManualHardwareDisclaimer.docx", filename)).Result;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here are logged only.
                RevitLogger.Log("Error while retrieving ManualHardwareDisclaimer.docx", ex);
            }
            

            // Only Cancel aborts, and it does so before any transaction exists; any other dialog
            // result continues.
            using (ManualHardwareDisclaimer mhd = new ManualHardwareDisclaimer())
            {
                if (mhd.ShowDialog() == DialogResult.Cancel) return Result.Cancelled;
            }

            // May be null if no hardware import exists; this is checked at the null check further
            // down, after the next two dialogs.
            HardwareDocument CurrentHardwareDoc = ProjectManagement.GetLatestHardwareDocument(UpdatedProject);
            OpeningsDocument CurrentOpeningsDoc = null;
            // The progress maximum is the number of elements Extraction holds under the active
            // document's title.
            using (ExtractionProgress ep = new ExtractionProgress(Extraction.DocumentElements[RevitDoc.Document.Title].Count))
            {
                ep.SetLabel("Refreshing Openings from your project...");
                ep.Show();
                // The callback steps the progress window once per refreshed opening; it captures
                // ep, so it is only valid inside this using block.
                CurrentOpeningsDoc = Extraction.CreateNewOpeningsDocument(DocumentType.Openings, true, delegate (object sender, EventArgs e)
                {
                    ep.Step("Refreshing opening");
                });
            }

            // hmo: true together with DisplayAsOpeningOptions configures the dialog for openings
            // before it is shown.
            using (ExportOptions clsExportOption = new ExportOptions(RevitDoc, UpdatedProject, hmo: true))
            {
                RevitHelper.SetActiveScreen(UpdatedProject, clsExportOption);

                clsExportOption.DisplayAsOpeningOptions();
                if (clsExportOption.ShowDialog() == DialogResult.OK)
                {
                    // The selection is read and discarded; only the choice between OK and cancel
                    // affects the flow.
                    _ = clsExportOption.Selected;
                }
                else
                {
                    return Result.Cancelled;
                }
            }
            // Runs after the dialogs, so a project with no import reaches this warning only after
            // the disclaimer and options have been accepted.
            if (UpdatedProject == null || CurrentHardwareDoc == null || CurrentOpeningsDoc == null)
            {
                MessageBox.Show("There are no hardware or opening documents for this project. Manual Hardware Association cannot be shown without first doing an import of Hardware from renrara.", "No Import found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return Result.Cancelled;
            }
            //Get Current Renrara Details
            using (Transaction t = new Transaction(RevitDoc.Document))
            {
                // One transaction covers parameter creation and all element writes, so a cancel at
                // any later dialog also undoes newly created details.
                t.Start("renraraTrans");
                try
                {
                    // Categories are restricted to openings and lock-door openings before detail
                    // parameters are checked or created.
                    List<Category> categories = RevitHelper.ConvertLongCategoriesToObject(UpdatedProject, RevitDoc, openingFilter: true, onlyLockDoorOpenings: true);
                    if (!RevitHelper.RenraraDetailsExist(RevitDoc.Document, RevitDoc.Document.Application, categories, UpdatedProject))
                    {
                        RevitLogger.LogInfo("renrara Details do not exist - creating");
                        string errorMessage = string.Empty;
                        // errorMessage is filled by reference on failure and shown to the user,
                        // and the transaction is rolled back before returning Failed.
                        if (!RevitHelper.CreateRenraraDetails(RevitDoc.Document, RevitDoc.Application.Application, categories, UpdatedProject, ref errorMessage, "", "", "", "", ""))
                        {
                            RevitLogger.LogInfo($"Unable to create renrara details on the project. {errorMessage}");
                            Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, $"ERROR: Unable to create renrara details on the project.");
                            MessageBox.Show($"Unable to create renrara details on the project.\n\n{errorMessage}", "Unknown error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            t.RollBack();
                            return Result.Failed;
                        }
                    }
                    else
                    {
                        RevitLogger.LogInfo("renrara details already exist on the project.");
                    }

                    // The mapping dialog runs while the transaction is open, so any model edits it
                    // makes are subject to the rollbacks below.
                    using (ManualHardwareApplication mha = new ManualHardwareApplication(UpdatedProject, CurrentHardwareDoc, CurrentOpeningsDoc, RevitDoc))
                    {
                        RevitHelper.SetActiveScreen(UpdatedProject, mha);
                        // Only Cancel rolls back; any other result is treated as accepting the
                        // mapping.
                        if (mha.ShowDialog() == DialogResult.Cancel)
                        {
                            t.RollBack();
                            return Result.Cancelled;
                        }

                        // So by this point it's been mapped, but the actual values are in open - just need to be saved at this point.
                        foreach (Opening item in mha.UpdatedOpenings)
                        {
                            // Replacement is matched by ElementID and FindIndex takes the first
                            // hit; updated openings with no matching ElementID are dropped.
                            int intIndex = CurrentOpeningsDoc.Openings.FindIndex(match => match.ElementID == item.ElementID);
                            if (intIndex > -1)
                            {
                                CurrentOpeningsDoc.Openings[intIndex] = item;
                            }
                        }
                        // From here the local reference points at the hardware document as edited
                        // by the dialog.
                        CurrentHardwareDoc = mha.HardwareDocument;

                        List<Autodesk.Revit.DB.Element> matchedElements = new List<Autodesk.Revit.DB.Element>();

                        // Linked documents are searched only when the project has export
                        // documents; a null ExportDocuments gives null > 0, which is false.
                        bool blFromLinks = UpdatedProject.ExportDocuments?.Count > 0;
                        List<Autodesk.Revit.DB.Document> linkedDocs = Helper.ListAllLinkedDocuments(RevitApp, RevitDoc.Document);
                        //Check which opening guids exist within model
                        Dictionary<string,string> dictAssignedHwSets = new Dictionary<string, string>();
                        Dictionary<string,List<string>> dictIronmongerySets = new Dictionary<string, List<string>>();
                        foreach (Opening op in mha.UpdatedOpenings)
                        {
                            // Openings without a GUID cannot be looked up and are skipped.
                            if (!string.IsNullOrEmpty(op.GUID))
                            {
                                // Skips an opening whose element is already matched with the same
                                // id and unique id, so the list holds each element once.
                                if (matchedElements.FindIndex(match => match.Id.Value == op.ElementID && match.UniqueId == op.GUID) <= -1)
                                {
                                    try
                                    {
                                        // GetElement with a string looks the element up by
                                        // UniqueId, first in the host; when it is not found there,
                                        // the linked documents are searched in order and the first
                                        // hit wins.
                                        Element el = RevitDoc.Document.GetElement(op.GUID);
                                        if (el != null)
                                        {
                                            matchedElements.Add(el);
                                        }
                                        else
                                        {
                                            if (blFromLinks == true)
                                            {
                                                foreach (Autodesk.Revit.DB.Document doc in linkedDocs)
                                                {
                                                    el = doc.GetElement(op.GUID);
                                                    if (el != null)
                                                    {
                                                        matchedElements.Add(el);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failed lookup for one opening is logged and the loop
                                        // moves on to the next.
                                        RevitLogger.Log("Error while searching for Element", ex);
                                    }

                                }
                            }
                        }

                        // The dialog receives the matched elements and the openings document, with
                        // no ironmongery changes.
                        using (ConfirmElementChanges cec = new ConfirmElementChanges(RevitDoc, UpdatedProject, matchedElements, ironmongeryChanges: null, CurrentOpeningsDoc))
                        {
                            // AllOpenings gets its own list holding the current entries, so adding
                            // or removing entries there leaves CurrentOpeningsDoc.Openings as it
                            // is.
                            cec.AllOpenings = new List<Opening>();
                            Opening[] elemarr = new Opening[CurrentOpeningsDoc.Openings.Count];
                            CurrentOpeningsDoc.Openings.CopyTo(elemarr);
                            cec.AllOpenings.AddRange(elemarr);

                            RevitHelper.SetActiveScreen(UpdatedProject, cec);
                            // Any result other than OK rolls back, including detail parameters
                            // created above.
                            if (cec.ShowDialog() != DialogResult.OK)
                            {
                                t.RollBack();
                                return Result.Cancelled;
                            }

                            using (ExtractionProgress ep = new ExtractionProgress())
                            {
                                RevitHelper.SetActiveScreen(UpdatedProject, ep);
                                ep.Show();
                                ep.Text = "Updating the openings on your project...";
                                ep.SetLabel("Updating the openings with the Ironmongery Details shown earlier");
                                // Only the checked elements are applied; an empty or null
                                // selection counts as a cancel and rolls everything back.
                                List<Element> revitElements = cec.GetCheckedItems();
                                if (revitElements == null || revitElements.Count == 0)
                                {
                                    t.RollBack();
                                    return Result.Cancelled;
                                }
                                // The maximum counts all checked elements, but Step runs only for
                                // elements with a matching opening, so the bar may stop short of
                                // full.
                                ep.SetNumberDoors(revitElements.Count);
                                foreach (Element revitElement in revitElements)
                                {
                                    // Skips elements that are null or no longer valid, for example
                                    // elements deleted while the dialogs were open.
                                    if (revitElement != null && revitElement.IsValidObject)
                                    {
                                        // Matching here uses GUID against UniqueId, while the
                                        // earlier replacement step matched on ElementID.
                                        int intIndex = CurrentOpeningsDoc.Openings.FindIndex(match => match.GUID == revitElement.UniqueId);
                                        if (intIndex > -1)
                                        {
                                            // Errors inside the apply call are caught there, so
                                            // the opening is still marked Finished and the loop
                                            // continues.
                                            ApplyRecommendedIronmongeryDetailsToElement(revitElement, UpdatedProject, CurrentOpeningsDoc.Openings[intIndex]);

                                            // set to finished in central list of Openings
                                            CurrentOpeningsDoc.Openings[intIndex].DoorStatus = (DoorStatusChar)DoorStatus.Finished;
                                            ep.Step($"Applying ironmongery details to Element {revitElement.UniqueId}");
                                        }
                                    }
                                }
                            }
                        }

                        // The refreshed openings document is added to the project, so the save
                        // below persists the mapped openings and their Finished status.
                        UpdatedProject.Documents.Add(CurrentOpeningsDoc);

                        // The project is saved before the commit, so the saved project already
                        // reflects changes the commit then finalises.
                        ProjectManagement.SaveProject(UpdatedProject);

                        t.Commit();
                        return Result.Succeeded;
                    }
                }
                catch (Exception ex)
                {
                    // If the transaction is still open it is rolled back; otherwise it was already
                    // ended and only the status is logged. Both paths return Failed.
                    if (t.GetStatus() == TransactionStatus.Started)
                    {
                        RevitLogger.Log("Unknown error occurred while working with ManualHardwareApplication. Rolling back Transaction", ex);
                        t.RollBack();
                        return Result.Failed;
                    }
                    else
                    {
                        RevitLogger.Log($"Unknown error occurred while working with ManualHardwareApplication. Transaction Status [{t.GetStatus()}]", ex);
                        return Result.Failed;
                    }
                }
            }
        }

        /// <summary>
        /// Writes values looked up by the element's UniqueId: the hardwareSet value goes into the
        /// hardware-set parameter and the ironmongery lines go into the ironmongery parameter. A
        /// missing key leaves that parameter as it is.
        /// </summary>
        private void ApplyIronmongeryDetailsToElement(Autodesk.Revit.DB.Element revitElement, Project ProjectDetails, Dictionary<string, string> hardwareSet, Dictionary<string, List<string>> ironmongeryDetails)
        {
            // Null or deleted elements are ignored before any parameter lookup.
            if(revitElement == null || !revitElement.IsValidObject)
            {
                return;
            }
            // Several parameters can share a name; only the first one found is written.
            List<Autodesk.Revit.DB.Parameter> hardwareSetParameters = new List<Autodesk.Revit.DB.Parameter>(revitElement.GetParameters(ProjectDetails.HardwareSetParameterName));
            List<Autodesk.Revit.DB.Parameter> ironmongeryParameters = new List<Autodesk.Revit.DB.Parameter>(revitElement.GetParameters(ProjectDetails.IronmongeryParameterName));

            try
            {
                if (hardwareSet.ContainsKey(revitElement.UniqueId))
                {
                    if(hardwareSetParameters != null && hardwareSetParameters.Count > 0)
                    {
                        string strHardwareSet = hardwareSet[revitElement.UniqueId];
                        hardwareSetParameters[0].Set(strHardwareSet);
                        RevitLogger.LogInfo($"{Environment.NewLine}Applying Ironmongery type: {strHardwareSet} to Element [{revitElement.UniqueId}]");
                    }
                    
                }
                if (ironmongeryDetails.ContainsKey(revitElement.UniqueId))
                {
                    if (ironmongeryParameters != null && ironmongeryParameters.Count > 0)
                    {
                        string strIronmongery = string.Empty;
                        foreach (string s in ironmongeryDetails[revitElement.UniqueId])
                        {
                            // Each line is followed by a newline, so ["A", "B"] becomes "A" +
                            // NewLine + "B" + NewLine, with a trailing newline.
                            strIronmongery += s.ToString() + Environment.NewLine;
                        }
                        ironmongeryParameters[0].Set(strIronmongery);
                        RevitLogger.LogInfo($"{Environment.NewLine}Applying Hardware Set information{Environment.NewLine}{strIronmongery} on Element [{revitElement.UniqueId}]{Environment.NewLine}");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and audited rather than rethrown, so the caller keeps running.
                RevitLogger.Log("ApplyIronmongeryDetailsToElement()", ex);
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "ERROR: Apply Ironmongery to Element - MSG - " + ex.Message);
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "ERROR: Apply Ironmongery to Element - STACK - " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Writes the opening's hardware set onto the element: IronmongeryType goes into the
        /// hardware-set parameter and GetDoorIronmongeryString into the ironmongery parameter.
        /// </summary>
        private void ApplyRecommendedIronmongeryDetailsToElement(Autodesk.Revit.DB.Element revitElement, Project ProjectDetails, Opening opening)
        {
            // A null opening leaves the element untouched.
            if(opening == null)
            {
                return;
            }

            // These lookups sit outside the try, so an exception from them reaches Execute's catch
            // and rolls back the whole transaction, unlike errors from the Set calls below.
            List<Autodesk.Revit.DB.Parameter> hardwareSetParameters = new List<Autodesk.Revit.DB.Parameter>(revitElement.GetParameters(ProjectDetails.HardwareSetParameterName));
            List<Autodesk.Revit.DB.Parameter> ironmongeryParameters = new List<Autodesk.Revit.DB.Parameter>(revitElement.GetParameters(ProjectDetails.IronmongeryParameterName));

            try
            {
                // An opening with no hardware set has both parameters cleared to empty strings
                // instead of being left unchanged.
                if (opening.HardwareSet == null)
                {
                    if (hardwareSetParameters != null && hardwareSetParameters.Count > 0)
                    {
                        hardwareSetParameters[0].Set(string.Empty);
                        RevitLogger.LogInfo("Removing Hardware Set information from Element [" + revitElement.UniqueId + "]");
                    }

                    if (ironmongeryParameters != null && ironmongeryParameters.Count > 0)
                    {
                        ironmongeryParameters[0].Set(string.Empty);
                        RevitLogger.LogInfo("Removing Ironmongery type from Element [" + revitElement.UniqueId + "]");
                    }

                    return;
                }

                // Each parameter is written only if the element has it; a missing parameter is
                // skipped without error.
                if (hardwareSetParameters != null && hardwareSetParameters.Count > 0)
                {
                    hardwareSetParameters[0].Set(opening.HardwareSet.IronmongeryType);
                    RevitLogger.LogInfo($"{Environment.NewLine}Applying Ironmongery type: {opening.HardwareSet.IronmongeryType} to Element [{revitElement.UniqueId}]");
                }
                if (ironmongeryParameters != null && ironmongeryParameters.Count > 0)
                {
                    string strIronmongery = opening.HardwareSet.GetDoorIronmongeryString();
                    ironmongeryParameters[0].Set(strIronmongery);
                    RevitLogger.LogInfo($"{Environment.NewLine}Applying Hardware Set information{Environment.NewLine}{strIronmongery} on Element [{revitElement.UniqueId}]{Environment.NewLine}");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and audited but not rethrown, so Execute goes on to the next
                // element.
                RevitLogger.Log("ApplyRecommendedIronmongeryDetailsToElement()", ex);
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "ERROR: Apply Ironmongery to Element - MSG - " + ex.Message);
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "ERROR: Apply Ironmongery to Element - STACK - " + ex.StackTrace);
            }

        }
    }
}
