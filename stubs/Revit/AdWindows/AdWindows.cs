// Stands in for Revit's AdWindows.dll (Autodesk.Windows): the add-in's code only names these two types.
namespace Autodesk.Windows
{
    /// <summary>Named by an alias in the add-in's Forms/AdvancedExport.Designer.cs; holds nothing here.</summary>
    public static class ComponentManager
    {
    }

    /// <summary>Return type of the add-in's IUIRevitItemConverter.GetRibbonItem; carries the item's id and text.</summary>
    public class RibbonItem
    {
        public string Id { get; set; }
        public string Text { get; set; }
    }
}
