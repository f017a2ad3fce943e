/*
 * Extends the external command contract with settable Revit application and document handles and a
 * transaction-required flag.
 */
#region Using Directives

using Autodesk.Revit.UI;

#endregion

namespace renrara.Revit.Plugin
{
    public interface IRevitCommand : IExternalCommand
    {
        UIApplication RevitApp { get; set; }
        UIDocument RevitDoc { get; set; }

        bool RequiresTransaction { get; set; }
    }
}
