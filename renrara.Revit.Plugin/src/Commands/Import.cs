/*
 * Implements a Revit command that prepares the model for a hardware import and shows the import
 * dialog inside one transaction on the active document. After the state, access and project-name
 * checks, it creates an Extraction and exposes it through a static property. It then opens the
 * transaction and adds the plugin's parameter details, first to the selected modifiable linked
 * documents and then, unless the project uses multiple parameters, to the host. Finally it shows
 * ImportHardwareOptions. OK commits the transaction, and any other result rolls it back.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLibrary;
using renrara.Revit.ObjectLite;
using RevitHelper = renrara.Revit.ObjectLibrary.RevitHelper;
using renrara.Revit.Plugin.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

namespace renrara.Revit.Plugin.Commands
{
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.NoCommandData)]

    public class Import : IExternalCommand
    {
        internal UIApplication RevitApp { get; set; }
        internal UIDocument RevitDoc { get; set; }
        /// <summary>
        /// Static, and replaced on every run, so it always holds the Extraction from the most
        /// recent Import execution.
        /// </summary>
        internal static Extraction Extraction { get; private set; }

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            RevitApp = commandData.Application;
            RevitDoc = RevitApp.ActiveUIDocument;

            RevitLogger.LogInfo("Import command has been executed.");

            var result = renraraPlugin.CheckProjectState(commandData);
            if (result == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            result = AccessManagement.AllowCommand(FunctionDefinition.Import);
            if (result == Result.Failed || result == Result.Cancelled)
            {
                RevitLogger.LogInfo("User does not have access to this command.");
                return result;
            }

            var proj = ProjectManagement.InitializeProject(RevitDoc);
            // A true result means the user was warned about the project name, and the command
            // stops as cancelled.
            if (ProjectManagement.ProjectNameWarningVisual(proj))
            {
                return Result.Cancelled;
            }

            Extraction = new Extraction(RevitApp, RevitDoc, proj);

            Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Import command has been executed.");


            // The transaction covers both creating the host parameters and the dialog, so a
            // cancelled dialog also rolls back the host parameters created here.
            using (Transaction trans = new Transaction(RevitDoc.Document))
            {
                trans.Start("renraraTrans");

                var windowsAndDoors = RevitHelper.ConvertLongCategoriesToObject(proj, RevitDoc, true,true);

                //If Linked Documents are chosen for Attribution Location, they need to be processed first - otherwise the opening details will then be added to the host document
                //and not the linked documents.
                ProcessLinkedDocuments(proj, windowsAndDoors);

                string eMessage = string.Empty;
                // When the project uses multiple parameters, details are not created in the host
                // at all.
                if (!proj.MultipleParameters)
                {
                    // On failure the step is logged, audited and shown to the user, and the
                    // transaction is rolled back so nothing is left half-created.
                    if (!RevitHelper.CreateRenraraDetails(RevitDoc.Document, RevitDoc.Application.Application, windowsAndDoors, proj, ref eMessage))
                    {
                        RevitLogger.LogInfo("Unable to create renrara details on the project.");
                        Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "ERROR: Unable to create renrara details on the project.");
                        MessageBox.Show("Unable to create renrara details on the project. This can arise for the following reasons.\n" +
                            "  - No Project Shared Parameter file detected.\n" +
                            "  - Unable to create renrara group or individual Parameters.\n" +
                            "\n" +
                            "Please make sure the above requirements are met. Please contact support at support@bim-help.example should you require further assistance.",
                            "renrara Details error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        trans.RollBack();
                        return Result.Failed;
                    }
                }
                try
                {
                    RevitLogger.Log("Initializing Import Form");
                    using (var io = new ImportHardwareOptions(RevitDoc, proj))
                    {
                        RevitLogger.Log("Setting Active Screen");
                        RevitHelper.SetActiveScreen(proj,io);
                        RevitLogger.Log("Show Dialog");
                        // The command returns Succeeded whether the dialog commits or rolls back;
                        // only an exception while showing the form returns Cancelled.
                        if (io.ShowDialog() == DialogResult.OK)
                        {
                            trans.Commit();
                        }
                        else
                        {
                            trans.RollBack();
                        }
                    }
                    return Result.Succeeded;
                }
                catch (Exception ex)
                {
                    RevitLogger.Log("Error displaying Import Form", ex);
                    return Result.Cancelled;
                }
            }
        }

        /// <summary>
        /// Maps the dialog result: OK gives Succeeded, and Cancel or any other result gives
        /// Cancelled.
        /// </summary>
        private Result ShowImportOptions(Project proj)
        {
            using (var iho = new ImportHardwareOptions(RevitDoc, proj))
            {
                RevitHelper.SetActiveScreen(proj,iho);
                iho.ImportDocument += Iho_ImportDocument;
                DialogResult dr = iho.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    RevitLogger.LogInfo("Import Hardware Options returned OK");
                    return Result.Succeeded;
                }
                else if (dr == DialogResult.Cancel)
                {
                    RevitLogger.LogInfo("Import Hardware Options returned Cancel");
                    return Result.Cancelled;
                }

                return Result.Cancelled;
            }
        }

        private void Iho_ImportDocument(string filename)
        {
        }


        /// <summary>
        /// Adds parameter details to each modifiable linked document whose title is in the
        /// project's export list. A failure in one document is logged and audited but does not stop
        /// the others or the command.
        /// </summary>
        private void ProcessLinkedDocuments(Project proj, List<Category> windowsAndDoors)
        {
            if (proj.ExportDocuments.Count == 0)
            {
                return;
            }

            Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Linked Documents found on project.");

            var linkDocs = Extraction.ListAllLinkedDocuments(RevitApp, RevitDoc.Document);
            // No linked documents means there is nothing to process, even if export titles are
            // configured.
            if (linkDocs == null || linkDocs.Count == 0)
            {
                return;
            }

            foreach (Document doc in linkDocs)
            {
                // The modifiable check runs before the title match, so every non-modifiable linked
                // document gets an audit entry, even one not in the export list.
                if (!doc.IsModifiable)
                {
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, $"{doc.Title} is not modifiable.");
                    continue;
                }

                if (proj.ExportDocuments.Contains(doc.Title))
                { 
                    string message = string.Empty;
                    if (!RevitHelper.CreateRenraraDetails(doc, doc.Application, windowsAndDoors, proj, ref message))
                    {
                        RevitLogger.LogInfo("Unable to create renrara details on the linked document. " + message);
                        Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "ERROR: Unable to create renrara details on the linked document.");
                    }
                }
            }
        }


    }
}
