/*
 * A Revit external command that opens the reports dialog for the active document, but only after a
 * chain of gating checks passes. It stores the application and active UI document in instance
 * properties, asks access management whether the function is allowed, checks the project state,
 * and records an audit entry. It then builds the project model and stops if the project name
 * warning fires or the project has no documents or no hardware sets. Only then does it create the
 * modal form, position it and show it.
 */
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using RevitHelper = renrara.Revit.ObjectLibrary.RevitHelper;
using renrara.Revit.ObjectLibrary;
using System.Windows.Forms;

namespace renrara.Revit.Plugin.Commands
{
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.UserChoice)]
    internal class Reports : IExternalCommand
    {
        public UIApplication RevitApp
        {
            get;
            set;
        }
        public UIDocument RevitDoc
        {
            get;
            set;
        }

        public Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            RevitApp = commandData.Application;
            RevitDoc = RevitApp.ActiveUIDocument;

            // Access is checked before anything is logged or audited, so a denied call leaves no
            // log or audit entry. Only Cancelled and Failed stop the command; any other result
            // lets it continue.
            Result result = AccessManagement.AllowCommand(FunctionDefinition.EqiodReports);
            if (result == Result.Cancelled || result == Result.Failed)
            {
                return result;
            }

            RevitLogger.LogInfo("Report command has been executed");

            if (renraraPlugin.CheckProjectState(commandData) == Result.Cancelled)
            {
                return Result.Cancelled;
            }



            Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, $"Report command has been executed.");

            var project = ProjectManagement.InitializeProject(RevitDoc);

            if (ProjectManagement.ProjectNameWarningVisual(project))
            {
                return Result.Cancelled;
            }

            // A null list and an empty list both count as having no exports.
            if (project.Documents == null || project.Documents.Count == 0)
            {
                MessageBox.Show("Reports cannot be run without at least one export and an import.\nPlease perform an export of openings and try again.", "No exports", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return Result.Cancelled;
            }

            // Both checks must pass: a project with documents but no hardware sets is still
            // refused.
            if (project.HardwareSets == null || project.HardwareSets.Count == 0)
            {
                MessageBox.Show("Reports cannot be run without at least one export and an import.\nPlease perform an import from renrara and try again.", "No imports", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return Result.Cancelled;
            }

            using Forms.Reports reports = new(RevitDoc, project);
            RevitHelper.SetActiveScreen(project, reports);
            // ShowDialog blocks until the user closes the form. The using declaration then
            // disposes it as Execute returns Succeeded, whatever the user did in the dialog.
            reports.ShowDialog();

            return Result.Succeeded;
        }
    }
}
