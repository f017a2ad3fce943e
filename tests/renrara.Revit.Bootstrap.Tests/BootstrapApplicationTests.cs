using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using Xunit;

namespace renrara.Revit.Bootstrap.Tests
{
    /// <summary>
    /// The bootstrap on .NET 8: Revit 2025+ starts BootstrapApplication, which picks the payload for the Revit update,
    /// loads renrara.Revit.Plugin.dll with its dependencies into its own load context and starts renraraPlugin.
    /// Each test lays out an add-in folder of its own: Bootstrap/renrara.Revit.Bootstrap.dll beside "BIM App 2025" and "BIM App 2027".
    /// </summary>
    public class BootstrapApplicationTests : IDisposable
    {
        private readonly string addinFolder = Directory.CreateTempSubdirectory("renrara-bootstrap-").FullName;
        private readonly StringWriter console = new StringWriter();
        private readonly TextWriter consoleOut = Console.Out;

        public BootstrapApplicationTests()
        {
            Console.SetOut(console);
        }

        public void Dispose()
        {
            Console.SetOut(consoleOut);
            Directory.Delete(addinFolder, true);
        }

        [Theory]
        [InlineData("2026.4", "BIM App 2025")]
        [InlineData("2026.5", "BIM App 2027")]
        public void LoadsThePayloadOfTheRevitUpdate(string subVersionNumber, string payloadFolder)
        {
            PlacePayload("BIM App 2025");
            PlacePayload("BIM App 2027");
            var bootstrap = LoadBootstrap(out var addinContext);
            var application = StartRevit(subVersionNumber);

            bootstrap.OnStartup(application);

            Assert.Equal(Path.Combine(addinFolder, payloadFolder, "renrara.Revit.Plugin.dll"), LoadedAssembly(addinContext, "renrara.Revit.Plugin").Location);
            bootstrap.OnShutdown(application);
        }

        [Fact]
        public void RefusesARevitVersionOtherThan2025Or2026()
        {
            PlacePayload("BIM App 2025");
            var bootstrap = LoadBootstrap(out var addinContext);

            Assert.Equal(Result.Failed, bootstrap.OnStartup(StartRevit("2024.2")));

            Assert.Contains("renrara bootstrap startup error", console.ToString());
            Assert.Contains("NotSupportedException: This bootstrap supports Revit 2025+; detected 2024.2.", console.ToString());
            Assert.Null(LoadedAssembly(addinContext, "renrara.Revit.Plugin"));
        }

        [Fact]
        public void ShowsTheStartupErrorWhenThePayloadIsMissing()
        {
            var bootstrap = LoadBootstrap(out _);

            Assert.Equal(Result.Failed, bootstrap.OnStartup(StartRevit("2025.3")));

            Assert.Contains("renrara bootstrap startup error", console.ToString());
            Assert.Contains("FileNotFoundException: The selected Revit payload was not found: "
                + Path.Combine(addinFolder, "BIM App 2025", "renrara.Revit.Plugin.dll"), console.ToString());
        }

        [Fact]
        public void StartsRenraraPluginFromThePayloadWithItsDependencies()
        {
            PlacePayload("BIM App 2025");
            var bootstrap = LoadBootstrap(out var addinContext);
            var application = StartRevit("2025.3");

            Assert.Equal(Result.Succeeded, bootstrap.OnStartup(application));

            var payload = LoadedAssembly(addinContext, "renrara.Revit.Plugin");
            Assert.True(typeof(IExternalApplication).IsAssignableFrom(payload.GetType("renrara.Revit.Plugin.renraraPlugin", true)));
            Assert.Equal(Path.Combine(addinFolder, "BIM App 2025", "renrara.Revit.ObjectLite.dll"), LoadedAssembly(addinContext, "renrara.Revit.ObjectLite").Location);
            Assert.Equal(Result.Succeeded, bootstrap.OnShutdown(application));
        }

        private static UIControlledApplication StartRevit(string subVersionNumber)
        {
            return new UIControlledApplication(new UIApplication(new Application(subVersionNumber)));
        }

        /// <summary>Loads the bootstrap as Revit loads an add-in: from its folder into a load context of its own; Revit's API is shared.</summary>
        private IExternalApplication LoadBootstrap(out AssemblyLoadContext addinContext)
        {
            var bootstrapPath = Path.Combine(Directory.CreateDirectory(Path.Combine(addinFolder, "Bootstrap")).FullName, "renrara.Revit.Bootstrap.dll");
            File.Copy(typeof(Renrara.Revit.Bootstrap.BootstrapApplication).Assembly.Location, bootstrapPath);
            addinContext = new AssemblyLoadContext(addinFolder);
            var bootstrapType = addinContext.LoadFromAssemblyPath(bootstrapPath).GetType("Renrara.Revit.Bootstrap.BootstrapApplication", true);
            return (IExternalApplication)Activator.CreateInstance(bootstrapType);
        }

        /// <summary>Copies the payload build (the add-in's output, or the test payload while the add-in is not built) into the add-in folder.</summary>
        private void PlacePayload(string folderName)
        {
            var source = Path.Combine(AppContext.BaseDirectory, "payload");
            var target = Directory.CreateDirectory(Path.Combine(addinFolder, folderName)).FullName;
            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                var copy = Path.Combine(target, Path.GetRelativePath(source, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
        }

        private static Assembly LoadedAssembly(AssemblyLoadContext context, string name)
        {
            return context.Assemblies.SingleOrDefault(a => a.GetName().Name == name);
        }
    }
}
