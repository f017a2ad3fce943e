/*
 * Runs the Revit export command, which collects the openings chosen in an options wizard and
 * either writes them to a local Excel, JSON or XML file or uploads them as a zip in the
 * background. Execute validates the document, the account and the project, then shows the wizard
 * and copies flags and comments forward from the latest stored document. It then hands the
 * openings to SaveOrSend and, on success, appends the new document to the project and saves the
 * project. SaveOrSend picks the local or server path from registration, activation, connectivity
 * and the project's send-directly setting. The server path builds a zip in the temp folder and
 * gives it to a BackgroundWorker, whose handlers report the outcome after the command has already
 * returned.
 */
#region Namespaces
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLibrary;
using renrara.Revit.ObjectLite;
using OpeningsDocument = renrara.Revit.ObjectLite.OpeningsDocument;
using RevitHelper = renrara.Revit.ObjectLibrary.RevitHelper;
using renrara.Revit.Plugin.Forms;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
#endregion

namespace renrara.Revit.Plugin.Commands
{
    /// <summary>
    /// Manual transaction and regeneration modes, with journaling from the command data; Execute
    /// itself opens no transaction.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]
    public class Export : IExternalCommand
    {
        /// <summary>
        /// Progress window for door extraction; it stays null unless assigned elsewhere, and both
        /// event handlers then do nothing.
        /// </summary>
        private ExtractionProgress EP;
        private object parallelLock = new object();
        /// <summary>
        /// Static flag that is reset to false before each upload starts and set to true only when
        /// the upload finishes without an error.
        /// </summary>
        private static bool ExportToServerCompleted = false;

        /// <summary>
        /// Revit Document access
        /// </summary>
        internal static UIApplication RevitApp { get; set; }
        /// <summary>
        /// Active UI document from the last Execute; RefreshExtraction reads it together with
        /// RevitApp, so Execute must have run first.
        /// </summary>
        internal static UIDocument RevitDoc { get; set; }

        /// <summary>
        /// Event handler for the door count: the sender must be a boxed int, because any other type
        /// makes the cast throw InvalidCastException.
        /// </summary>
        public void NumberDoorsFound(object sender, EventArgs e)
        {
            if (EP != null)
            {
                EP.SetNumberDoors((int)sender);
            }
        }

        /// <summary>
        /// Event handler that advances the progress window by one step for each extracted door,
        /// with no message text.
        /// </summary>
        public void DoorExtracted(object sender, EventArgs e)
        {
            if (EP != null)
            {
                EP.Step(string.Empty);
            }
        }

        #region Properties

        /// <summary>
        /// Shared extraction, replaced on each Execute and by RefreshExtraction.
        /// </summary>
        internal static Extraction Extraction { get; private set; }

        /// <summary>
        /// Passes through the plugin's offline state.
        /// </summary>
        internal static bool IsOffline
        {
            get
            {
                return renraraPlugin.IsOffline;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Rebuilds the shared extraction for the given project with the flag set to true, whereas
        /// Execute builds it with false.
        /// </summary>
        internal static void RefreshExtraction(Project project)
        {
            Extraction = new Extraction(RevitApp, RevitDoc, project, true);
        }

        #endregion

        #region IExternalCommand
        /// <summary>
        /// Start command
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // check the internet connection
            renraraPlugin.CheckOnline();

            // get Revit application and document
            RevitApp = commandData.Application;
            // Stored statically so that later calls such as RefreshExtraction work on the same
            // application and document.
            RevitDoc = RevitApp.ActiveUIDocument;
            RevitLogger.LogInfo("Export command has been executed.");

            // check for active project in active document
            Result checkDocument = renraraPlugin.CheckProjectState(commandData);
            // Only Cancelled stops the command here; any other result from the project-state check
            // lets the export continue.
            if (checkDocument == Result.Cancelled)
                return checkDocument;

            // check that the user / account is valid
            Result validUser = AccessManagement.AllowCommand(FunctionDefinition.Export);
            // Either Cancelled or Failed from the access check ends the command with that same
            // result.
            if (validUser == Result.Cancelled || validUser == Result.Failed)
                return validUser;

            // Audit failures are swallowed so that logging problems can never block an export.
            try
            {
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Export command has been executed.");
            }
            catch { }

            // initialize / create our project object if it is required
            Project currentProject = ProjectManagement.InitializeProject(RevitDoc);

            // check the Active Project
            if (ProjectManagement.ProjectNameWarningVisual(currentProject))
                return Result.Cancelled;

            // create a default list of categories
            List<Autodesk.Revit.DB.Category> categories = new List<Autodesk.Revit.DB.Category>();
            // The wizard's selected parameters replace this list when the user confirms.
            List<Autodesk.Revit.DB.Parameter> parameters = new List<Autodesk.Revit.DB.Parameter>();

            // create a new extraction
            Extraction = new Extraction(RevitApp, RevitDoc, currentProject, false);

            // create a new openings document
            OpeningsDocument openingsDocument = new OpeningsDocument()
            {
                ProjectDetails = currentProject,
                NumberOpenings = 0,
                DocumentDate = DateTime.Now
            };

            // show and use the dialog box to get export options
            using (ExportOptionWizard EOD = new ExportOptionWizard(RevitDoc, currentProject, true))
            {
                RevitLogger.LogInfo("Showing Export Options");

                // force the wizard to be shown on the active screen
                RevitHelper.SetActiveScreen(currentProject, EOD);

                // Only OK takes the wizard's project, openings and parameters; any other dialog
                // result cancels the whole command.
                if (EOD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The wizard can change the project details, so the openings document is
                    // re-pointed at the returned project.
                    currentProject = EOD.ProjectDetails;
                    openingsDocument.ProjectDetails = currentProject;
                    openingsDocument.Openings = EOD.SelectedOpenings;
                    openingsDocument.NumberOpenings = openingsDocument.Openings.Count;
                    parameters = EOD.SelectedParameters;
                }
                else
                {
                    RevitLogger.LogInfo("User has cancelled category selection for export, exiting export operation.");
                    return Result.Cancelled;
                }
            }

            if (categories == null)
            {
                RevitLogger.LogInfo("User has not selected any categories for export, exiting export operation.");
                return Result.Cancelled;
            }
            // The project is saved before the export so that the wizard's choices persist even if
            // the export later fails or is cancelled.
            RevitLogger.LogInfo("Export categories set");

            // save the current project settings (favorited categories, last selected layout, chosen export settings)
            ProjectManagement.SaveProject(currentProject);

            // use the project categories if for some reason the user didn't change the categories
            if (categories.Count == 0)
            {
                // No categories come from the wizard, so this list is always empty here and gets
                // filled from the project's door categories.
                foreach (var category in currentProject.DoorCategories)
                {
                    categories.Add(Extraction.ConvertLongToCategory(RevitDoc, category));
                }
            }

            try
            {
                // get the latest document from the database if one exists
                OpeningsDocument latestDoc = null;
                // A failure to fetch the previous document is only logged; the export then goes
                // ahead without carrying anything forward.
                try
                {
                    latestDoc = ProjectManagement.GetLatestDocument(RevitDoc, currentProject);
                }
                catch (Exception ex)
                {
                    RevitLogger.Log("GetLatestDocument()", ex);
                }
                
                if (latestDoc != null)
                {
                    // Only previous openings that are flagged or carry a non-empty comment are
                    // kept as sources for carrying values forward.
                    var prevFlaggedAndCommented = latestDoc.Openings?.FindAll(match => (match.Flagged || !string.IsNullOrEmpty(match.Comments)));
                    if (prevFlaggedAndCommented != null)
                    {
                        foreach (var op in openingsDocument.Openings)
                        {
                            // The match is by ElementID; for example, if element 42 was flagged
                            // with " check frame " last time, the new opening 42 gets Flagged true
                            // and the comment "check frame". This lookup scans the whole previous
                            // list for each opening.
                            var index = prevFlaggedAndCommented.FindIndex(match => match.ElementID == op.ElementID);
                            if (index != -1)
                            {
                                op.Flagged = prevFlaggedAndCommented[index].Flagged;
                                op.Comments = prevFlaggedAndCommented[index].Comments?.Trim();
                                // Remarks are trimmed only on openings that matched a previous
                                // entry; unmatched openings keep their remarks unchanged.
                                if (!string.IsNullOrEmpty(op.Remarks))
                                    op.Remarks = op.Remarks.Trim();
                                if (!string.IsNullOrEmpty(op.Comments))
                                    op.Comments = op.Comments.Trim();
                            }
                        }
                    }
                }

                // save or send the export
                Result success = SaveOrSend(RevitDoc, currentProject, openingsDocument);

                // The document is recorded in the project only on success; for a server send,
                // success means the upload was started, not that it finished.
                if (success == Result.Succeeded)
                {
                    try
                    {
                        // A failure here is logged but does not change the returned result,
                        // because the export itself has already happened.
                        currentProject.Documents.Add(openingsDocument);
                        ProjectManagement.SaveProject(currentProject);
                    }
                    catch (Exception ex)
                    {
                        RevitLogger.Log("Error Saving Imported Document", ex);
                    }
                }

                return success;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Export Execute error", ex);
                return Result.Failed;
            }
            finally
            {
                // Runs in every case, whether Execute succeeds, fails or throws, and forces a
                // blocking collection once the export work is done.
                GC.Collect(999, GCCollectionMode.Forced, true);
            }
        }

        /// <summary>
        /// Averages by converting the ticks to a double mean and then back to a long; an empty list
        /// makes Enumerable.Average throw InvalidOperationException.
        /// </summary>
        public static TimeSpan Average(List<TimeSpan> timeSpans)
        {
            // Convert.ToInt64 rounds the double mean to the nearest tick rather than truncating
            // it.
            return TimeSpan.FromTicks(Convert.ToInt64(timeSpans.Select(t => t.Ticks).Average(t => t)));
        }

        /// <summary>
        /// Integer mean of the tick counts that divides each element by the count as it goes, so
        /// the raw ticks are never summed first. An empty list returns the seed sum of zero without
        /// dividing.
        /// </summary>
        public static TimeSpan Mean(List<TimeSpan> source)
        {
            // The accumulator holds the running quotient sum, the carried remainder and the fixed
            // count.
            var result = source.Aggregate(
      (sum: 0L, remainder: 0L, divider: source.Count()),
      (tuple, s) =>
      {
          // The carried remainder plus this element's remainder can reach up to twice the count
          // minus two, and its whole multiples of the count are moved into the sum. For example,
          // with ticks 5 and 6 and a count of 2: after 5 the sum is 2 with remainder 1, and after
          // 6 the sum is 2 + 3 + 1/2 = 5 with remainder 1, which equals 11 / 2 truncated.
          var remainder = tuple.remainder + s.Ticks % tuple.divider;
          return (
              tuple.sum + s.Ticks / tuple.divider + remainder / tuple.divider, // SUM
              remainder % tuple.divider, // Remainder
              tuple.divider
              );
      },
      tuple => tuple.sum);

            // The leftover remainder is dropped, so the result is truncated toward zero like
            // integer division.
            return TimeSpan.FromTicks(result);
        }

        #endregion
        #region Save and Send

        /// <summary>
        /// Saves the export locally or sends it directly depending on user choice.
        /// </summary>
        /// <param name="document">The Revit model document</param>
        /// <param name="project">The project being exported</param>
        /// <param name="openingsDocument">The openings to export</param>
        /// <returns>The result of the save or send</returns>
        internal static Result SaveOrSend(UIDocument document, Project project, OpeningsDocument openingsDocument)
        {
            // create a project for legacy plugin users / data generaters
            if (project == null)
                project = ProjectManagement.CreateDefaultProject(document);

            // is the user registered and activated?
            if (!AccountManagement.IsRegistrationValid(AccountManagement.RegistrationInfo) || !WindowsRegistry.PluginActivationCodeProvided())
            {
                // export the project locally
                return SaveExportLocally(project, openingsDocument);
            }

            // is the user allowed to send directly to renrara
            if (project.SendDirectly && renraraPlugin.IsOffline)
            {
                // Sending directly needs a connection, so the user may fall back to a local save;
                // answering No cancels the export.
                var ret = MessageBox.Show("The renrara Plugin appears to be offline.\n\nSend directly to renrara is not available offline.\n\nWould you like to save the file locally instead?.", "Service Unavailable", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (ret == MessageBoxResult.Yes)
                {
                    return SaveExportLocally(project, openingsDocument);
                }
                // Declining the local save ends the export as Cancelled.
                return Result.Cancelled;
            }

            // are we online?
            if (renraraPlugin.CheckOnline())
            {
                // is the project marked as send directly?
                if (project.SendDirectly)
                {
                    // is it a EntriWorX license?
                    if (AccountManagement.RegistrationInfo?.System == 1)
                    {
                        // ensure EntriWorX can be reached
                        if (renraraPlugin.canReachService)
                        {
                            // send the export to the server
                            return SendExportToServer(project, openingsDocument);
                        }
                        else
                        {
                            // For System 1 accounts an unreachable service ends in failure,
                            // whereas other accounts fall back to a local save.
                            MessageBox.Show("Unable to reach service for EntriWorX.", "Service Unavailable", MessageBoxButton.OK, MessageBoxImage.Error);
                            return Result.Failed;
                        }
                    }
                    else if (AccountManagement.RegistrationInfo?.SpecifierID <= 0)
                    {
                        // A null RegistrationInfo makes this comparison false, so only a known
                        // SpecifierID of zero or less leads here.
                        RevitLogger.Log("There is no specifier associated with the Account. Saving local.");
                        // export the project locally
                        return SaveExportLocally(project, openingsDocument);
                    }

                    // ensure the series 800 server can be reached
                    if (renraraPlugin.canReachService)
                    {
                        // send the export to the server
                        return SendExportToServer(project, openingsDocument);
                    }
                    else
                    {
                        // export the project locally
                        return SaveExportLocally(project, openingsDocument);
                    }
                }
                else
                {
                    // export the project locally
                    return SaveExportLocally(project, openingsDocument);
                }
            }
            else
            {
                // export the project locally
                return SaveExportLocally(project, openingsDocument);
            }
        }

        /// <summary>
        /// Asks for a target file in a per-project folder under My Documents and writes the
        /// openings in the chosen format. Returns Cancelled if the dialog is cancelled, Failed if
        /// the writer reports false or anything throws, and Succeeded otherwise.
        /// </summary>
        private static Result SaveExportLocally(Project project, OpeningsDocument openingsDocument)
        {
            // create a file saveas prompt
            try
            {
                // The dialog is disposed on every path, including the early Cancelled return.
                using (var sfd = new System.Windows.Forms.SaveFileDialog())
                {
                    sfd.Filter = "All text files|*.txt";
                    string projDir = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                    projDir = System.IO.Path.Combine(projDir, project.Name);
                    // Creates the Documents\project-name folder if it does not exist so it can
                    // serve as the dialog's starting directory.
                    if (System.IO.Directory.Exists(projDir) == false) System.IO.Directory.CreateDirectory(projDir);
                    sfd.InitialDirectory = projDir;
                    // The default name ends in .xlsx, which matches the first filter entry.
                    sfd.FileName = project.Name + ".xlsx";
                    sfd.Filter = "Excel Files|*.xlsx|JSON Files|*.json|XML Files|*.xml";

                    if (AccountManagement.RegistrationInfo?.System == 0) sfd.FilterIndex = 0;

                    if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    {
                        RevitLogger.LogInfo("The user cancelled out of the Save Dialog. Nothing was exported.");
                        return Result.Cancelled;
                    }

                    // A flat list of ID, GUID, name and parameter data, used only by the JSON and
                    // XML writers; the Excel writer takes the full openings document.
                    List<ExportedOpening> exportedOpenings = new List<ExportedOpening>();

                    for (int i = 0; i < openingsDocument.Openings.Count; i++)
                    {
                        ExportedOpening item = new ExportedOpening();
                        item.ElementID = openingsDocument.Openings[i].ElementID;
                        item.GUID = openingsDocument.Openings[i].GUID;
                        item.Name = openingsDocument.Openings[i].Name;
                        item.Data = openingsDocument.Openings[i].Parameters;
                        exportedOpenings.Add(item);
                    }

                    bool success = false;
                    // SaveFileDialog numbers its filter entries from 1, so 1 is Excel, 2 is JSON
                    // and 3 is XML; index 0 is also sent to Excel.
                    switch (sfd.FilterIndex)
                    {
                        case 0:
                        case 1:
                            success = Files.CreateExcelExportFile(openingsDocument, sfd.FileName);
                            break;
                        case 2:
                            // A non-cancellable busy window stays open while the file is
                            // serialized and is closed when the using block disposes it.
                            using (var EP = new ExtractionProgress())
                            {
                                EP.AllowCancel = false;
                                EP.ShowAsBusyScreen("", "", "", "");
                                EP.SetDisplayMessages("JSON Document Creation", "Please be patient while we create the JSON Document", "Generating JSON Document", "Creating JSON Document from openings");
                                EP.Show();
                                success = Files.SerializeAndSaveJSON(exportedOpenings, sfd.FileName);
                            }
                            break;
                        case 3:
                            using (var EP = new ExtractionProgress())
                            {
                                EP.AllowCancel = false;
                                EP.ShowAsBusyScreen("", "", "", "");
                                EP.SetDisplayMessages("XML Document Creation", "Please be patient while we create the XML Document", "Generating XML Document", "Creating XML Document from openings");
                                EP.Show();

                                success = Files.SerializeAndSaveXML(exportedOpenings, sfd.FileName);
                            }
                            break;
                    }

                    // After a successful write the user may open the file; declining still returns
                    // Succeeded.
                    if (success)
                    {
                        var ret = MessageBox.Show("Document created successfully, would you like to open the document now?", "Success", MessageBoxButton.YesNo, MessageBoxImage.Information);
                        if (ret == MessageBoxResult.Yes)
                        {
                            // force file to open
                            Process File = new Process();
                            // UseShellExecute makes Windows open the file with the program
                            // associated with its extension.
                            File.StartInfo = new ProcessStartInfo(sfd.FileName);
                            File.StartInfo.UseShellExecute = true;
                            File.Start();
                        }
                    }
                    else
                    {
                        return Result.Failed;
                    }
                }
                // Reached only after a successful write, whether or not the user chose to open the
                // file.
                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                // Any exception, including one from creating the folder or starting the viewer, is
                // logged and ends as Failed.
                RevitLogger.Log("SaveExportLocally()", ex);
                return Result.Failed;
            }
        }

        /// <summary>
        /// Prepares an upload zip and starts it on a background worker, returning Succeeded as soon
        /// as the worker has been started. The caller keeps and saves the original project, while
        /// the copy sent here has its documents, hardware sets and favourite categories cleared.
        /// Its temp files are named after a hash of the user ID and the project.
        /// </summary>
        private static Result SendExportToServer(Project project, OpeningsDocument openingsDocument)
        {
            try
            {
                // send a copy: the caller saves the project as it stands, with its documents, hardware sets and categories
                project = Utility.CopyObjectValues<Project, Project>(project);

                // clear our document list
                project.Documents = new List<OpeningsDocument>();

                // clear our hardware sets (the service has legacy support, doesn't make sense for us with rle)
                project.HardwareSets = new List<ObjectLite.Hardware.HardwareDocument>();

                // clear our group categories
                project.FavouriteCategories = new List<ObjectLite.RevitCategory>();

                // create the temp file
                string filePath = Path.GetTempPath();

                /* Persist our temporary file */
                string hash = Project.CreateHash(AccountManagement.RegistrationInfo.UserID, project);
                // Named by the hash, so repeated exports with the same user and project reuse and
                // overwrite the same temp names.
                filePath = Path.Combine(filePath, hash + ".json");

                // save the openings document
                Files.SerializeAndSaveJSON(openingsDocument, filePath);

                // create the zip file we will send
                var UserFilesToAttach = new List<string>();

                // add the project file
                UserFilesToAttach.Add(filePath);

                // The floor-plan zip is attached only if its path is set and the file exists; it
                // is copied under the hash-based name in its own folder.
                if (string.IsNullOrEmpty(project.FloorPlanZipFilename) == false)
                {
                    if (File.Exists(project.FloorPlanZipFilename))
                    {
                        string myZipTemp = Path.GetDirectoryName(project.FloorPlanZipFilename);
                        myZipTemp = Path.Combine(myZipTemp, hash + "-FloorPlans.zip");
                        // Skips the copy when the file already has the target name, because
                        // copying a file onto itself would fail.
                        if (!myZipTemp.Equals(project.FloorPlanZipFilename, StringComparison.OrdinalIgnoreCase))
                            File.Copy(project.FloorPlanZipFilename, myZipTemp, true);
                        if (File.Exists(myZipTemp)) UserFilesToAttach.Add(myZipTemp);
                    }
                }

                if (string.IsNullOrEmpty(project.ScheduleZipFilename) == false)
                {
                    if (File.Exists(project.ScheduleZipFilename))
                    {
                        string myZipTemp = Path.GetDirectoryName(project.ScheduleZipFilename);
                        myZipTemp = Path.Combine(myZipTemp, hash + "-Schedules.zip");
                        if (!myZipTemp.Equals(project.ScheduleZipFilename, StringComparison.OrdinalIgnoreCase))
                            File.Copy(project.ScheduleZipFilename, myZipTemp, true);
                        if (File.Exists(myZipTemp)) UserFilesToAttach.Add(myZipTemp);
                    }
                }

                // create our temp zip filename (same name as the project.json file in the tmp dir)
                string tempDir = Path.GetDirectoryName(filePath);
                // The outgoing zip shares the hash name with the JSON file and sits in the temp
                // folder, for example hash.json and hash.zip.
                string newZipFileName = Path.GetFileNameWithoutExtension(filePath);
                newZipFileName = Path.Combine(tempDir, newZipFileName + ".zip");

                // save the files to a zip file
                Files.CreateZipFile(UserFilesToAttach, "", newZipFileName);

                // read your zip file binary content in a byte[]
                byte[] zipFile = File.ReadAllBytes(newZipFileName);

                // A new worker replaces the plugin's shared reference on every send.
                renraraPlugin.ExportWorker = new BackgroundWorker();
                // Reset before starting so the flag reflects only this upload.
                ExportToServerCompleted = false;
                try
                {
                    renraraPlugin.ExportWorker.DoWork += Worker_DoWork;
                    renraraPlugin.ExportWorker.RunWorkerCompleted += Worker_RunWorkerCompleted;
                    Tuple<Project, OpeningsDocument, byte[]> tuple = new Tuple<Project, OpeningsDocument, byte[]>(project, openingsDocument, zipFile);
                    // The tuple carries the copied project, the openings and the zip bytes; DoWork
                    // sends the project and the zip bytes.
                    renraraPlugin.ExportWorker.RunWorkerAsync(tuple);
                }
                catch (Exception ex)
                {
                    RevitLogger.Log("An error occurred while showing the busy screen for Export", ex);
                }

                // Succeeded means the upload was handed to the worker; its outcome is reported
                // later by Worker_RunWorkerCompleted.
                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("SendExportToServer()", ex);
                return Result.Failed;
            }
        }

        /// <summary>
        /// Reports the upload outcome once the worker finishes: an exception from DoWork arrives as
        /// e.Error and shows an error box, and otherwise a success box names the recipient.
        /// </summary>
        private static void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            RevitLogger.Log("Export worker completed.");
            Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Export worker completed.");

            // Check for any error output.
            if (e.Error != null)
            {
                RevitLogger.Log("Error while sending export to server.", e.Error);
                MessageBox.Show("An error occurred while sending your export to the server.\nIf the problem persists, please contact support.", "Export Error", MessageBoxButton.OK, MessageBoxImage.Error);
                // Any exception in this fallback is swallowed, so only the error message box and
                // the log record the failure.
                try
                {
                    if (e.Result != null)
                    {
                        Tuple<Project, OpeningsDocument, byte[]> tuple = e.Result as Tuple<Project, OpeningsDocument, byte[]>;
                        SaveExportLocally(tuple.Item1, tuple.Item2);
                    }
                }
                catch { }
            }
            else
            {
                // Recipient text: the specifier name if one is set, otherwise the EntriWorx notice
                // for System 1 accounts, and otherwise the default name.
                string t_strTargetName = "renrara";

                if (!string.IsNullOrEmpty(AccountManagement.RegistrationInfo?.SpecifierName))
                {
                    t_strTargetName = AccountManagement.RegistrationInfo.SpecifierName;
                }
                else if (AccountManagement.RegistrationInfo?.System == 1)
                {
                    t_strTargetName = "EntriWorx; one of their specifiers will get in touch.";
                }
                // display a completion
                MessageBox.Show("Your openings were successfully sent to " + t_strTargetName + ".", "Openings Exported", MessageBoxButton.OK, MessageBoxImage.Information);
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Export sent to server.");
                // Set only on this success path.
                ExportToServerCompleted = true;
            }
        }

        /// <summary>
        /// Runs on the worker thread and uploads the encrypted registration info, the encrypted
        /// project and the zip bytes. A failed send is turned into an exception so it reaches the
        /// completed handler as e.Error.
        /// </summary>
        private static void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // A missing argument or one of the wrong type returns without sending, so the
                // completed handler sees no error and reports success.
                if (e.Argument == null)
                    return;

                Tuple<Project, OpeningsDocument, byte[]> args = e.Argument as Tuple<Project, OpeningsDocument, byte[]>;
                if (args == null)
                    return;

                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Sending Export to server.");
                RevitLogger.Log("Sending Export to server.");
                Services.ForceTokenRefresh();

                // Task.Run with .Result blocks this worker thread until the upload finishes, and
                // an exception inside it surfaces wrapped in an AggregateException.
                bool isSend = Task.Run(async () => await ServiceClient.SendJSONFiles(Encryption.SerializeAndEncrypt(AccountManagement.RegistrationInfo), Encryption.SerializeAndEncrypt(args.Item1), "", args.Item3, new byte[0])).Result;
                
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Export to server completed.");
                RevitLogger.Log($"Export to server completed. Successful ({isSend})");
                // The service reported a failed send, so the arguments are stored in e.Result and
                // an exception is raised to mark the failure.
                if (!isSend)
                {
                    e.Result = args;
                    throw new Exception("Export to Server failed");
                }
            }
            catch (Exception ex)
            {
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Export to server completed with errors. " + ex.Message);
                RevitLogger.Log("Sending JSON Export to server", ex);
                // Rethrown after auditing so that BackgroundWorker passes the exception to the
                // completed handler as e.Error.
                throw;
            }
        }
    }
    #endregion
}
