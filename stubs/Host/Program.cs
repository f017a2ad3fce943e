// Stands in for Revit.exe: opens a model file of the Revit stand-in, starts one add-in through IExternalApplication.OnStartup,
// shows the ribbon the add-in made and the model's elements (selecting them sets the Selection), runs a button's command as
// Revit does (assembly and class from its PushButtonData, IExternalCommand.Execute), saves the model, calls OnShutdown on close.
//
// RevitHost.exe [model.xml] [--addin file.addin|file.dll] [--class FullClassName]
//               [--select id,id] [--run ButtonName] [--save [path]] [--exit]     (steps run in the order given, after startup)
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Form = System.Windows.Forms.Form;
using View = System.Windows.Forms.View;

namespace RevitHost
{
    public class HostForm : Form
    {
        private readonly UIApplication uiApp = new UIApplication(new Autodesk.Revit.ApplicationServices.Application());
        private readonly UIControlledApplication uiControlled;
        private readonly TabControl ribbon = new TabControl { Dock = DockStyle.Top, Height = 100 };
        private readonly ListView elements = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
        private readonly ListView parameters = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        private readonly TextBox log = new TextBox { Dock = DockStyle.Bottom, Height = 130, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly ToolStripStatusLabel status = new ToolStripStatusLabel();
        private readonly ToolTip tips = new ToolTip();
        private readonly List<KeyValuePair<string, string>> steps = new List<KeyValuePair<string, string>>();
        private static readonly List<string> probeDirs = new List<string>();
        private string model, ribbonText, addinPath, className = "renrara.Revit.Plugin.renraraPlugin";
        private IExternalApplication addIn;
        private bool filling, scripted;
        private int exitCode;

        [STAThread]
        private static int Main(string[] args)
        {
            AppDomain.CurrentDomain.AssemblyResolve += Resolve;
            System.Windows.Forms.Application.EnableVisualStyles();
            var form = new HostForm(args);
            System.Windows.Forms.Application.Run(form);
            return form.exitCode;
        }

        public HostForm(string[] args)
        {
            // the add-in's build output, unless --addin names another
            addinPath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../renrara.Revit.Plugin/bin/Debug/net48/renrara.Revit.Plugin.dll"));
            for (int i = 0; i < args.Length; i++)
            {
                string next = i + 1 < args.Length && !args[i + 1].StartsWith("--") ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--addin": addinPath = args[++i]; break;
                    case "--class": className = args[++i]; break;
                    case "--run": case "--select": steps.Add(new KeyValuePair<string, string>(args[i], args[++i])); break;
                    case "--save": steps.Add(new KeyValuePair<string, string>(args[i], next)); if (next != null) i++; break;
                    case "--exit": steps.Add(new KeyValuePair<string, string>(args[i], null)); break;
                    default: model = args[i]; break;
                }
            }
            uiControlled = new UIControlledApplication(uiApp);

            Text = "Revit stand-in host";
            Size = new Size(1240, 760);
            var split = new SplitContainer { Dock = DockStyle.Fill };
            Shown += (s, e) => split.SplitterDistance = split.Width - 440;
            foreach (var c in new[] { "Id", "Class", "Category", "Name" }) elements.Columns.Add(c, c == "Id" ? 70 : 150);
            foreach (var c in new[] { "Parameter", "Value" }) parameters.Columns.Add(c, 200);
            elements.SelectedIndexChanged += (s, e) => SelectionChanged();
            split.Panel1.Controls.Add(elements);
            split.Panel2.Controls.Add(parameters);
            var menu = new MenuStrip();
            var file = new ToolStripMenuItem("File");
            file.DropDownItems.Add("Open...", null, (s, e) => { using (var d = new OpenFileDialog { Filter = "Stand-in models (*.xml)|*.xml|All files|*.*" }) if (d.ShowDialog(this) == DialogResult.OK) Open(d.FileName); });
            file.DropDownItems.Add("Save", null, (s, e) => Save(null));
            file.DropDownItems.Add("Save As...", null, (s, e) => { using (var d = new SaveFileDialog { Filter = "Stand-in models (*.xml)|*.xml" }) if (d.ShowDialog(this) == DialogResult.OK) Save(d.FileName); });
            file.DropDownItems.Add("Exit", null, (s, e) => Close());
            menu.Items.Add(file);
            var bar = new StatusStrip();
            bar.Items.Add(status);
            Controls.Add(split);
            Controls.Add(log);
            Controls.Add(bar);
            Controls.Add(ribbon);
            Controls.Add(menu);
            MainMenuStrip = menu;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            BeginInvoke(new Action(StartUp));
        }

        private void StartUp()
        {
            try
            {
                if (addinPath.EndsWith(".addin", StringComparison.OrdinalIgnoreCase))
                {
                    // Revit's manifest: <RevitAddIns><AddIn Type="Application"><Assembly/><FullClassName/></AddIn></RevitAddIns>
                    var entry = XDocument.Load(addinPath).Descendants("AddIn").First(a => (string)a.Attribute("Type") == "Application");
                    className = (string)entry.Element("FullClassName");
                    addinPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(addinPath)), (string)entry.Element("Assembly"));
                }
                addinPath = Path.GetFullPath(addinPath);
                probeDirs.Add(Path.GetDirectoryName(addinPath));
                Log("Loading " + className + " from " + addinPath);
                var application = Activator.CreateInstance(Assembly.LoadFrom(addinPath).GetType(className, true)) as IExternalApplication;
                if (application == null) throw new InvalidOperationException(className + " is not an IExternalApplication.");
                var result = application.OnStartup(uiControlled);
                addIn = application;
                Log("OnStartup: " + result);
                if (result != Result.Succeeded) exitCode = 1;
            }
            catch (Exception ex) { Log("The add-in did not start: " + ex); exitCode = 1; }
            if (model != null) Open(model);
            BuildRibbon();
            scripted = true;
            foreach (var step in steps)
            {
                switch (step.Key)
                {
                    case "--select":
                        try { Select(step.Value.Split(',').Select(s => new ElementId(long.Parse(s.Trim()))).ToList()); }
                        catch (Exception ex) { Log("Select failed: " + ex.Message); exitCode = 1; }
                        break;
                    case "--run":
                        var button = FindButton(step.Value);
                        if (button == null) { Log("No visible, enabled button named " + step.Value); exitCode = 1; }
                        else if (Run(button) != Result.Succeeded) exitCode = 1;
                        break;
                    case "--save": if (!Save(step.Value)) exitCode = 1; break;
                    case "--exit": Close(); return;
                }
            }
            scripted = false;
        }

        private void Open(string path)
        {
            try
            {
                uiApp.OpenAndActivateDocument(path);
                Log("Opened " + uiApp.ActiveUIDocument.Document.PathName);
            }
            catch (Exception ex) { Log("Could not open " + path + ": " + ex.Message); exitCode = 1; }
            FillElements();
        }

        private bool Save(string path)
        {
            var doc = uiApp.ActiveUIDocument?.Document;
            try
            {
                if (doc == null) throw new InvalidOperationException("No model is open.");
                if (path == null) doc.Save(); else doc.SaveAs(path);
                Log("Saved " + doc.PathName);
                status.Text = doc.PathName;
                return true;
            }
            catch (Exception ex) { Log("Save failed: " + ex.Message); return false; }
        }

        /// <summary>Tabs as tab pages, panels as boxes, buttons as buttons; a pulldown opens a menu of its buttons.</summary>
        private void BuildRibbon()
        {
            ribbon.TabPages.Clear();
            foreach (var tab in uiApp.Ribbon.GetTabs())
            {
                var page = new TabPage(tab);
                var row = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
                foreach (var panel in uiApp.Ribbon.GetPanels(tab))
                {
                    var box = new GroupBox { Text = panel.Name, Visible = panel.Visible, Enabled = panel.Enabled, Height = 62 };
                    var items = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
                    foreach (var item in panel.GetItems()) items.Controls.Add(MakeButton(item));
                    box.Width = items.Controls.Cast<Control>().Sum(c => ((RibbonItem)c.Tag).Visible ? c.GetPreferredSize(Size.Empty).Width + c.Margin.Horizontal : 0) + 16;
                    box.Controls.Add(items);
                    row.Controls.Add(box);
                }
                page.Controls.Add(row);
                ribbon.TabPages.Add(page);
            }
            var text = string.Join(Environment.NewLine, AllButtons().Select(b => "Ribbon: " + b.Place + " | " + b.Button.Name + " \"" + b.Button.ItemText
                + "\" visible=" + b.Button.Visible + " enabled=" + b.Button.Enabled + " clickable=" + b.Clickable + " " + b.Button.ClassName));
            if (text != ribbonText) Console.WriteLine(ribbonText = text);
        }

        private System.Windows.Forms.Button MakeButton(RibbonItem item)
        {
            var b = new System.Windows.Forms.Button { Text = item.ItemText ?? item.Name, AutoSize = true, Visible = item.Visible, Enabled = item.Enabled, Tag = item };
            tips.SetToolTip(b, item.ToolTip ?? item.Name);
            var pulldown = item as PulldownButton;
            if (pulldown == null) { b.Click += (s, e) => Run((PushButton)item); return b; }
            var menu = new ContextMenuStrip();
            foreach (PushButton p in pulldown.GetItems())
            {
                var m = menu.Items.Add(p.ItemText ?? p.Name, null, (s, e) => Run(p));
                m.Enabled = p.Enabled;
                m.Visible = p.Visible;
            }
            b.Text += " ▾";
            b.Click += (s, e) => menu.Show(b, 0, b.Height);
            return b;
        }

        /// <summary>Every push button (pulldown members too) with "tab/panel[/pulldown]" and whether a user could click it.</summary>
        private IEnumerable<(string Place, PushButton Button, bool Clickable)> AllButtons()
        {
            foreach (var tab in uiApp.Ribbon.GetTabs())
                foreach (var panel in uiApp.Ribbon.GetPanels(tab))
                    foreach (var item in panel.GetItems())
                        foreach (var p in item is PulldownButton ? ((PulldownButton)item).GetItems().Cast<PushButton>() : new[] { (PushButton)item })
                            yield return (tab + "/" + panel.Name + (p == item ? "" : "/" + item.Name), p, panel.Visible && panel.Enabled && item.Visible && item.Enabled && p.Visible && p.Enabled);
        }

        private PushButton FindButton(string name)
        {
            return AllButtons().Where(b => b.Clickable && (b.Button.Name == name || b.Button.ItemText == name)).Select(b => b.Button).FirstOrDefault();
        }

        /// <summary>As Revit: the assembly and class named in the PushButtonData, a new instance, Execute; the message and Result shown.</summary>
        private Result Run(PushButton button)
        {
            Log("Run " + button.Name + ": " + button.ClassName + " in " + button.AssemblyName);
            var result = Result.Failed;
            string message = string.Empty;
            var elementSet = new ElementSet();
            try
            {
                var path = Path.IsPathRooted(button.AssemblyName) ? button.AssemblyName : Path.Combine(probeDirs.FirstOrDefault() ?? "", button.AssemblyName);
                var command = (IExternalCommand)Activator.CreateInstance(Assembly.LoadFrom(path).GetType(button.ClassName, true));
                result = command.Execute(new ExternalCommandData(uiApp), ref message, elementSet);
            }
            catch (Exception ex) { message = ex.ToString(); }
            var failed = string.Join(",", elementSet.Cast<Element>().Select(e => e.Id.ToString()));
            Log(button.Name + ": " + result + (string.IsNullOrEmpty(message) ? "" : " - " + message) + (failed.Length > 0 ? " (elements " + failed + ")" : ""));
            status.Text = button.Name + ": " + result;
            if (result == Result.Failed && !scripted) MessageBox.Show(this, message, button.ItemText + " failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            BuildRibbon();
            FillElements();
            return result;
        }

        private void FillElements()
        {
            var ui = uiApp.ActiveUIDocument;
            filling = true;
            elements.BeginUpdate();
            elements.Items.Clear();
            if (ui != null)
            {
                var selected = new HashSet<ElementId>(ui.Selection.GetElementIds());
                foreach (var e in new FilteredElementCollector(ui.Document))
                    elements.Items.Add(new ListViewItem(new[] { e.Id.ToString(), e.GetType().Name, e.Category?.Name ?? "", e.Name }) { Tag = e.Id, Selected = selected.Contains(e.Id) });
                Text = "Revit stand-in host - " + ui.Document.PathName;
            }
            elements.EndUpdate();
            if (elements.SelectedItems.Count > 0) elements.SelectedItems[0].EnsureVisible();
            filling = false;
            ShowParameters();
        }

        private void Select(ICollection<ElementId> ids)
        {
            if (uiApp.ActiveUIDocument == null) throw new InvalidOperationException("No model is open.");
            uiApp.ActiveUIDocument.Selection.SetElementIds(ids);
            Log("Selection: " + string.Join(",", ids));
            FillElements();
        }

        private void SelectionChanged()
        {
            if (filling || uiApp.ActiveUIDocument == null) return;
            uiApp.ActiveUIDocument.Selection.SetElementIds(elements.SelectedItems.Cast<ListViewItem>().Select(i => (ElementId)i.Tag).ToList());
            ShowParameters();
        }

        /// <summary>The parameters of the first selected element, so a command's change can be seen.</summary>
        private void ShowParameters()
        {
            parameters.Items.Clear();
            var ui = uiApp.ActiveUIDocument;
            var id = ui?.Selection.GetElementIds().FirstOrDefault();
            var element = id == null ? null : ui.Document.GetElement(id);
            status.Text = ui == null ? "No model" : ui.Selection.GetElementIds().Count + " selected";
            if (element == null) return;
            foreach (var p in element.GetOrderedParameters())
                parameters.Items.Add(new ListViewItem(new[] { p.Definition.Name, p.AsValueString() ?? "" }));
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (addIn != null)
            {
                try { Log("OnShutdown: " + addIn.OnShutdown(uiControlled)); }
                catch (Exception ex) { Log("OnShutdown failed: " + ex); exitCode = 1; }
                addIn = null;
            }
            base.OnFormClosing(e);
        }

        private void Log(string text)
        {
            Console.WriteLine(text);
            log.AppendText(text + Environment.NewLine);
        }

        /// <summary>The add-in's own references come from its folder; assemblies already loaded (the Revit stand-in) are shared.</summary>
        private static Assembly Resolve(object sender, ResolveEventArgs args)
        {
            var name = new AssemblyName(args.Name).Name;
            var loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name);
            if (loaded != null) return loaded;
            var path = probeDirs.Select(d => Path.Combine(d, name + ".dll")).FirstOrDefault(File.Exists);
            return path == null ? null : Assembly.LoadFrom(path);
        }
    }
}
