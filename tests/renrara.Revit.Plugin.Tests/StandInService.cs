using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;
using renrara.Revit.Plugin;

namespace renrara.Revit.Plugin.Tests
{
    /// <summary>
    /// The web-service stand-in (stubs/WebService) run with mono on a free 127.0.0.1 port and a temporary data folder,
    /// with the add-in's service setting pointed at it and its local account data cleared.
    /// </summary>
    public sealed class StandInService : IDisposable
    {
        private readonly Process process;

        /// <summary>The add-in's settings on this machine before the tests, put back afterwards.</summary>
        private readonly Dictionary<string, object> savedSettings = new Dictionary<string, object>();

        public string DataFolder { get; }
        public string ServerUrl { get; }

        /// <summary>The first country the stand-in serves, with its addresses.</summary>
        public ObjectLite.Country Country { get; }

        public StandInService()
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "renrara-stand-in-" + Guid.NewGuid().ToString("N"));
            int port = FreePort();
            ServerUrl = $"http://127.0.0.1:{port}/";

            // tests/renrara.Revit.Plugin.Tests/bin/<Configuration>/net48 -> stubs/WebService/bin/<Configuration>/net48
            var output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string exe = Path.GetFullPath(Path.Combine(output.FullName, "..", "..", "..", "..", "..",
                "stubs", "WebService", "bin", output.Parent.Name, "net48", "renrara.WebService.Stub.exe"));
            process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port} \"{DataFolder}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            WaitUntilServing();

            // The add-in's state: the setting that points it at the service, no local registration.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(WindowsRegistry.KeyPath))
            {
                foreach (string name in key?.GetValueNames() ?? new string[0])
                    savedSettings[name] = key.GetValue(name);
            }
            Registry.CurrentUser.DeleteSubKeyTree(WindowsRegistry.KeyPath, false);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(WindowsRegistry.KeyPath))
            {
                key.SetValue(WindowsRegistry.ServiceURLValue, ServerUrl + "Combined.svc");
            }
            Services.CombinedAddress = null;
            AccountManagement.RefreshRegistration();
            AccessManagement.RefreshUserAccess();
            renraraPlugin.LoggedOnUser = null;
            // the add-in asks the countries (with their addresses) once a session: of this stand-in, not of another test class's
            typeof(AccountManagement).GetField("_Countries", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            Country = ServiceClient.GetCountries().GetAwaiter().GetResult()[0];
            Services.SetServiceURL(Country);
        }

        public string ReadFile(string name)
        {
            string path = Path.Combine(DataFolder, name);
            return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }

        public void WriteFile(string name, string text)
        {
            File.WriteAllText(Path.Combine(DataFolder, name), text);
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private void WaitUntilServing()
        {
            for (int i = 0; i < 100; i++)
            {
                if (process.HasExited)
                    throw new InvalidOperationException("The web-service stand-in stopped at its start.");
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, new Uri(ServerUrl).Port);
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("The web-service stand-in did not start.");
        }

        public void Dispose()
        {
            try
            {
                if (!process.HasExited)
                    process.Kill();
                process.WaitForExit(5000);
            }
            finally
            {
                process.Dispose();
                Services.CombinedAddress = null;
                Registry.CurrentUser.DeleteSubKeyTree(WindowsRegistry.KeyPath, false);
                if (savedSettings.Count > 0)
                {
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(WindowsRegistry.KeyPath))
                    {
                        foreach (var setting in savedSettings)
                            key.SetValue(setting.Key, setting.Value);
                    }
                }
                try { Directory.Delete(DataFolder, true); } catch (IOException) { }
            }
        }
    }
}
