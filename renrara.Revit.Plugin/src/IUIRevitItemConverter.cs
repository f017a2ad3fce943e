using Autodesk.Revit.UI;

namespace renrara.Revit.Plugin
{
    // Converts a Revit ribbon item to a UI ribbon item
    interface IUIRevitItemConverter
    {
        /// <summary>
        /// The argument is the Revit UI RibbonItem; the result is the Autodesk.Windows type.
        /// </summary>
        Autodesk.Windows.RibbonItem GetRibbonItem(RibbonItem item);
    }
}
