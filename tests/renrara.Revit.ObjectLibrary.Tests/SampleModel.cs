using System;
using System.IO;
using Autodesk.Revit.UI;
using Xunit;

// renrara.Revit.ObjectLibrary keeps static caches (Opening.TypeParams, ...): run the tests one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace renrara.Revit.ObjectLibrary.Tests
{
    /// <summary>
    /// Opens a fresh copy of the Revit stand-in's sample model (stubs/Revit/SampleModel.xml, with its linked SampleLink.xml) in a temporary folder.
    /// </summary>
    internal static class SampleModel
    {
        public static UIDocument Open(out string path)
        {
            string folder = Path.Combine(Path.GetTempPath(), "renrara-005-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            path = Path.Combine(folder, "SampleModel.xml");
            File.Copy(Path.Combine(AppContext.BaseDirectory, "SampleModel.xml"), path);
            File.Copy(Path.Combine(AppContext.BaseDirectory, "SampleLink.xml"), Path.Combine(folder, "SampleLink.xml"));
            return Reopen(path);
        }

        public static UIDocument Open() { return Open(out _); }

        public static UIDocument Reopen(string path)
        {
            var ui = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2025.0"));
            return ui.OpenAndActivateDocument(path);
        }

        public static string TempFile(string extension)
        {
            string folder = Path.Combine(Path.GetTempPath(), "renrara-005-tests");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, Guid.NewGuid().ToString("N") + extension);
        }
    }
}
