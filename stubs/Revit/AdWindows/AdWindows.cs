// Stands in for Revit's AdWindows.dll (Autodesk.Windows): the add-in's code only names these two types.
namespace Autodesk.Windows
{
    /// <summary>Named by an alias in 004 Forms/AdvancedExport.Designer.cs; holds nothing here.</summary>
    public static class ComponentManager
    {
    }

    /// <summary>Return type of 004 IUIRevitItemConverter.GetRibbonItem; carries the item's id and text.</summary>
    public class RibbonItem
    {
        public string Id { get; set; }
        public string Text { get; set; }
    }
}
