using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara;

namespace renrara.Revit.Plugin.Commands;

/// <summary>
/// Implements the Revit IExternalCommand interface to be used as a custom command.
/// </summary>
[Transaction(TransactionMode.Manual)]
[Regeneration(RegenerationOption.Manual)]
[Journaling(JournalingMode.UsingCurrentJournalingSetting)]
internal class Dynamo : IExternalCommand
{
    /// <summary>
    /// Required Method (required for IExternalCommand).
    /// </summary>
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        // This command does nothing and always returns Succeeded; no transaction is opened.
        return Result.Succeeded;
    }
}
