using renrara.Revit.ObjectLibrary;
using renrara.Revit.ObjectLite;
using renrara.Revit.Plugin.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Windows.Forms;

namespace renrara.Revit.Plugin.Commands;

/// <summary>
/// Implements the Revit IExternalCommand interface to be used as a custom command.
/// The executed command will open the renrara add-in Account manager.
/// </summary>
[Transaction(TransactionMode.Manual)]
[Regeneration(RegenerationOption.Manual)]
[Journaling(JournalingMode.UsingCurrentJournalingSetting)]
public class Account : IExternalCommand
{
    /// <summary>
    /// Required Method (required for IExternalCommand).
    /// </summary>
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        RevitApp = commandData.Application;
        RevitDoc = RevitApp.ActiveUIDocument;
        RevitLogger.LogInfo("Account Management command has been executed.");

        // The offline check comes first, so neither the audit call nor the dialog runs without a
        // connection; the user is warned and the command reports Cancelled, not Failed.
        if (renraraPlugin.IsOffline) {
            RevitLogger.LogInfo("The renrara Plugin appears to be offline. Unable to perform Account Management at this time.");
            MessageBox.Show($"The renrara Plugin appears to be offline.\n\nUnable to perform Account Management at this time.", "Account Management offline",                 
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return Result.Cancelled;
        }

        // Auditing is best effort: any exception is swallowed so a failed audit never keeps the
        // Account Manager from opening.
        try {
            Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Account Management command has been executed.");
        }
        catch {
        }

        try {
            // ShowDialog blocks until the window closes, after which the using declaration
            // disposes the form.
            using var account = new AccountManager();
            account.ShowDialog();
        }
        catch (Exception ex) {
            RevitLogger.Log("Error opening Account Management window", ex);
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
