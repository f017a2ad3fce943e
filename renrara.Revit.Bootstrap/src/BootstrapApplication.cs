/*
 * Chooses one of two builds of a payload Revit plugin from the running Revit's update number,
 * loads it into the same assembly load context as this assembly, and forwards Revit's startup and
 * shutdown calls to it. During startup a handler on that context's Resolving event finds the
 * payload's own dependencies through its deps file or its folder, and leaves host and runtime
 * assemblies to normal binding. A payload whose startup succeeds is kept in a static field so
 * shutdown can reach it. Failure or shutdown removes the handler and clears the load state.
 * Startup errors appear in a task dialog and return Result.Failed.
 */
namespace Renrara.Revit.Bootstrap
{
    using Autodesk.Revit.UI;
    using System;
    using System.Reflection;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Loader;

    public sealed class BootstrapApplication : IExternalApplication
    {
        /// <summary>
        /// Both paths are relative to the bootstrap folder, so "../" points to a sibling folder;
        /// with the bootstrap in X/Bootstrap, this resolves to X/BIM App
        /// 2025/renrara.Revit.Plugin.dll.
        /// </summary>
        private const string Net8PayloadRelativePath = "../BIM App 2025/renrara.Revit.Plugin.dll";
        private const string Net10PayloadRelativePath = "../BIM App 2027/renrara.Revit.Plugin.dll";
        private const string PayloadApplicationTypeName = "renrara.Revit.Plugin.renraraPlugin";
        /// <summary>
        /// Filled once, when the type is initialized, from the runtime's platform assembly list.
        /// </summary>
        private static readonly HashSet<string> TrustedPlatformAssemblyNames = CreateTrustedPlatformAssemblyNameSet();

        /// <summary>
        /// Set only after the payload's OnStartup returns Succeeded; while it is null, OnShutdown
        /// has nothing to forward.
        /// </summary>
        private static IExternalApplication payloadApplication;
        private AssemblyLoadContext loadContext;
        private AssemblyDependencyResolver dependencyResolver;
        private string payloadDirectory;

        public Result OnStartup(UIControlledApplication application)
        {
            ArgumentNullException.ThrowIfNull(application);

            try
            {
                var bootstrapDirectory = GetBootstrapDirectory();
                // For example, SubVersionNumber "2026.5" selects the 2027 folder, and "2025.4"
                // selects the 2025 folder.
                var payloadRelativePath = RequiresNet10Payload(application)
                    ? Net10PayloadRelativePath
                    : Net8PayloadRelativePath;
                var payloadAssemblyPath = Path.GetFullPath(Path.Combine(bootstrapDirectory, payloadRelativePath));

                if (!File.Exists(payloadAssemblyPath))
                {
                    throw new FileNotFoundException(
                        $"The selected Revit payload was not found: {payloadAssemblyPath}",
                        payloadAssemblyPath);
                }

                // The payload goes into this assembly's own context so that it binds to the same
                // RevitAPI types as the host; otherwise the IsAssignableFrom check below would
                // fail on type identity.
                this.loadContext = AssemblyLoadContext.GetLoadContext(typeof(BootstrapApplication).Assembly)
                    ?? throw new InvalidOperationException("The Revit assembly load context could not be determined.");
                this.payloadDirectory = Path.GetDirectoryName(payloadAssemblyPath)
                    ?? throw new InvalidOperationException($"The payload directory could not be determined: {payloadAssemblyPath}");
                this.dependencyResolver = new AssemblyDependencyResolver(payloadAssemblyPath);
                // The handler is attached before loading because dependencies can be requested
                // during the load, the type lookup or construction. Resolving runs only after
                // normal probing has failed.
                this.loadContext.Resolving += this.ResolvePayloadDependency;

                var payloadAssembly = this.loadContext.LoadFromAssemblyPath(payloadAssemblyPath);
                // With throwOnError set, a missing type throws instead of returning null, and the
                // catch below handles it.
                var applicationType = payloadAssembly.GetType(PayloadApplicationTypeName, throwOnError: true, ignoreCase: false);
                if (!typeof(IExternalApplication).IsAssignableFrom(applicationType))
                {
                    throw new InvalidOperationException(
                        $"renrara.Revit.Plugin.renraraPlugin does not implement {typeof(IExternalApplication).FullName} from Revit's API context.");
                }

                var applicationInstance = (IExternalApplication)Activator.CreateInstance(applicationType)
                    ?? throw new InvalidOperationException("Could not create renrara.Revit.Plugin.renraraPlugin.");

                // Only a Succeeded result keeps the instance. For any other result the handler is
                // removed and the payload is never asked to shut down.
                var result = applicationInstance.OnStartup(application);
                if (result == Result.Succeeded)
                {
                    payloadApplication = applicationInstance;
                }
                else
                {
                    this.StopResolvingPayloadDependencies();
                }

                return result;
            }
            catch (Exception exception)
            {
                this.StopResolvingPayloadDependencies();
                ShowStartupFailure(exception);
                return Result.Failed;
            }
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            ArgumentNullException.ThrowIfNull(application);

            try
            {
                // With no payload held this returns Succeeded, and an exception thrown by the
                // payload becomes Failed. The finally block clears state in either case.
                return payloadApplication?.OnShutdown(application) ?? Result.Succeeded;
            }
            catch (Exception)
            {
                return Result.Failed;
            }
            finally
            {
                payloadApplication = null;
                this.StopResolvingPayloadDependencies();
            }
        }

        private static bool RequiresNet10Payload(UIControlledApplication application)
        {
            var subVersionNumber = application.ControlledApplication.SubVersionNumber;
            if (!Version.TryParse(subVersionNumber, out var revitVersion))
            {
                throw new InvalidOperationException(
                    $"Cannot determine the Revit update from SubVersionNumber '{subVersionNumber}'. No payload was loaded.");
            }

            // Only major versions 2025 and 2026 pass; for example, "2024.2" or "2027.0" throws and
            // no payload is loaded.
            if (revitVersion.Major < 2025 || revitVersion.Major > 2026)
            {
                throw new NotSupportedException(
                    $"This bootstrap supports Revit 2025+; detected {subVersionNumber}.");
            }

            // The update number decides the build: minor 5 or higher, as in "2026.5", needs the
            // 2027 folder payload, and lower minors such as "2025.4" use the 2025 one.
            return revitVersion.Minor >= 5;
        }

        private Assembly ResolvePayloadDependency(AssemblyLoadContext loadContext, AssemblyName assemblyName)
        {
            var simpleName = assemblyName.Name;
            // Returning null declines the request. Host-owned names are skipped so that a second
            // copy is not loaded from the payload folder.
            if (string.IsNullOrWhiteSpace(simpleName) || IsHostOwnedAssembly(simpleName))
            {
                return null;
            }

            // The payload's deps file is tried first. If it gives no path, the fallback looks for
            // the simple name in the payload folder, so a request for "Foo" checks
            // payloadDirectory/Foo.dll without comparing versions.
            var resolvedPath = this.dependencyResolver?.ResolveAssemblyToPath(assemblyName);
            if (resolvedPath is null && this.payloadDirectory is not null)
            {
                var sameDirectoryPath = Path.Combine(this.payloadDirectory, $"{simpleName}.dll");
                if (File.Exists(sameDirectoryPath))
                {
                    resolvedPath = sameDirectoryPath;
                }
            }

            return resolvedPath is not null
                ? loadContext.LoadFromAssemblyPath(Path.GetFullPath(resolvedPath))
                : null;
        }

        private static bool IsHostOwnedAssembly(string simpleName)
        {
            // The set's comparer ignores case, like the fixed names below.
            if (TrustedPlatformAssemblyNames.Contains(simpleName))
            {
                return true;
            }

            return simpleName.Equals("RevitAPI", StringComparison.OrdinalIgnoreCase)
                || simpleName.Equals("RevitAPIUI", StringComparison.OrdinalIgnoreCase)
                || simpleName.Equals("AdWindows", StringComparison.OrdinalIgnoreCase)
                || simpleName.Equals("UIFramework", StringComparison.OrdinalIgnoreCase)
                || simpleName.Equals("mscorlib", StringComparison.OrdinalIgnoreCase)
                || simpleName.Equals("netstandard", StringComparison.OrdinalIgnoreCase)
                || simpleName.Equals("System", StringComparison.OrdinalIgnoreCase)
                || simpleName.StartsWith("System.", StringComparison.OrdinalIgnoreCase)
                || simpleName.StartsWith("Microsoft.Win32.", StringComparison.OrdinalIgnoreCase)
                || simpleName.Equals("PresentationCore", StringComparison.OrdinalIgnoreCase)
                || simpleName.Equals("PresentationFramework", StringComparison.OrdinalIgnoreCase)
                || simpleName.Equals("WindowsBase", StringComparison.OrdinalIgnoreCase);
        }

        private static HashSet<string> CreateTrustedPlatformAssemblyNameSet()
        {
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // The runtime gives this as full paths joined by Path.PathSeparator. When it is
            // missing or blank, the set stays empty and only the fixed names count as host-owned.
            var trustedPlatformAssemblies = AppContext.GetData("TRUSTED_PLATFORM_ASSEMBLIES") as string;
            if (string.IsNullOrWhiteSpace(trustedPlatformAssemblies))
            {
                return names;
            }

            foreach (var path in trustedPlatformAssemblies.Split(Path.PathSeparator))
            {
                // Only the file name without extension is kept, so "C:\dotnet\System.Linq.dll"
                // adds "System.Linq".
                var name = Path.GetFileNameWithoutExtension(path);
                if (!string.IsNullOrWhiteSpace(name))
                {
                    names.Add(name);
                }
            }

            return names;
        }

        private static string GetBootstrapDirectory()
        {
            var location = typeof(BootstrapApplication).Assembly.Location;
            var directory = Path.GetDirectoryName(location);
            // An empty Location, as for an assembly loaded from bytes, yields no directory and
            // throws here.
            if (string.IsNullOrWhiteSpace(directory))
            {
                throw new InvalidOperationException("The bootstrap assembly directory could not be determined.");
            }

            return directory;
        }

        private void StopResolvingPayloadDependencies()
        {
            // The null check lets this run more than once, as on a failed startup followed by
            // shutdown, without unsubscribing from a missing context.
            if (this.loadContext is not null)
            {
                this.loadContext.Resolving -= this.ResolvePayloadDependency;
            }

            this.dependencyResolver = null;
            this.payloadDirectory = null;
            this.loadContext = null;
        }

        private static void ShowStartupFailure(Exception exception)
        {
            // The innermost exception is shown, so a constructor error wrapped by
            // Activator.CreateInstance appears with its own type and message.
            var rootException = exception.GetBaseException();
            TaskDialog.Show(
                "renrara bootstrap startup error",
                $"No payload was started.\n\n{rootException.GetType().Name}: {rootException.Message}");
        }
    }
}
