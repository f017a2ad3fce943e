using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLibrary;
using renrara.Revit.ObjectLite;
using renrara.Revit.Plugin.Forms;
using Xunit;
using Opening = renrara.Revit.ObjectLite.Opening;
using RevitHelper = renrara.Revit.ObjectLibrary.RevitHelper;

namespace renrara.Revit.Plugin.Tests
{
    /// <summary>
    /// Importing a renrara specification onto a copy of the sample model (ImportManager, the Import command's download
    /// route) and the openings viewer's write-back of comments, against the web-service stand-in. The dialogs are
    /// answered by <see cref="DialogDriver"/> as a user would.
    /// </summary>
    public class ImportTests : IClassFixture<StandInService>, IDisposable
    {
        // the sample model's doors: D101, D102, D201 are in the stand-in's SampleModel specification, D202 is not
        private const long D101 = 100, D102 = 101, D201 = 102, D202 = 103;

        private readonly StandInService service;
        private readonly string folder;
        private readonly List<string> projectFiles = new List<string>();

        public ImportTests(StandInService service)
        {
            this.service = service;
            folder = Path.Combine(Path.GetTempPath(), "renrara-004-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in new[] { "SampleModel.xml", "SampleLink.xml" })
                File.Copy(Path.Combine(AppContext.BaseDirectory, file), Path.Combine(folder, file));
            AccountManagement.DeleteRegistration();
            renraraPlugin.LoggedOnUser = null;
        }

        public void Dispose()
        {
            projectFiles.ForEach(File.Delete);
            Directory.Delete(folder, true);
        }

        /// <summary>The stand-in's specification for the sample model (seeded for user 1), read as a local file.</summary>
        private string Specification
        {
            get { return Path.Combine(service.DataFolder, "specifications", "1", SpecificationName); }
        }

        private const string SpecificationName = "3383883FC54FF548CEA79133C4D7BDF0_SampleModel-1.json";

        private UIDocument OpenModel()
        {
            var app = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2025.0"));
            return app.OpenAndActivateDocument(Path.Combine(folder, "SampleModel.xml"));
        }

        /// <summary>The project with the renrara parameters on the doors, and the Import command's extraction, as the command makes them.</summary>
        private Project PrepareImport(UIDocument doc)
        {
            Project project = ProjectManagement.InitializeProject(doc);
            projectFiles.Add(Path.Combine(ProjectManagement.ProjectsFolder, project.GUID + ".xml"));
            using (var trans = new Transaction(doc.Document, "renraraTrans"))
            {
                trans.Start();
                string message = string.Empty;
                Assert.True(RevitHelper.CreateRenraraDetails(doc.Document, doc.Application.Application, RevitHelper.ConvertLongCategoriesToObject(project, doc, true, true), project, ref message));
                trans.Commit();
            }
            typeof(Commands.Import).GetProperty("Extraction", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new Extraction(doc.Application, doc, project));
            return project;
        }

        /// <summary>A registered, activated and logged-on user with the given functions, and the specification in its folder on the service.</summary>
        private Registration LogOnUser(string email, params string[] functions)
        {
            Registration registration = AccountTests.NewRegistration(service.Country, email, "Secret#1");
            Assert.True(AccountManagement.SaveRegistration(registration));
            WindowsRegistry.CreatePluginActivationCodeStore(registration, true);
            service.WriteFile("functionaccess.xml", Encryption.Serialize(functions.Select(f => new FunctionAccess { UserID = registration.UserID, FunctionName = f, AllowAccess = true }).ToList()));
            string specifications = Path.Combine(service.DataFolder, "specifications", registration.UserID.ToString());
            Directory.CreateDirectory(specifications);
            File.Copy(Specification, Path.Combine(specifications, SpecificationName));
            Assert.Equal(Autodesk.Revit.UI.Result.Succeeded, AccountManagement.PerformLogon(AccountTests.LogonOf(service.Country, email, "Secret#1"), out Registration user));
            renraraPlugin.LoggedOnUser = user;
            renraraPlugin.Agreements = new List<RegistrationAgreement> { new RegistrationAgreement { AgreementExists = true } };
            AccessManagement.RefreshUserAccessFromServer().GetAwaiter().GetResult();
            return registration;
        }

        private static string Value(Document doc, long id, string parameter)
        {
            return doc.GetElement(new ElementId(id)).GetParameters(parameter).FirstOrDefault()?.AsString();
        }

        private static T Control<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void ImportManager_ReadsTheSpecification_AndMatchesOpeningsByTheirRevitGuid()
        {
            UIDocument doc = OpenModel();
            Project project = PrepareImport(doc);
            ImportManager.Initialize(project, doc);

            Assert.True(ImportManager.ExtractOpeningsFromFile(Specification, true, true));

            var openings = ImportManager.ImportedDocument.Openings;
            Opening d101 = openings.Single(op => op.ElementID == D101), d102 = openings.Single(op => op.ElementID == D102);
            Assert.True(d101.Selected);
            Assert.Equal("HS1", d101.HardwareSetNo);
            Assert.Equal("https://doors.example/D101", d101.DoorURL);
            Assert.Equal("Lever on latch, closer to corridor side", d101.Comments);
            Assert.Equal(new[] { "1", "2" }, d101.IronmongeryItems.Select(item => item.Code));
            Assert.Equal("HS2", d102.HardwareSetNo);
            Assert.Equal(2, d102.HardwareSet.DoorHardware[0].Quantity);
            // the door the specification does not name is left unselected and without a set
            Opening d202 = openings.Single(op => op.ElementID == D202);
            Assert.False(d202.Selected);
            Assert.True(string.IsNullOrEmpty(d202.HardwareSetNo));
            Assert.Equal(new[] { "HS1", "HS2" }, ImportManager.ImportedHardware.HardwareSets.Select(hs => hs.IronmongeryType));
            Assert.Equal(new[] { "100", "102" }, ImportManager.ImportedHardware.HardwareSets[0].Doors);
        }

        [Fact]
        public void ImportManager_WithTheLinkedModelExported_ReadsEachDoorOnce_AndTheLinkedDoor()
        {
            UIDocument doc = OpenModel();
            Project project = PrepareImport(doc);
            project.ExportDocuments.Add("SampleLink");
            ImportManager.Initialize(project, doc);

            Assert.True(ImportManager.ExtractOpeningsFromFile(Specification, true, true));

            var openings = ImportManager.ImportedDocument.Openings;
            Assert.Single(openings, op => op.ElementID == D101);
            Assert.Single(openings, op => op.Mark == "L101");
        }

        [Fact]
        public void DownloadSpecification_OffersTheHighestVersionOfEachProject()
        {
            Registration user = LogOnUser("versions@example.test", "Import Hardware");
            string specifications = Path.Combine(service.DataFolder, "specifications", user.UserID.ToString());
            foreach (string version in new[] { "9", "10" })
                File.Copy(Specification, Path.Combine(specifications, SpecificationName.Replace("-1.json", "-" + version + ".json")));
            UIDocument doc = OpenModel();
            doc.Document.Save();
            projectFiles.Add(Path.Combine(ProjectManagement.ProjectsFolder, ProjectManagement.InitializeProject(doc).GUID + ".xml"));

            List<SpecificationFile> offered = null;
            using (new DialogDriver(form =>
            {
                if (form is SelectSpecification)
                    offered = (List<SpecificationFile>)Control<DevExpress.XtraGrid.GridControl>(form, "gcFiles").DataSource;
                else if (form is ImportHardwareOptions)
                    Control<Button>(form, "btnDownload").PerformClick();
                form.Close();
            }))
            {
                string message = string.Empty;
                new Commands.Import().Execute(new ExternalCommandData(doc.Application), ref message, new ElementSet());
            }

            Assert.Equal("10", offered.Single(file => file.ProjectName == "SampleModel").Version);
        }

        [Fact]
        public void ImportManager_RefusesAFileThatIsNoSpecification()
        {
            UIDocument doc = OpenModel();
            Project project = PrepareImport(doc);
            ImportManager.Initialize(project, doc);
            string file = Path.Combine(folder, "not-a-spec.json");
            File.WriteAllText(file, "[1, 2, 3]");

            using (var driver = new DialogDriver(form => form.Close()))
            {
                Assert.False(ImportManager.ExtractOpeningsFromFile(file, true, true));
                Assert.Contains("Invalid File", driver.Seen);
            }
        }

        [Fact]
        public void ImportCommand_DownloadedSpecification_WritesTheFourParametersOnTheMatchedDoorsOnly()
        {
            LogOnUser("import@example.test", "Import Hardware");
            UIDocument doc = OpenModel();
            doc.Document.Save();
            Project project = ProjectManagement.InitializeProject(doc);
            projectFiles.Add(Path.Combine(ProjectManagement.ProjectsFolder, project.GUID + ".xml"));
            string unmatchedComments = Value(doc.Document, D202, "Comments");

            var seen = new List<string>();
            using (var driver = new DialogDriver(form =>
            {
                if (form is ImportHardwareOptions)
                    Control<Button>(form, "btnDownload").PerformClick();
                else if (form is SelectSpecification)
                    Control<Button>(form, "btnOK").PerformClick();
                else if (form is OpeningDetails preview)
                {
                    seen.Add(preview.Text);
                    Control<Button>(form, "btnSave").PerformClick();
                }
                else if (form is ConfirmElementChanges confirm)
                {
                    seen.AddRange(confirm.Changes.Select(change => change.Mark));
                    confirm.DialogResult = DialogResult.OK;
                }
                else
                    form.Close();
            }))
            {
                string message = string.Empty;
                var result = new Commands.Import().Execute(new ExternalCommandData(doc.Application), ref message, new ElementSet());
                Assert.True(result == Autodesk.Revit.UI.Result.Succeeded, result + ": " + string.Join(" | ", driver.Seen) + " " + message);
                Assert.Contains("Import Success", driver.Seen);
            }
            doc.Document.Save();

            Assert.Equal("Preview Import", seen[0]);
            Assert.Equal(new[] { "D101", "D102", "D201" }, seen.Skip(1).OrderBy(mark => mark));
            Document saved = OpenModel().Document;
            Assert.Equal("HS1", Value(saved, D101, project.HardwareSetParameterName));
            Assert.Contains("RH-100", Value(saved, D101, project.IronmongeryParameterName));
            Assert.Equal("https://doors.example/D101", Value(saved, D101, project.DoorLinkParameterName));
            Assert.Equal("Lever on latch, closer to corridor side", Value(saved, D101, "renrara Comments"));
            Assert.Equal("HS2", Value(saved, D102, project.HardwareSetParameterName));
            Assert.Equal("HS1", Value(saved, D201, project.HardwareSetParameterName));
            // the door not in the specification keeps empty renrara details and its own comments
            foreach (string parameter in new[] { project.HardwareSetParameterName, project.IronmongeryParameterName, project.DoorLinkParameterName, "renrara Comments" })
                Assert.True(string.IsNullOrEmpty(Value(saved, D202, parameter)), parameter);
            Assert.Equal(unmatchedComments, Value(saved, D202, "Comments"));
            // the project keeps the hardware and the imported openings
            Project again = ProjectManagement.InitializeProject(OpenModel());
            Assert.Equal("SampleModel", ProjectManagement.GetLatestHardwareDocument(again).Project);
            Assert.Equal(DocumentType.SPEC_OPENINGS, ProjectManagement.GetLatestDocument(doc, again).DocumentType);
        }

        [Fact]
        public void OpeningsViewer_WritesAChangedCommentBackIntoTheModel()
        {
            LogOnUser("viewer@example.test", "Openings Viewer");
            UIDocument doc = OpenModel();
            doc.Document.Save();
            Project project = PrepareImport(doc);
            ImportManager.Initialize(project, doc);
            Assert.True(ImportManager.ExtractOpeningsFromFile(Specification, true, true));
            project.HardwareSets.Add(ImportManager.ImportedHardware);
            project.Documents.Add(ImportManager.ImportedDocument);
            ProjectManagement.SaveProject(project);
            doc.Selection.SetElementIds(new List<ElementId> { new ElementId(D102) });

            string focused = null;
            using (var driver = new DialogDriver(form =>
            {
                if (!(form is OpeningDetails))
                {
                    form.Close();
                    return;
                }
                var grid = Control<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gvOpenings");
                focused = (grid.GetRow(grid.FocusedRowHandle) as Opening)?.Mark;
                Control<Button>(form, "btnDoorComments").PerformClick();
                Control<TextBox>(form, "txtComments").Text = "Panic bar checked on site";
                Control<Button>(form, "btnSave").PerformClick();
            }))
            {
                string message = string.Empty;
                Assert.Equal(Autodesk.Revit.UI.Result.Succeeded, new Commands.OpeningsViewer().Execute(new ExternalCommandData(doc.Application), ref message, new ElementSet()));
            }
            doc.Document.Save();

            Assert.Equal("D102", focused);
            Assert.Equal("Panic bar checked on site", Value(OpenModel().Document, D102, "Comments"));
            Project again = ProjectManagement.InitializeProject(OpenModel());
            Assert.Contains(again.Documents, d => d.Openings.Any(op => op.ElementID == D102 && op.Comments == "Panic bar checked on site"));
        }
    }

    /// <summary>
    /// Answers the modal dialogs of the code under test, each once, from a timer on the test's thread
    /// (the dialogs' message loop runs it); it keeps the titles of the dialogs it saw.
    /// </summary>
    internal sealed class DialogDriver : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 300 };
        private readonly HashSet<Form> handled = new HashSet<Form>();
        public List<string> Seen { get; } = new List<string>();

        public DialogDriver(Action<Form> answer)
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Visible || !form.Modal || !handled.Add(form))
                        continue;
                    Seen.Add(form.Text);
                    // answered after the tick, so that a dialog it opens is answered too
                    form.BeginInvoke(new Action(() => answer(form)));
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
