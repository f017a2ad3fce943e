using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLibrary;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLite.Hardware;
using renrara.Revit.Plugin.Forms;
using Xunit;
using Opening = renrara.Revit.ObjectLite.Opening;
using Form = System.Windows.Forms.Form;
using View = Autodesk.Revit.DB.View;

namespace renrara.Revit.Plugin.Tests
{
    /// <summary>
    /// Highlight, Rename, Schedule and Reports on copies of the Revit stand-in's sample model, after an "import" that binds
    /// the renrara parameters and gives doors D101 (100) and D201 (102) the hardware set HS-01.
    /// </summary>
    public class HighlightRenameScheduleReportsTests : IClassFixture<StandInService>, IDisposable
    {
        private const string Green = "50,205,50", Red = "255,0,0";
        private readonly StandInService service;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "renrara-004-tests", Guid.NewGuid().ToString("N"));
        private UIApplication app;
        private UIDocument doc;
        private Project project;

        public HighlightRenameScheduleReportsTests(StandInService service)
        {
            this.service = service;
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(AppContext.BaseDirectory, "SampleModel.xml"), Path.Combine(folder, "SampleModel.xml"));
            File.Copy(Path.Combine(AppContext.BaseDirectory, "SampleLink.xml"), Path.Combine(folder, "SampleLink.xml"));
            app = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2025.0"));
            doc = app.OpenAndActivateDocument(Path.Combine(folder, "SampleModel.xml"));
            project = ProjectManagement.InitializeProject(doc);
        }

        public void Dispose()
        {
            File.Delete(Path.Combine(ProjectManagement.ProjectsFolder, project.GUID + ".xml"));
            Directory.Delete(folder, true);
        }

        /// <summary>What an import leaves: the renrara parameters bound, hardware set (and ironmongery) values on some doors.</summary>
        private void Import(params (long Id, string HardwareSet, string Ironmongery)[] doors)
        {
            var extraction = new Extraction(app, doc, project);
            using (var t = new Transaction(doc.Document, "import"))
            {
                t.Start();
                string error = string.Empty;
                Assert.True(ObjectLibrary.RevitHelper.CreateRenraraDetails(doc.Document, app.Application, ObjectLibrary.RevitHelper.ConvertLongCategoriesToObject(project, doc), project, ref error));
                foreach (var door in doors)
                {
                    Element e = doc.Document.GetElement(new ElementId(door.Id));
                    e.LookupParameter(project.HardwareSetParameterName).Set(door.HardwareSet);
                    e.LookupParameter(project.IronmongeryParameterName).Set(door.Ironmongery);
                }
                t.Commit();
            }
            project.Documents.Add(extraction.CreateNewOpeningsDocument(DocumentType.OpeningsExport, true));
            project.HardwareSets.Add(new HardwareDocument
            {
                Project = "Sample",
                VersionName = "Rev A",
                ImportDate = DateTime.Now,
                HardwareSets = new List<HardwareSet>
                {
                    new HardwareSet
                    {
                        IronmongeryType = "HS-01",
                        Doors = new List<string> { "100", "102" },
                        DoorHardware = new List<ObjectLite.Hardware.Hardware>
                        {
                            new ObjectLite.Hardware.Hardware("HS-01") { Code = "H100", Product = "Butt hinge", Quantity = 3 },
                            new ObjectLite.Hardware.Hardware("HS-01") { Code = "L200", Product = "Sash lock", Quantity = 1 }
                        }
                    }
                }
            });
            ProjectManagement.SaveProject(project);
        }

        /// <summary>Answers the modal dialogs (message boxes, forms) that open while the action runs.</summary>
        private static void Answering(Func<Form, bool> answer, Action action)
        {
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        if (form.Modal && answer(form))
                            break;
                };
                timer.Start();
                action();
            }
        }

        private static bool Yes(Form form)
        {
            if (!form.GetType().FullName.Contains("MessageBox"))
                return false;
            form.DialogResult = form.Controls.OfType<Button>().Any(b => b.Text.Contains("Yes")) ? DialogResult.Yes : DialogResult.OK;
            return true;
        }

        private static string Rgb(Color c) => c == null ? null : $"{c.Red},{c.Green},{c.Blue}";

        private static object Field(object o, string name) => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        private static void Click(object form, string handler) =>
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });

        private void LogOn()
        {
            Assert.Equal(Result.Succeeded, AccountManagement.PerformLogon(AccountTests.LogonOf(ServiceClient.GetCountries().GetAwaiter().GetResult().Find(c => c.CountryCode == "GB"), "demo@example.com", "Renrara#2025"), out Registration user));
            AccountManagement.SaveRegistrationLocal(user);
            WindowsRegistry.CreatePluginActivationCodeStore(user, true);
            WindowsRegistry.SaveLogonDate();
            AccessManagement.RefreshUserAccessFromServer().GetAwaiter().GetResult();
            renraraPlugin.LoggedOnUser = user;
        }

        [Fact]
        public void Highlight_SelectedView_DoorsWithAHardwareSetGreen_OthersRed_ViewRecordedInTheProject()
        {
            Import((100, "HS-01", "3 x H100"));
            using (var form = new HighlightOptions(doc, project, ObjectLibrary.RevitHelper.ConvertLongCategoriesToObject(project, doc, true, false)))
            {
                form.Show();
                var views = (CheckedListBox)Field(form, "clbLevels");
                views.SetItemChecked(views.Items.Cast<BaseElement>().ToList().FindIndex(v => v.ElementID == 110), true);

                Click(form, "btnHighlightSelected_Click");
                Click(form, "btnOK_Click");
            }

            var level1 = (View)doc.Document.GetElement(new ElementId(110));
            Assert.Equal(Green, Rgb(level1.GetElementOverrides(new ElementId(100)).ProjectionLineColor));
            Assert.Equal(Red, Rgb(level1.GetElementOverrides(new ElementId(101)).ProjectionLineColor));
            Assert.Null(((View)doc.Document.GetElement(new ElementId(111))).GetElementOverrides(new ElementId(102)).ProjectionLineColor);
            Assert.Contains(ProjectManagement.InitializeProject(doc).ViewHighlights, vh => vh.ElementID == 110 && vh.IsHighlighted);
        }

        [Fact]
        public void HighlightAll_IsGreenOnlyWhereTheHardwareSetHasAValue_NotForIronmongeryAlone()
        {
            Import((100, "HS-01", "3 x H100"), (102, "", "3 x H100"));
            using (var form = new HighlightOptions(doc, project, ObjectLibrary.RevitHelper.ConvertLongCategoriesToObject(project, doc, true, false)))
            {
                form.Show();
                Click(form, "btnHighlightAll_Click");
            }

            Assert.Equal(Green, Rgb(((View)doc.Document.GetElement(new ElementId(110))).GetElementOverrides(new ElementId(100)).ProjectionLineColor));
            Assert.Equal(Red, Rgb(((View)doc.Document.GetElement(new ElementId(111))).GetElementOverrides(new ElementId(102)).ProjectionLineColor));
        }

        /// <summary>The new Marks of the openings (by element id) that a naming option previews.</summary>
        private Dictionary<long, string> Preview(UpdateMark form, int option)
        {
            ((ComboBox)Field(form, "cbFirstOption")).SelectedIndex = option - 1;
            Click(form, "btnPreview_Click");
            return ((List<Opening>)((DevExpress.XtraGrid.GridControl)Field(form, "gcPreviewOpenings")).DataSource).ToDictionary(o => o.ElementID, o => o.Mark);
        }

        private UpdateMark OpenUpdateMark()
        {
            typeof(Commands.Rename).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, project);
            typeof(Commands.Rename).GetProperty("Extraction", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new Extraction(app, doc, project));
            var form = new UpdateMark(app);
            form.Show();
            return form;
        }

        private string Mark(long id) => doc.Document.GetElement(new ElementId(id)).LookupParameter("Mark").AsString();

        [Fact]
        public void Rename_NamingSchemes()
        {
            using (UpdateMark form = OpenUpdateMark())
            {
                Assert.Equal(new Dictionary<long, string> { [100] = "D101", [101] = "D201", [102] = "D102", [103] = "D202", [104] = "W101" }, Preview(form, 1));
                Assert.Equal(new Dictionary<long, string> { [100] = "Level 1 01", [101] = "Level 1 02", [102] = "Level 2 01", [103] = "Level 2 02", [104] = "Level 1 03" }, Preview(form, 2));
                Assert.Equal(new Dictionary<long, string> { [100] = "01", [101] = "02", [102] = "03", [103] = "04", [104] = "05" }, Preview(form, 4));
                Assert.Equal(new Dictionary<long, string> { [100] = "100", [101] = "101", [102] = "102", [103] = "103", [104] = "104" }, Preview(form, 5));

                Dictionary<long, string> custom = null;
                Answering(dialog =>
                {
                    if (!(dialog is RenameLevel rename))
                        return false;
                    var levels = (DevExpress.XtraGrid.GridControl)Field(rename, "gcLevels");
                    foreach (BaseElement level in (List<BaseElement>)levels.DataSource)
                        level.Name = level.Name.Replace("Level ", "L");
                    rename.DialogResult = DialogResult.OK;
                    return true;
                }, () => custom = Preview(form, 3));
                Assert.Equal(new Dictionary<long, string> { [100] = "L101", [101] = "L102", [102] = "L201", [103] = "L202", [104] = "L103" }, custom);
            }
        }

        [Fact]
        public void Rename_AppliesTheNewMarks_AndUndoRestoresTheMarksOfTheLastRestorePoint()
        {
            using (var t = new Transaction(doc.Document, "RenameOpenings"))
            {
                t.Start();
                using (UpdateMark form = OpenUpdateMark())
                {
                    Preview(form, 4);
                    Answering(Yes, () => Click(form, "btnOK_Click"));
                }
                t.Commit();
            }
            Assert.Equal(new[] { "01", "02", "03", "04" }, new long[] { 100, 101, 102, 103 }.Select(Mark));
            Assert.Equal("D201", ProjectManagement.GetLatestRestorePoint(doc, ProjectManagement.InitializeProject(doc)).Openings.Find(o => o.ElementID == 102).Mark);
            Assert.Null(ProjectManagement.GetLatestDocument(doc, ProjectManagement.InitializeProject(doc)));   // a restore point is no openings document

            project = ProjectManagement.InitializeProject(doc);
            using (var t = new Transaction(doc.Document, "RenameOpenings"))
            {
                t.Start();
                using (UpdateMark form = OpenUpdateMark())
                {
                    Click(form, "btnUndo_Click");
                    Answering(Yes, () => Click(form, "btnOK_Click"));
                }
                t.Commit();
            }
            Assert.Equal(new[] { "D101", "D102", "D201", "D202" }, new long[] { 100, 101, 102, 103 }.Select(Mark));
        }

        [Fact]
        public void Rename_ByTypeMark_AnOpeningWithoutATypeMarkKeepsItsMark_TheOthersAreRenamed()
        {
            using (var t = new Transaction(doc.Document, "RenameOpenings"))
            {
                t.Start();
                doc.Document.GetElement(new ElementId(72)).get_Parameter(BuiltInParameter.ALL_MODEL_TYPE_MARK).Set(string.Empty);   // the window's type
                using (UpdateMark form = OpenUpdateMark())
                {
                    ((ComboBox)Field(form, "cbFirstOption")).SelectedIndex = 0;
                    Answering(Yes, () => Click(form, "btnOK_Click"));
                }
                t.Commit();
            }
            Assert.Equal(new[] { "D101", "D201", "D102", "D202", "W101" }, new long[] { 100, 101, 102, 103, 104 }.Select(Mark));
        }

        [Fact]
        public void Schedule_CreatesTheIronmongerySchedulesFromTheParameterMapping_ReplacingThoseMadeBefore()
        {
            Import((100, "HS-01", "3 x H100"));
            project.ParameterMapping.Add(new ParameterMap("Door Type", "Type", (long)BuiltInParameter.ALL_MODEL_TYPE_NAME));
            project.ParameterMapping.Add(new ParameterMap("Door Material", "Door Material"));
            ProjectManagement.SaveProject(project);
            LogOn();

            string message = string.Empty;
            Assert.Equal(Result.Succeeded, new Commands.Schedule().Execute(new ExternalCommandData(app), ref message, null));
            Assert.Equal(Result.Succeeded, new Commands.Schedule().Execute(new ExternalCommandData(app), ref message, null));
            doc.Document.Save();

            Element sample = doc.Document.GetElement(new ElementId(100));
            string Id(string name) => sample.LookupParameter(name).Id.ToString();
            var schedules = XDocument.Load(Path.Combine(folder, "SampleModel.xml")).Descendants("Element")
                                     .Where(e => (string)e.Attribute("class") == "ViewSchedule").ToDictionary(e => (string)e.Attribute("name"));
            Assert.Equal(2, schedules.Count);
            var byMark = schedules[ScheduleCreator.ByMark];
            Assert.Equal(string.Join(",", (long)BuiltInParameter.ALL_MODEL_MARK, (long)BuiltInParameter.ALL_MODEL_TYPE_NAME, Id("Door Material"), Id(project.HardwareSetParameterName), Id(project.IronmongeryParameterName)),
                         (string)byMark.Attribute("fields"));
            Assert.Equal("0:Ascending", (string)byMark.Attribute("sort"));
            Assert.Equal("3:Ascending", (string)schedules[ScheduleCreator.ByHardwareSet].Attribute("sort"));
        }

        [Fact]
        public void ReportsCommand_WithoutAHardwareImport_SaysSoAndIsCancelled_WithOne_ShowsTheReports()
        {
            LogOn();
            project.Documents.Add(new Extraction(app, doc, project).CreateNewOpeningsDocument(DocumentType.OpeningsExport, true));
            ProjectManagement.SaveProject(project);
            string message = string.Empty;
            Result result = Result.Failed;
            Answering(Yes, () => result = new Commands.Reports().Execute(new ExternalCommandData(app), ref message, null));
            Assert.Equal(Result.Cancelled, result);

            Import((100, "HS-01", "3 x H100"));
            Forms.Reports shown = null;
            Answering(form => (shown = form as Forms.Reports) != null && (form.DialogResult = DialogResult.OK) == DialogResult.OK,
                      () => result = new Commands.Reports().Execute(new ExternalCommandData(app), ref message, null));
            Assert.Equal(Result.Succeeded, result);
            Assert.Equal("HS-01", shown.Openings.Find(o => o.ElementID == 100).HardwareSetNo);
            Assert.Null(shown.Openings.Find(o => o.ElementID == 101).HardwareSetNo);
            Assert.Equal(new[] { "H100", "L200" }, shown.Hardware.Select(row => row.Hardware.Code));
            Assert.All(shown.Hardware, row => Assert.Equal("D101, D201", row.Doors));
            Assert.Equal("HS-01 has 2 products", shown.Hardware[0].HardwareSet);
        }
    }
}
