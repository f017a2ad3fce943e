using AutoUpdate.Classes;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Serialization;

namespace AutoUpdate.Tests
{
    /// <summary>
    /// The web-service stand-in (stubs/WebService) on a free 127.0.0.1 port with a temporary data folder; the updater's client pointed at it.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        public readonly string Data = Path.Combine(Path.GetTempPath(), "autoupdate-service-" + Guid.NewGuid().ToString("N"));
        public readonly string Url;
        private readonly Process process;

        public StandIn()
        {
            Directory.CreateDirectory(Path.Combine(Data, "files", "BIMRelease2025", "GLO"));
            Directory.CreateDirectory(Path.Combine(Data, "versions"));
            File.WriteAllText(Path.Combine(Data, "countries.xml"),
                "<ArrayOfCountry><Country CountryCode=\"GLO\" CountryIdx=\"1\" CombinedBIMServiceURL=\"{server}Combined.svc\" FileURL=\"{server}files/\" TokenVerificationURL=\"{server}oidc/2/token\" /></ArrayOfCountry>");

            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Url = $"http://127.0.0.1:{port}/";

            string exe = Path.Combine(Utility.Files.AssemblyDirectory, "renrara.WebService.Stub.exe");
            process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port} \"{Data}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            process.OutputDataReceived += (sender, e) => { };
            process.BeginOutputReadLine();
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) break; }
                catch (SocketException) { Thread.Sleep(100); }
            }

            // as Program.Main does with its setting
            Utility.SetServiceURL(Url + "Combined.svc");
            Program.Countries = ServiceClient.GetCountries().Result;
        }

        /// <summary>Puts a file where the updater downloads it from: FileURL + BIMRelease2025/GLO/</summary>
        public string Serve(string name, byte[] content)
        {
            string path = Path.Combine(Data, "files", "BIMRelease2025", "GLO", name);
            File.WriteAllBytes(path, content);
            return path;
        }

        /// <summary>Writes the version files of Revit 2025 (what GetBIMVersionFiles answers).</summary>
        public void Manifest(params VersionFile[] files)
        {
            using (var stream = File.Create(Path.Combine(Data, "versions", "2025.xml")))
                new XmlSerializer(typeof(List<VersionFile>)).Serialize(stream, files.ToList());
        }

        public void Dispose()
        {
            try { process.Kill(); } catch { }
            process.Dispose();
            try { Directory.Delete(Data, true); } catch { }
        }
    }
}
