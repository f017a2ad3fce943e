namespace renrara.Revit.ObjectLite.Exceptions
{
    /// <summary>
    /// Component/renrara.Revit.OpeningsComparison.cs imports this namespace; nothing in the code uses a type of it,
    /// so it only has to exist.
    /// </summary>
    internal static class NamespaceDeclaration
    {
    }
}
