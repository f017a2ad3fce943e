using renrara.Revit.ObjectLite;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Diagnostics;

namespace renrara.Revit.Plugin.Commands;

/// <summary>
/// Implements the Revit IExternalCommand interface to be used as a custom command.
/// </summary>
[Transaction(TransactionMode.Manual)]
[Regeneration(RegenerationOption.Manual)]
[Journaling(JournalingMode.UsingCurrentJournalingSetting)]
internal class BimObjects : IExternalCommand
{
    /// <summary>
    /// Required Method (required for IExternalCommand).
    /// </summary>
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        try {
            RevitLogger.LogInfo("BIM Objects command has been executed.");
            // UseShellExecute must be true to hand the URL to the default browser; its default is
            // false on .NET Core and later, where starting a URL directly throws.
            Process.Start(new ProcessStartInfo("https://www.bimobject.com/en/search?brands=27d4b0e3-a131-4c11-8755-8eeb4cce85b0") { UseShellExecute = true });
            return Result.Succeeded;
        }
        catch (Exception ex) {
            // Launch failures are logged and returned as Failed instead of reaching Revit as an
            // unhandled exception.
            RevitLogger.Log("Error opening website", ex);
            return Result.Failed;
        }
    }
}
