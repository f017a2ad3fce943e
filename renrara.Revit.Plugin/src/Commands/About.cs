/*
 * Shows the add-in's About dialog after a series of gate checks. Execute stores the Revit
 * application and active UI document, asks AccessManagement whether the command may run, records
 * an audit entry, then initializes the project. A Cancelled or Failed access result stops the
 * command, and so does a true project-name warning, both before any dialog is built.
 */
using renrara.Revit.ObjectLibrary;
using renrara.Revit.ObjectLite;
using RevitHelper = renrara.Revit.ObjectLibrary.RevitHelper;
using renrara.Revit.Plugin.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;

namespace renrara.Revit.Plugin.Commands;

/// <summary>
/// Implements the Revit IExternalCommand interface to be used as a custom command.
/// </summary>
[Transaction(TransactionMode.Manual)]
[Regeneration(RegenerationOption.Manual)]
[Journaling(JournalingMode.UsingCurrentJournalingSetting)]
public class About : IExternalCommand
{
    /// <summary>
    /// Required Method (required for IExternalCommand).
    /// </summary>
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        RevitApp = commandData.Application;
        RevitDoc = RevitApp.ActiveUIDocument;
        RevitLogger.LogInfo("About command has been executed.");

        // Any result other than Cancelled or Failed lets the command continue.
        var result = AccessManagement.AllowCommand(FunctionDefinition.AboutCommand);
        if (result == Result.Cancelled || result == Result.Failed) {
            return result;
        }

        // The empty catch drops audit errors, so a failed audit does not stop the dialog from
        // opening.
        try {
            Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "About command has been executed.");
        }
        catch {
        }

        var revitProject = ProjectManagement.InitializeProject(RevitDoc);
        // A true return cancels the command before the dialog is created.
        if (ProjectManagement.ProjectNameWarningVisual(revitProject)) {
            return Result.Cancelled;
        }

        try {
            // The using declaration disposes the dialog when the try block ends, also when
            // ShowDialog throws.
            using var aboutDialog = new Forms.About();
            RevitHelper.SetActiveScreen(revitProject, aboutDialog);
            aboutDialog.ShowDialog();
        }
        catch (Exception ex) {
            RevitLogger.Log("Error opening About window", ex);
            return Result.Failed;
        }

        return Result.Succeeded;
    }

    /// <summary>
    /// Revit's UI Application.
    /// </summary>
    public UIApplication RevitApp { get; set; }

    /// <summary>
    /// Revit's Document.
    /// </summary>
    public UIDocument RevitDoc { get; set; }
}
