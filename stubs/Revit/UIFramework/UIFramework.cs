// Stands in for Revit's UIFramework.dll: the add-in's Forms/TermsAndConditions.cs only has `using UIFramework;`, so the namespace must exist.
namespace UIFramework
{
    internal static class NamespacePlaceholder
    {
    }
}
