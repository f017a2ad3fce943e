using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLite.Hardware;
using renrara.Revit.Plugin.Forms;
using Xunit;
using Opening = renrara.Revit.ObjectLite.Opening;

namespace renrara.Revit.Plugin.Tests
{
    /// <summary>
    /// The Manual Hardware command on a copy of the sample model after an import of the stand-in's specification
    /// (the Import command): sets assigned and removed by hand in ManualHardwareApplication, as a user would.
    /// </summary>
    public class HardwareApplicationTests : IClassFixture<StandInService>, IDisposable
    {
        // the sample model's doors; the specification gives D101 and D201 the set HS1, D102 HS2, D202 none
        private const long D101 = 100, D102 = 101, D201 = 102, D202 = 103;

        private readonly StandInService service;
        private readonly string folder;
        private readonly List<string> projectFiles = new List<string>();

        public HardwareApplicationTests(StandInService service)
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

        private UIDocument OpenModel()
        {
            var app = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2025.0"));
            return app.OpenAndActivateDocument(Path.Combine(folder, "SampleModel.xml"));
        }

        private static string Value(Document doc, long id, string parameter)
        {
            return doc.GetElement(new ElementId(id)).GetParameters(parameter).FirstOrDefault()?.AsString();
        }

        private static T Control<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>A new user, registered, activated and logged on, allowed to import, with the sample specification on the service.</summary>
        private void LogOnNewUser(string email)
        {
            Registration registration = AccountTests.NewRegistration(service.Country, email, "Secret#1");
            Assert.True(AccountManagement.SaveRegistration(registration));
            WindowsRegistry.CreatePluginActivationCodeStore(registration, true);
            service.WriteFile("functionaccess.xml", Encryption.Serialize(new List<FunctionAccess> { new FunctionAccess { UserID = registration.UserID, FunctionName = "Import Hardware", AllowAccess = true } }));
            string specifications = Path.Combine(service.DataFolder, "specifications");
            Directory.CreateDirectory(Path.Combine(specifications, registration.UserID.ToString()));
            foreach (string file in Directory.GetFiles(Path.Combine(specifications, "1"), "*_SampleModel-1.json"))
                File.Copy(file, Path.Combine(specifications, registration.UserID.ToString(), Path.GetFileName(file)));
            Assert.Equal(Autodesk.Revit.UI.Result.Succeeded, AccountManagement.PerformLogon(AccountTests.LogonOf(service.Country, email, "Secret#1"), out Registration user));
            renraraPlugin.LoggedOnUser = user;
            renraraPlugin.Agreements = new List<RegistrationAgreement> { new RegistrationAgreement { AgreementExists = true } };
            AccessManagement.RefreshUserAccessFromServer().GetAwaiter().GetResult();
        }

        /// <summary>The Import command with the specification downloaded from the service, all confirmed.</summary>
        private void Import(UIDocument doc)
        {
            using (new DialogDriver(form =>
            {
                if (form is ImportHardwareOptions) Control<Button>(form, "btnDownload").PerformClick();
                else if (form is SelectSpecification) Control<Button>(form, "btnOK").PerformClick();
                else if (form is OpeningDetails) Control<Button>(form, "btnSave").PerformClick();
                else if (form is ConfirmElementChanges confirm) confirm.DialogResult = DialogResult.OK;
                else form.Close();
            }))
            {
                string message = string.Empty;
                Assert.Equal(Autodesk.Revit.UI.Result.Succeeded, new Commands.Import().Execute(new ExternalCommandData(doc.Application), ref message, new ElementSet()));
            }
        }

        /// <summary>Highlights the rows of these marks in the grid of ManualHardwareApplication and clicks the menu item.</summary>
        private static void OnRows(Form mha, string menuItem, params string[] marks)
        {
            var view = Control<DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView>(mha, "gvOpenings");
            DataGridView grid = Control<DevExpress.XtraGrid.GridControl>(mha, "gcOpenings").Controls.OfType<DataGridView>().First();
            grid.ClearSelection();
            for (int row = 0; row < view.DataRowCount; row++)
                grid.Rows[row].Selected = marks.Contains(((Opening)view.GetRow(row)).Mark);
            Control<ToolStripMenuItem>(mha, menuItem).PerformClick();
        }

        [Fact]
        public void HardwareApplication_AssignsAndRemovesSets_OnTheChosenDoorsOnly()
        {
            LogOnNewUser("hardware@example.test");
            UIDocument doc = OpenModel();
            doc.Document.Save();
            Project project = ProjectManagement.InitializeProject(doc);
            projectFiles.Add(Path.Combine(ProjectManagement.ProjectsFolder, project.GUID + ".xml"));
            Import(doc);
            doc.Document.Save();
            string hs = project.HardwareSetParameterName, im = project.IronmongeryParameterName;
            Assert.Equal("HS2", Value(doc.Document, D102, hs));
            Assert.Equal("HS1", Value(doc.Document, D201, hs));
            string d101Ironmongery = Value(doc.Document, D101, im);
            HardwareSet hs1 = ProjectManagement.GetLatestHardwareDocument(ProjectManagement.InitializeProject(doc)).HardwareSets.Single(set => set.IronmongeryType == "HS1");

            var confirmed = new List<string>();
            string disclaimer = null;
            using (var driver = new DialogDriver(form =>
            {
                if (form is ManualHardwareDisclaimer)
                {
                    disclaimer = Control<TextBox>(form, "txtDisclaimer").Text;
                    Control<Button>(form, "btnOK").PerformClick();
                }
                else if (form is ExportOptions)
                    Control<Button>(form, "btnOK").PerformClick();
                else if (form is ManualHardwareApplication)
                {
                    OnRows(form, "assignHardwareSetToolStripMenuItem", "D102", "D202");
                    OnRows(form, "removeHardwareSetToolStripMenuItem", "D201");
                    Control<Button>(form, "btnOK").PerformClick();
                }
                else if (form is DisplayHardwareInformation)
                {
                    ListView sets = Control<ListView>(form, "lvHardwareSets");
                    sets.Items.Cast<ListViewItem>().Single(item => ((HardwareSet)item.Tag).IronmongeryType == "HS1").Selected = true;
                    Control<Button>(form, "btnOK").PerformClick();
                }
                else if (form is ConfirmElementChanges confirm)
                {
                    confirmed.AddRange(confirm.Changes.Select(change => change.Mark + "=" + change.HardwareSet));
                    confirm.DialogResult = DialogResult.OK;
                }
                else
                    form.Close();
            }))
            {
                string message = string.Empty;
                var result = new Commands.HardwareApplication().Execute(new ExternalCommandData(doc.Application), ref message, new ElementSet());
                Assert.True(result == Autodesk.Revit.UI.Result.Succeeded, result + ": " + string.Join(" | ", driver.Seen));
            }
            doc.Document.Save();

            // the disclaimer was downloaded from the service (it is not beside the add-in under test)
            Assert.StartsWith("Manual hardware disclaimer", disclaimer);
            Assert.Equal(new[] { "D102=HS1", "D201=", "D202=HS1" }, confirmed.OrderBy(c => c));
            Document saved = OpenModel().Document;
            foreach (long door in new[] { D102, D202 })
            {
                Assert.Equal("HS1", Value(saved, door, hs));
                Assert.Equal(hs1.GetDoorIronmongeryString(), Value(saved, door, im));
            }
            Assert.True(string.IsNullOrEmpty(Value(saved, D201, hs)));
            Assert.True(string.IsNullOrEmpty(Value(saved, D201, im)));
            // the door not chosen keeps what the import wrote
            Assert.Equal("HS1", Value(saved, D101, hs));
            Assert.Equal(d101Ironmongery, Value(saved, D101, im));
            // the project keeps the openings document with the sets as assigned
            OpeningsDocument stored = ProjectManagement.InitializeProject(OpenModel()).Documents.Last();
            Assert.Equal("HS1", stored.Openings.Single(op => op.ElementID == D202).HardwareSetNo);
            Assert.True(string.IsNullOrEmpty(stored.Openings.Single(op => op.ElementID == D201).HardwareSetNo));
        }
    }
}
