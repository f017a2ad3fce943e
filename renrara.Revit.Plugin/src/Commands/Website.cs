using renrara.Revit.ObjectLite;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara;
using System;
using System.Diagnostics;

namespace renrara.Revit.Plugin.Commands;

/// <summary>
/// Implements the Revit IExternalCommand interface to be used as a custom command.
/// </summary>
[Transaction(TransactionMode.Manual)]
[Regeneration(RegenerationOption.Manual)]
[Journaling(JournalingMode.UsingCurrentJournalingSetting)]
internal class Website : IExternalCommand
{
    /// <summary>
    /// Required Method (required for IExternalCommand).
    /// </summary>
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        try {
            RevitLogger.LogInfo("Website command has been executed.");
            // UseShellExecute passes the URL to the default browser; without it Process.Start
            // treats the URL as a program and throws.
            Process.Start(new ProcessStartInfo("https://www.doorhardware.example/en") { UseShellExecute = true});
            return Result.Succeeded;
        }
        catch (Exception ex) {
            // Any launch failure is logged and returned as Failed so that Revit never sees the
            // exception.
            RevitLogger.Log("Error opening website", ex);
            return Result.Failed;
        }
    }
}
