// Stands in for Revit's UIFramework.dll: 004 Forms/TermsAndConditions.cs only has `using UIFramework;`, so the namespace must exist.
namespace UIFramework
{
    internal static class NamespacePlaceholder
    {
    }
}
