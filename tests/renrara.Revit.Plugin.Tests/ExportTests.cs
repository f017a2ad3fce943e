using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Autodesk.Revit.UI;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using NPOI.XSSF.UserModel;
using renrara.Revit.ObjectLite;
using renrara.Revit.Plugin.Forms;
using Xunit;
using Export = renrara.Revit.Plugin.Commands.Export;

namespace renrara.Revit.Plugin.Tests
{
    /// <summary>
    /// The Export command on a copy of the sample model: openings and parameters chosen in its wizard, written to Excel,
    /// JSON and XML as SaveExportLocally does, and sent to the web-service stand-in by SendExportToServer.
    /// </summary>
    public class ExportTests : IClassFixture<StandInService>, IDisposable
    {
        private readonly StandInService service;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "renrara-004-tests", Guid.NewGuid().ToString("N"));
        private readonly UIDocument doc;
        private readonly Project project;

        public ExportTests(StandInService service)
        {
            this.service = service;
            Directory.CreateDirectory(folder);
            string model = Path.Combine(folder, "SampleModel.xml");
            File.Copy(Path.Combine(AppContext.BaseDirectory, "SampleModel.xml"), model);
            File.Copy(Path.Combine(AppContext.BaseDirectory, "SampleLink.xml"), Path.Combine(folder, "SampleLink.xml"));
            doc = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2025.0")).OpenAndActivateDocument(model);

            // as Export.Execute does before it shows the wizard
            Export.RevitApp = doc.Application;
            Export.RevitDoc = doc;
            project = ProjectManagement.InitializeProject(doc);
            Export.RefreshExtraction(project);
        }

        public void Dispose()
        {
            try { File.Delete(Path.Combine(ProjectManagement.ProjectsFolder, project.GUID + ".xml")); } catch (IOException) { }
            Directory.Delete(folder, true);
        }

        /// <summary>The wizard with D101 and W101 chosen and the parameters Mark and Comments, finished with Export.</summary>
        private ExportOptionWizard ChooseInWizard()
        {
            var wizard = new ExportOptionWizard(doc, project, true);
            wizard.Show();
            var openings = (CheckedListBox)wizard.Controls.Find("clbOpenings", true)[0];
            var parameters = (CheckedListBox)wizard.Controls.Find("clbParameters", true)[0];
            for (int i = 0; i < openings.Items.Count; i++)
                openings.SetItemChecked(i, openings.Items[i].ToString().StartsWith("D101 ") || openings.Items[i].ToString().StartsWith("W101 "));
            for (int i = 0; i < parameters.Items.Count; i++)
                parameters.SetItemChecked(i, parameters.Items[i].ToString().StartsWith("Mark (") || parameters.Items[i].ToString().StartsWith("Comments (") || parameters.Items[i].ToString().StartsWith("Level ("));
            ((Button)wizard.Controls.Find("btnOK", true)[0]).PerformClick();
            Assert.Equal(DialogResult.OK, wizard.DialogResult);
            return wizard;
        }

        [Fact]
        public void Export_WritesTheChosenOpeningsAndParameters_ToExcelJsonAndXml()
        {
            var openingsDocument = new OpeningsDocument { ProjectDetails = project, DocumentDate = DateTime.Now };
            using (ExportOptionWizard wizard = ChooseInWizard())
            {
                openingsDocument.Openings = wizard.SelectedOpenings;
                Assert.Equal(new[] { "Comments", "Level", "Mark" }, wizard.SelectedParameters.Select(p => p.Definition.Name).OrderBy(n => n));
            }

            // what SaveExportLocally makes of them
            var exported = openingsDocument.Openings.Select(o => new ExportedOpening { ElementID = o.ElementID, GUID = o.GUID, Name = o.Name, Data = o.Parameters }).ToList();
            string xlsx = Path.Combine(folder, "export.xlsx"), json = Path.Combine(folder, "export.json"), xml = Path.Combine(folder, "export.xml");
            Assert.True(Files.CreateExcelExportFile(openingsDocument, xlsx));
            Assert.True(Files.SerializeAndSaveJSON(exported, json));
            Assert.True(Files.SerializeAndSaveXML(exported, xml));

            List<ExportedOpening> fromJson = JsonConvert.DeserializeObject<List<ExportedOpening>>(File.ReadAllText(json));
            List<ExportedOpening> fromXml;
            using (var reader = new StreamReader(xml))
                fromXml = (List<ExportedOpening>)new XmlSerializer(typeof(List<ExportedOpening>)).Deserialize(reader);
            foreach (var read in new[] { fromJson, fromXml })
            {
                Assert.Equal(new long[] { 100, 104 }, read.Select(o => o.ElementID).OrderBy(id => id));
                ExportedOpening d101 = read.Single(o => o.ElementID == 100);
                Assert.Equal(new[] { "Comments", "Level", "Mark" }, d101.Data.Select(p => p.RevitParameterName).OrderBy(n => n));
                Assert.Equal("D101", d101.Data["Mark"].ParameterValue);
                Assert.Equal("Office entrance", d101.Data["Comments"].ParameterValue);
            }

            using (var stream = File.OpenRead(xlsx))
            {
                var sheet = new XSSFWorkbook(stream).GetSheetAt(0);
                var header = Enumerable.Range(0, sheet.GetRow(0).LastCellNum).Select(c => sheet.GetRow(0).GetCell(c).StringCellValue).ToList();
                Assert.Equal(3, sheet.LastRowNum + 1);
                var d101 = Enumerable.Range(1, 2).Select(r => sheet.GetRow(r)).Single(row => row.GetCell(header.IndexOf("Mark")).StringCellValue == "D101");
                Assert.Equal("Office entrance", d101.GetCell(header.IndexOf("Comments")).StringCellValue);
                Assert.DoesNotContain("Door Material", header);
            }
        }

        /// <summary>Keeps what a BackgroundWorker posts back when it completes (the command's completion handler shows a WPF
        /// message box, which cannot load under Mono).</summary>
        private sealed class CompletionContext : SynchronizationContext
        {
            public readonly ManualResetEventSlim Posted = new ManualResetEventSlim();
            public object State;
            public override void Post(SendOrPostCallback d, object state) { State = state; Posted.Set(); }
        }

        /// <summary>Export.SendExportToServer, and what its worker reports when done.</summary>
        private System.ComponentModel.RunWorkerCompletedEventArgs Send(OpeningsDocument openingsDocument)
        {
            SynchronizationContext previous = SynchronizationContext.Current;
            var context = new CompletionContext();
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                var send = typeof(Export).GetMethod("SendExportToServer", BindingFlags.NonPublic | BindingFlags.Static);
                Assert.Equal(Result.Succeeded, send.Invoke(null, new object[] { project, openingsDocument }));
                Assert.True(context.Posted.Wait(TimeSpan.FromSeconds(60)));
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
            return (System.ComponentModel.RunWorkerCompletedEventArgs)context.State;
        }

        [Fact]
        public void Send_ZipsTheJsonWithTheFloorPlans_AndTheServiceStoresIt()
        {
            Registration user = AccountTests.NewRegistration(service.Country, "export@example.test", "Secret#1");
            Assert.True(AccountManagement.SaveRegistration(user));
            var openingsDocument = new OpeningsDocument { ProjectDetails = project, DocumentDate = DateTime.Now };
            using (ExportOptionWizard wizard = ChooseInWizard())
                openingsDocument.Openings = wizard.SelectedOpenings;
            project.FloorPlanZipFilename = Path.Combine(folder, "plans.zip");
            File.WriteAllText(Path.Combine(folder, "plan.txt"), "Level 1");
            Files.CreateZipFile(new List<string> { Path.Combine(folder, "plan.txt") }, "", project.FloorPlanZipFilename);

            Assert.Null(Send(openingsDocument).Error);

            string hash = Project.CreateHash(user.UserID, project);
            string sent = Directory.GetDirectories(Path.Combine(service.DataFolder, "exports", user.UserID.ToString())).Single();
            using (var zip = new ZipFile(Path.Combine(sent, "export.zip")))
            {
                Assert.Equal(new[] { hash + "-FloorPlans.zip", hash + ".json" }, zip.Cast<ZipEntry>().Select(e => e.Name).OrderBy(n => n, StringComparer.Ordinal));
                using (var reader = new StreamReader(zip.GetInputStream(zip.GetEntry(hash + ".json"))))
                {
                    var received = Newtonsoft.Json.Linq.JObject.Parse(reader.ReadToEnd());
                    Assert.Equal(new[] { "D101", "W101" }, received["Openings"].Select(o => (string)o["Parameters"].Single(p => (string)p["RevitParameterName"] == "Mark")["ParameterValue"]).OrderBy(m => m));
                }
            }
            Assert.Contains(project.GUID, File.ReadAllText(Path.Combine(sent, "project.xml")));
        }

        [Fact]
        public void Send_LeavesTheProjectItsDocumentsSetsAndCategories_AndSendsNone()
        {
            Registration user = AccountTests.NewRegistration(service.Country, "history@example.test", "Secret#1");
            Assert.True(AccountManagement.SaveRegistration(user));
            project.Documents.Add(new OpeningsDocument { DocumentType = DocumentType.SPEC_OPENINGS, Version = "History-1" });
            project.HardwareSets.Add(new renrara.Revit.ObjectLite.Hardware.HardwareDocument { Project = "Set-History" });
            project.FavouriteCategories.Add(new RevitCategory { Name = "Favourite-Doors" });
            var openingsDocument = new OpeningsDocument { ProjectDetails = project, DocumentDate = DateTime.Now, Openings = new List<Opening> { new Opening { Mark = "D101", ElementID = 100 } } };

            Assert.Null(Send(openingsDocument).Error);

            // the command then adds the export to this project and saves it
            Assert.Equal(new[] { "History-1" }, project.Documents.Select(d => d.Version));
            Assert.Equal(new[] { "Set-History" }, project.HardwareSets.Select(h => h.Project));
            Assert.Equal(new[] { "Favourite-Doors" }, project.FavouriteCategories.Select(c => c.Name));
            string sent = File.ReadAllText(Path.Combine(Directory.GetDirectories(Path.Combine(service.DataFolder, "exports", user.UserID.ToString())).Single(), "project.xml"));
            Assert.Contains(project.GUID, sent);
            Assert.DoesNotContain("History", sent);
        }

        [Fact]
        public void Send_WhenTheServiceCannotBeReached_TheWorkerReportsTheError()
        {
            Assert.True(AccountManagement.SaveRegistration(AccountTests.NewRegistration(service.Country, "unsent@example.test", "Secret#1")));
            var openingsDocument = new OpeningsDocument { ProjectDetails = project, DocumentDate = DateTime.Now, Openings = new List<Opening> { new Opening { Mark = "D101", ElementID = 100 } } };
            Services.CombinedAddress = new System.ServiceModel.EndpointAddress("http://127.0.0.1:1/Combined.svc");
            try
            {
                // the command's completion handler then tells the user and offers the local save
                Assert.NotNull(Send(openingsDocument).Error);
            }
            finally
            {
                Services.CombinedAddress = null;
                Services.SetServiceURL(service.Country);
            }
        }
    }
}
