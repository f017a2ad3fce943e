/*
 * Implements a Revit command that opens the UpdateMark dialog inside a transaction on the active
 * document, committing on OK and rolling back on any other result. Before that, it checks project
 * state, access and the project name, and publishes the loaded project and a new Extraction
 * through static properties.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLibrary;
using renrara.Revit.Plugin.Forms;
using System.Windows.Forms;
using StackTrace = System.Diagnostics.StackTrace;

namespace renrara.Revit.Plugin.Commands
{
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.NoCommandData)]
    class Rename : IExternalCommand
    {
        /// <summary>
        /// Both static properties are replaced on each run and are set before the dialog is shown.
        /// </summary>
        internal static Extraction Extraction { get; private set; }
        internal static Project Project { get; private set; }

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            var revitApp = commandData.Application;
            var revitDoc = commandData.Application.ActiveUIDocument;

            RevitLogger.Log("Rename openings command has been executed.");
            //Check if the project state is fine to execute this process.
            var result = renraraPlugin.CheckProjectState(commandData);
            if (result == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            result = AccessManagement.AllowCommand(FunctionDefinition.IfcExport);
            if (result == Result.Failed || result == Result.Cancelled)
            {
                return result;
            }

            try
            {
                // A failing audit write is swallowed so that it does not stop the rename.
                Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Rename openings command has been executed.");
            }
            catch { }

            Project = ProjectManagement.InitializeProject(revitDoc);
            if (ProjectManagement.ProjectNameWarningVisual(Project))
            {
                return Result.Cancelled;
            }

            Extraction = new Extraction(revitApp, revitDoc, Project);
            using (Transaction trans = new Transaction(revitDoc.Document))
            {
                trans.Start("RenameOpenings");
                using (var io = new UpdateMark(revitApp))
                {
                    DialogResult dr = io.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        trans.Commit();
                    }
                    else
                    {
                        trans.RollBack();
                    }
                }
            }

            // Returns Succeeded whether the dialog committed or rolled back the changes.
            return Result.Succeeded;
        }
    }
}
