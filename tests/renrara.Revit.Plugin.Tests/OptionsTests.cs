using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SendOrPostCallback = System.Threading.SendOrPostCallback;
using SynchronizationContext = System.Threading.SynchronizationContext;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using Xunit;
using Project = renrara.Revit.ObjectLite.Project;

namespace renrara.Revit.Plugin.Tests
{
    /// <summary>
    /// The Options command (Commands/Options.cs with Forms/Options.cs) run on a copy of the sample model against the
    /// web-service stand-in, its dialogs answered by a script as a user would.
    /// </summary>
    public class OptionsTests : IClassFixture<StandInService>, IDisposable
    {
        private readonly StandInService service;
        private readonly string folder;
        private readonly UIDocument doc;

        public OptionsTests(StandInService service)
        {
            this.service = service;
            folder = Path.Combine(Path.GetTempPath(), "renrara-options-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(AppContext.BaseDirectory, "SampleModel.xml"), Path.Combine(folder, "SampleModel.xml"));
            File.Copy(Path.Combine(AppContext.BaseDirectory, "SampleLink.xml"), Path.Combine(folder, "SampleLink.xml"));
            doc = Open();

            // the demo user, logged on and activated on this machine (as the logon form leaves it)
            renraraPlugin.IsOffline = false;
            Country gb = ServiceClient.GetCountries().GetAwaiter().GetResult().Find(country => country.CountryCode == "GB");
            Assert.Equal(Result.Succeeded, AccountManagement.PerformLogon(AccountTests.LogonOf(gb, "demo@example.com", "Renrara#2025"), out Registration demo));
            AccountManagement.SaveRegistrationLocal(demo);
            WindowsRegistry.CreatePluginActivationCodeStore(demo, true);
            WindowsRegistry.SaveLogonDate();
            AccountManagement.RefreshRegistration();
            Services.SetServiceURL(gb);
        }

        public void Dispose()
        {
            try { File.Delete(ProjectFile(ProjectManagement.InitializeProject(doc))); } catch (IOException) { }
            Directory.Delete(folder, true);
            renraraPlugin.IsOffline = false;
        }

        private UIDocument Open()
        {
            return new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2025.0")).OpenAndActivateDocument(Path.Combine(folder, "SampleModel.xml"));
        }

        private static string ProjectFile(Project project) => Path.Combine(ProjectManagement.ProjectsFolder, project.GUID + ".xml");

        #region the script that answers the dialogs

        private static T Control<T>(object form, string name) where T : class
        {
            return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form) as T;
        }

        /// <summary>Runs a (private) click handler of the form as a click on its control would.</summary>
        private static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        private static T Shown<T>() where T : Form => Application.OpenForms.OfType<T>().LastOrDefault(form => form.Visible);

        private static Form MessageBoxShown() => Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Visible && form.GetType().Name == "MessageBoxForm");

        /// <summary>
        /// Steps run in order on the UI thread, each once its condition holds. A step that opens a modal dialog
        /// blocks, and the next steps run inside that dialog's message loop. After 60 s every open form is cancelled.
        /// </summary>
        private sealed class Script
        {
            private readonly Queue<(Func<bool> ready, Action act)> steps = new Queue<(Func<bool>, Action)>();
            private readonly Timer timer = new Timer { Interval = 50 };
            private readonly DateTime deadline = DateTime.Now.AddSeconds(60);
            internal Exception Error;

            internal Script When(Func<bool> ready, Action act) { steps.Enqueue((ready, act)); return this; }

            internal Script Start()
            {
                timer.Tick += (s, e) =>
                {
                    if (DateTime.Now > deadline)
                    {
                        timer.Stop();
                        List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).Reverse().ToList();
                        Error = Error ?? new TimeoutException($"{steps.Count} steps left; open: " + string.Join(" | ", open.Select(f => f.GetType().Name + ": " + f.Text + " " + string.Join(" ", f.Controls.Cast<System.Windows.Forms.Control>().Select(c => c.Text)))));
                        foreach (Form form in open)
                            form.DialogResult = DialogResult.Cancel;
                        return;
                    }
                    Form target = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Visible);
                    if (steps.Count == 0 || target == null || !steps.Peek().ready())
                        return;
                    var step = steps.Dequeue();
                    // posted, not run in the tick: Mono does not raise a timer's Tick again while its handler runs,
                    // so a step that opens a modal dialog would stop the script
                    target.BeginInvoke(new Action(() =>
                    {
                        try { step.act(); }
                        catch (Exception ex) { Error = Error ?? ex; }
                    }));
                };
                timer.Start();
                return this;
            }

            internal void Check()
            {
                timer.Stop();
                if (Error != null)
                    throw new Exception("Script failed", Error);
                Assert.Empty(steps);
            }
        }

        /// <summary>Runs the Options command with the script answering its dialogs.</summary>
        private Result RunOptions(Script script)
        {
            string message = string.Empty;
            // As on Revit's one UI thread, an await in a form comes back to this thread, whichever thread runs the test.
            // Mono's WindowsFormsSynchronizationContext, which each new control installs, posts to the thread of the first.
            SynchronizationContext previous = SynchronizationContext.Current;
            using (var thread = new Control())
            {
                IntPtr handle = thread.Handle;
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SynchronizationContext.SetSynchronizationContext(new ThreadContext(thread));
                try
                {
                    script.Start();
                    Result result = new Commands.Options().Execute(new ExternalCommandData(doc.Application), ref message, null);
                    script.Check();
                    return result;
                }
                finally
                {
                    WindowsFormsSynchronizationContext.AutoInstall = true;
                    SynchronizationContext.SetSynchronizationContext(previous);
                }
            }
        }

        private sealed class ThreadContext : SynchronizationContext
        {
            private readonly Control control;
            internal ThreadContext(Control control) { this.control = control; }
            public override void Post(SendOrPostCallback d, object state) { control.BeginInvoke(d, state); }
        }

        #endregion

        [Fact]
        public void Categories_ChosenInSelectCategory_AreSavedAndShownAgain()
        {
            var script = new Script()
                .When(() => Shown<Forms.Options>() != null, () => Click(Shown<Forms.Options>(), "btnDoor_Click"))
                .When(() => Shown<Forms.SelectCategory>() != null, () =>
                {
                    var list = Control<CheckedListBox>(Shown<Forms.SelectCategory>(), "clbCategories");
                    Assert.Equal(new[] { "Doors", "Windows" }, list.Items.Cast<Category>().Select(c => c.Name));
                    list.SetItemChecked(1, true);
                    Click(Shown<Forms.SelectCategory>(), "btnOK_Click");
                })
                .When(() => Shown<Forms.SelectCategory>() == null, () =>
                {
                    Assert.Equal("Opening Categories (Windows)", Control<Button>(Shown<Forms.Options>(), "btnDoor").Text);
                    Click(Shown<Forms.Options>(), "btnOK_Click");
                });
            Assert.Equal(Result.Succeeded, RunOptions(script));

            Project saved = ProjectManagement.InitializeProject(doc);
            Assert.Equal(new List<long> { (long)BuiltInCategory.OST_Windows }, saved.DoorCategories);
            Assert.Contains("<DoorCategory>-2000014</DoorCategory>", File.ReadAllText(ProjectFile(saved)));

            string shown = null;
            script = new Script().When(() => Shown<Forms.Options>() != null, () =>
            {
                shown = Control<Button>(Shown<Forms.Options>(), "btnDoor").Text;
                Shown<Forms.Options>().DialogResult = DialogResult.Cancel;
            });
            RunOptions(script);
            Assert.Equal("Opening Categories (Windows)", shown);
        }

        [Fact]
        public void ParameterCustomize_LayoutDelimiterAndMultipleParameters_AreSavedInTheProject()
        {
            var script = new Script()
                .When(() => Shown<Forms.Options>() != null, () => Click(Shown<Forms.Options>(), "btnImportCustom_Click"))
                .When(() => Shown<Forms.ParameterCustomize>() != null, () =>
                {
                    var form = Shown<Forms.ParameterCustomize>();
                    Control<ComboBox>(form, "cmbOption").SelectedIndex = 2;
                    Control<TextBox>(form, "txtDelimiter").Text = ";";
                    Control<CheckBox>(form, "chkMultipleParameters").Checked = true;
                    Assert.Equal("Example: RH-100;Lever handle;2;12.50;pair;25.00", Control<Label>(form, "lblExample").Text);
                    form.DialogResult = DialogResult.OK;
                })
                .When(() => Shown<Forms.ParameterCustomize>() == null, () => Shown<Forms.Options>().DialogResult = DialogResult.Cancel);
            RunOptions(script);

            // saved at once (Options saves the customization without waiting for OK)
            Project saved = ProjectManagement.InitializeProject(doc);
            Assert.Equal(2, saved.ParameterOption);
            Assert.Equal(";", saved.ParameterDelimiter);
            Assert.Equal("[Code][delimiter][Description][delimiter][Quantity][delimiter][Price][delimiter][Unit][delimiter][Total]", saved.ParameterTemplate);
            Assert.True(saved.MultipleParameters);
        }

        [Fact]
        public void ParameterMapping_ARevitParameterChosenForAnExportedField_IsSavedOnOK()
        {
            var script = new Script()
                .When(() => Shown<Forms.Options>() != null, () => Click(Shown<Forms.Options>(), "btnUpdateExportedParameters_Click"))
                .When(() => Shown<Forms.ParameterMapping>() != null, () =>
                {
                    var form = Shown<Forms.ParameterMapping>();
                    var grid = Control<DataGridView>(form, "dgvMapping");
                    DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Door Material");
                    Assert.Contains("Door Material", ((DataGridViewComboBoxColumn)grid.Columns[1]).Items.Cast<string>());
                    row.Cells[1].Value = "Door Material";
                    Click(form, "btnOK_Click");
                })
                .When(() => Shown<Forms.ParameterMapping>() == null, () => Click(Shown<Forms.Options>(), "btnOK_Click"));
            RunOptions(script);

            Project saved = ProjectManagement.InitializeProject(doc);
            ParameterMap map = saved.ParameterMapping.Single(m => m.ExportParameterName == "Door Material");
            Assert.Equal("Door Material", map.RevitParameterName);
            Assert.Contains(saved.ParameterMapping, m => m.ExportParameterName == "Door Number" && m.RevitParameterName == "Mark");
        }

        [Fact]
        public void Handing_AppliedWritesTheDoorsHandingIntoTheModel_CancelledChangesNothing()
        {
            var script = new Script()
                .When(() => Shown<Forms.Options>() != null, () => Click(Shown<Forms.Options>(), "btnHanding_Click"))
                .When(() => Shown<Forms.Handing>() != null, () => Shown<Forms.Handing>().DialogResult = DialogResult.Cancel)
                .When(() => Shown<Forms.Handing>() == null, () => Shown<Forms.Options>().DialogResult = DialogResult.Cancel);
            RunOptions(script);
            Assert.Null(doc.Document.GetElement(new ElementId(100L)).LookupParameter("Door Handing"));

            script = new Script()
                .When(() => Shown<Forms.Options>() != null, () => Click(Shown<Forms.Options>(), "btnHanding_Click"))
                .When(() => Shown<Forms.Handing>() != null, () =>
                {
                    var grid = Control<DataGridView>(Shown<Forms.Handing>(), "dgvHanding");
                    Assert.Equal(new[] { "D101", "D102", "D201", "D202" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                    Click(Shown<Forms.Handing>(), "btnOK_Click");
                })
                .When(() => Shown<Forms.Handing>() == null, () => Click(Shown<Forms.Options>(), "btnOK_Click"));
            RunOptions(script);
            doc.Document.Save();

            Document saved = Open().Document;
            Assert.Equal("LH", saved.GetElement(new ElementId(100L)).LookupParameter("Door Handing").AsString());
            Assert.Equal("RHR", saved.GetElement(new ElementId(102L)).LookupParameter("Door Handing").AsString());
        }

        [Fact]
        public void Handing_AfterSortingTheGrid_EachDoorGetsItsOwnHanding()
        {
            var script = new Script()
                .When(() => Shown<Forms.Options>() != null, () => Click(Shown<Forms.Options>(), "btnHanding_Click"))
                .When(() => Shown<Forms.Handing>() != null, () =>
                {
                    var grid = Control<DataGridView>(Shown<Forms.Handing>(), "dgvHanding");
                    grid.Sort(grid.Columns[0], System.ComponentModel.ListSortDirection.Descending);
                    Click(Shown<Forms.Handing>(), "btnOK_Click");
                })
                .When(() => Shown<Forms.Handing>() == null, () => Click(Shown<Forms.Options>(), "btnOK_Click"));
            RunOptions(script);

            Assert.Equal("LH", doc.Document.GetElement(new ElementId(100L)).LookupParameter("Door Handing").AsString());
            Assert.Equal("RHR", doc.Document.GetElement(new ElementId(102L)).LookupParameter("Door Handing").AsString());
        }

        [Fact]
        public void AProjectFileThatCannotBeRead_IsKeptAside_AndTheProjectIsSavedAgain()
        {
            Project project = ProjectManagement.InitializeProject(doc);
            ProjectManagement.SaveProject(project);
            File.WriteAllText(ProjectFile(project), "<Project");

            Project fresh = ProjectManagement.InitializeProject(doc);
            fresh.DoorCategories.Add((long)BuiltInCategory.OST_Doors);
            ProjectManagement.SaveProject(fresh);

            string aside = Assert.Single(Directory.GetFiles(ProjectManagement.ProjectsFolder, project.GUID + ".xml.*.unreadable"));
            Assert.Equal("<Project", File.ReadAllText(aside));
            File.Delete(aside);
            Assert.Equal(new List<long> { (long)BuiltInCategory.OST_Doors }, ProjectManagement.InitializeProject(doc).DoorCategories);
        }

        [Fact]
        public void RemoveSpecification_EmptiesTheRenraraParametersAndClearsTheProjectDocuments()
        {
            Project project = ProjectManagement.InitializeProject(doc);
            using (Transaction transaction = new Transaction(doc.Document, "test"))
            {
                transaction.Start();
                string err = string.Empty;
                Assert.True(ObjectLibrary.RevitHelper.CreateRenraraDetails(doc.Document, doc.Application.Application, new ObjectLibrary.Extraction(doc.Application, doc, project).Categories, project, ref err), err);
                doc.Document.GetElement(new ElementId(100L)).LookupParameter(project.HardwareSetParameterName).Set("HS1");
                doc.Document.GetElement(new ElementId(100L)).LookupParameter(project.IronmongeryParameterName).Set("RH-100 x 2");
                transaction.Commit();
            }
            project.Documents.Add(new OpeningsDocument { DocumentType = DocumentType.Full, DocumentDate = DateTime.Now });
            ProjectManagement.SaveProject(project);

            var script = new Script()
                .When(() => Shown<Forms.Options>() != null, () => Click(Shown<Forms.Options>(), "btnRemoveSpecification_Click"))
                .When(() => MessageBoxShown()?.Text == "Confirm Removal of Specification", () => MessageBoxShown().DialogResult = DialogResult.Yes)
                .When(() => MessageBoxShown()?.Text == "Specification Removed", () => MessageBoxShown().DialogResult = DialogResult.OK)
                .When(() => MessageBoxShown() == null, () => Click(Shown<Forms.Options>(), "btnOK_Click"));
            RunOptions(script);

            Element door = doc.Document.GetElement(new ElementId(100L));
            Assert.Equal(string.Empty, door.LookupParameter(project.HardwareSetParameterName).AsString());
            Assert.Equal(string.Empty, door.LookupParameter(project.IronmongeryParameterName).AsString());
            Assert.Empty(ProjectManagement.InitializeProject(doc).Documents);
        }

        [Fact]
        public void ImageLibrary_IsDownloadedFromTheServiceAndUnpacked()
        {
            string images = Path.Combine(Files.AssemblyDirectory, "Images");
            if (Directory.Exists(images))
                Directory.Delete(images, true);

            var script = new Script()
                .When(() => Shown<Forms.Options>() != null, () => Click(Shown<Forms.Options>(), "btnUpdateImageLibrary_Click"))
                .When(() => MessageBoxShown() != null, () => MessageBoxShown().DialogResult = DialogResult.Yes)
                .When(() => File.Exists(Path.Combine(images, "RH-200.jpg")), () => Shown<Forms.Options>().DialogResult = DialogResult.Cancel);
            RunOptions(script);

            Assert.Equal(File.ReadAllBytes(Path.Combine(service.DataFolder, "files", "Images", "GB", "RH-100.jpg")), File.ReadAllBytes(Path.Combine(images, "RH-100.jpg")));
        }

        [Fact]
        public void ContactThemeDetailsPaneAndAutoUpdate_AreSavedAndShownAgain()
        {
            var script = new Script()
                .When(() => Shown<Forms.Options>() != null && Control<ComboBox>(Shown<Forms.Options>(), "cmbContact").Items.Count > 0, () =>
                {
                    var form = Shown<Forms.Options>();
                    var contacts = Control<ComboBox>(form, "cmbContact");
                    Assert.Equal(new[] { "Jo", "Sam" }, contacts.Items.Cast<ObjectLite.ISpec.ISpecUser>().Select(c => c.FirstNames));
                    contacts.SelectedValue = 6L;   // the demo user has contact 5
                    Control<CheckBox>(form, "chkDisableAutoUpdate").Checked = true;
                    Control<CheckBox>(form, "chkRenraraDetailsAlways").Checked = true;
                    Control<ComboBox>(form, "cmbTheme").SelectedIndex = 1;   // tells the user the theme takes effect on restart
                })
                .When(() => MessageBoxShown() != null, () => MessageBoxShown().DialogResult = DialogResult.OK)
                .When(() => MessageBoxShown() == null, () => Click(Shown<Forms.Options>(), "btnOK_Click"));
            RunOptions(script);

            Project saved = ProjectManagement.InitializeProject(doc);
            Assert.Equal("jo.consultant@example.com", saved.SpecifierEmail);
            Assert.True(saved.AlwaysShowDetailsPane);
            Assert.Contains("SpecifierID=\"6\"", service.ReadFile("registrations.xml").Split('\n').Single(line => line.Contains("demo@example.com")));
            Assert.Equal(1, WindowsRegistry.GetTheme());
            Assert.True(WindowsRegistry.GetAutoUpdateDisabled());

            bool autoUpdate = false, pane = false;
            object contact = null;
            script = new Script().When(() => Shown<Forms.Options>() != null && Control<ComboBox>(Shown<Forms.Options>(), "cmbContact").Items.Count > 0, () =>
            {
                var form = Shown<Forms.Options>();
                autoUpdate = Control<CheckBox>(form, "chkDisableAutoUpdate").Checked;
                pane = Control<CheckBox>(form, "chkRenraraDetailsAlways").Checked;
                contact = Control<ComboBox>(form, "cmbContact").SelectedValue;
                form.DialogResult = DialogResult.Cancel;
            });
            RunOptions(script);
            Assert.True(autoUpdate);
            Assert.True(pane);
            Assert.Equal(6L, contact);
            Assert.Equal(6L, AccountManagement.GetRegistrationLocal().SpecifierID);
        }

        [Fact]
        public void AnUnregisteredUser_SeesOptionsReadOnly_AndOKSavesNothing()
        {
            AccountManagement.DeleteRegistration();
            bool parametersEnabled = true;
            string account = null;
            var script = new Script().When(() => Shown<Forms.Options>() != null, () =>
            {
                var form = Shown<Forms.Options>();
                parametersEnabled = Control<System.Windows.Forms.Control>(form, "grpParameters").Enabled;
                account = Control<Button>(form, "btnEditAccount").Text;
                Click(form, "btnOK_Click");
            });
            Assert.Equal(Result.Succeeded, RunOptions(script));

            Assert.False(parametersEnabled);
            Assert.Equal("Register Account", account);
            Assert.False(File.Exists(ProjectFile(ProjectManagement.InitializeProject(doc))));
        }

        [Fact]
        public void Offline_TheOnlineParts_AreDisabled()
        {
            renraraPlugin.IsOffline = true;
            var enabled = new Dictionary<string, bool>();
            var script = new Script()
                .When(() => MessageBoxShown()?.Text == "Online features unavailable", () => MessageBoxShown().DialogResult = DialogResult.OK)
                .When(() => MessageBoxShown() == null && Shown<Forms.Options>() != null, () =>
                {
                    var form = Shown<Forms.Options>();
                    foreach (string group in new[] { "grpContact", "grpAccount", "grpImages", "grpParameters" })
                        enabled[group] = Control<System.Windows.Forms.Control>(form, group).Enabled;
                    form.DialogResult = DialogResult.Cancel;
                });
            RunOptions(script);

            Assert.False(enabled["grpContact"]);
            Assert.False(enabled["grpAccount"]);
            Assert.False(enabled["grpImages"]);
            Assert.True(enabled["grpParameters"]);
        }
    }
}
