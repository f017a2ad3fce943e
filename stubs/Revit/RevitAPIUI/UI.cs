// Stands in for Revit's RevitAPIUI.dll: the UI application and documents, external commands and applications,
// the ribbon (kept in memory so a host can list and run the buttons), dockable panes, TaskDialog and selection.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application) { Application = application; }
        public UIApplication Application { get; private set; }
    }

    /// <summary>The ribbon of one Revit session: tabs and panels created by add-ins, shared by UIApplication and UIControlledApplication.</summary>
    public class Ribbon
    {
        internal readonly List<string> Tabs = new List<string>();
        internal readonly List<RibbonPanel> Panels = new List<RibbonPanel>();
        internal readonly Dictionary<Guid, DockablePaneProviderData> DockablePanes = new Dictionary<Guid, DockablePaneProviderData>();

        public IList<string> GetTabs() { return Tabs.ToList(); }
        public IList<RibbonPanel> GetPanels() { return Panels.ToList(); }
        public IList<RibbonPanel> GetPanels(string tabName) { return Panels.Where(p => p.TabName == tabName).ToList(); }

        internal void CreateTab(string tabName)
        {
            if (string.IsNullOrEmpty(tabName) || Tabs.Contains(tabName)) throw new ArgumentException("The tab " + tabName + " already exists or has no name.");
            Tabs.Add(tabName);
        }

        internal RibbonPanel CreatePanel(string tabName, string panelName)
        {
            if (!Tabs.Contains(tabName)) throw new ArgumentException("There is no tab named " + tabName + ".");
            if (Panels.Any(p => p.TabName == tabName && p.Name == panelName)) throw new ArgumentException("The panel " + panelName + " already exists.");
            var panel = new RibbonPanel(tabName, panelName);
            Panels.Add(panel);
            return panel;
        }
    }

    public class UIApplication
    {
        private UIDocument active;

        public UIApplication(Autodesk.Revit.ApplicationServices.Application application) : this(application, new Ribbon()) { }

        internal UIApplication(Autodesk.Revit.ApplicationServices.Application application, Ribbon ribbon)
        {
            Application = application;
            Ribbon = ribbon;
        }

        public Autodesk.Revit.ApplicationServices.Application Application { get; private set; }
        public Ribbon Ribbon { get; private set; }
        public UIDocument ActiveUIDocument { get { return active; } }

        /// <summary>Opens a model file and makes it the active document.</summary>
        public UIDocument OpenAndActivateDocument(string fileName)
        {
            active = new UIDocument(this, Application.OpenDocumentFile(fileName));
            return active;
        }

        public void CreateRibbonTab(string tabName) { Ribbon.CreateTab(tabName); }
        public RibbonPanel CreateRibbonPanel(string tabName, string panelName) { return Ribbon.CreatePanel(tabName, panelName); }
        public DockablePane GetDockablePane(DockablePaneId id) { return new DockablePane(); }

        /// <summary>Raised when the selection of a document of this application changes.</summary>
        public event EventHandler<Events.SelectionChangedEventArgs> SelectionChanged;

        internal void OnSelectionChanged(UIDocument document)
        {
            SelectionChanged?.Invoke(this, new Events.SelectionChangedEventArgs(document.Document, document.Selection.GetElementIds()));
        }
    }

    public class UIControlledApplication
    {
        private readonly UIApplication ui;

        public UIControlledApplication(UIApplication application)
        {
            ui = application;
            ControlledApplication = new Autodesk.Revit.ApplicationServices.ControlledApplication(application.Application);
        }

        public Autodesk.Revit.ApplicationServices.ControlledApplication ControlledApplication { get; private set; }
        public Ribbon Ribbon { get { return ui.Ribbon; } }
        public void CreateRibbonTab(string tabName) { ui.CreateRibbonTab(tabName); }
        public RibbonPanel CreateRibbonPanel(string tabName, string panelName) { return ui.CreateRibbonPanel(tabName, panelName); }
        public event EventHandler<Events.SelectionChangedEventArgs> SelectionChanged { add { ui.SelectionChanged += value; } remove { ui.SelectionChanged -= value; } }

        public void RegisterDockablePane(DockablePaneId id, string title, IDockablePaneProvider provider)
        {
            var data = new DockablePaneProviderData();
            provider.SetupDockablePane(data);
            data.Title = title;
            Ribbon.DockablePanes[id.Guid] = data;
        }
    }

    public class UIDocument
    {
        public UIDocument(Document document) : this(null, document) { }

        internal UIDocument(UIApplication application, Document document)
        {
            Application = application;
            Document = document;
            Selection = new Selection.Selection(() => application?.OnSelectionChanged(this));
        }

        public UIApplication Application { get; private set; }
        public Document Document { get; private set; }
        public Selection.Selection Selection { get; private set; }

        public View ActiveView
        {
            get { return Document.ActiveView; }
            set
            {
                if (value == null || value.Document != Document) throw new ArgumentException("The view is not in this document.");
                Document.activeViewId = value.Id;
            }
        }

        /// <summary>Shows the elements: the stand-in selects them.</summary>
        public void ShowElements(ICollection<ElementId> elementIds) { Selection.SetElementIds(elementIds); }
        public void ShowElements(ElementId elementId) { Selection.SetElementIds(new List<ElementId> { elementId }); }
    }

    public abstract class RibbonItemData
    {
        internal RibbonItemData(string name) { Name = name; }
        public string Name { get; private set; }
        public string ToolTip { get; set; }
    }

    public abstract class ButtonData : RibbonItemData
    {
        internal ButtonData(string name, string text) : base(name) { Text = text; }
        public string Text { get; set; }
        public string LongDescription { get; set; }
#if NETFRAMEWORK
        // kept as object so that ButtonData loads where WPF does not (Mono); only the accessors name ImageSource
        private object image, largeImage;
        public System.Windows.Media.ImageSource Image { get { return (System.Windows.Media.ImageSource)image; } set { image = value; } }
        public System.Windows.Media.ImageSource LargeImage { get { return (System.Windows.Media.ImageSource)largeImage; } set { largeImage = value; } }
#endif
    }

    public class PushButtonData : ButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            AssemblyName = assemblyName;
            ClassName = className;
        }
        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
    }

    public class PulldownButtonData : ButtonData
    {
        public PulldownButtonData(string name, string text) : base(name, text) { }
    }

    public class SplitButtonData : PulldownButtonData
    {
        public SplitButtonData(string name, string text) : base(name, text) { }
    }

    public class RibbonItem
    {
        internal RibbonItem(RibbonItemData data) { Data = data; Name = data.Name; ToolTip = data.ToolTip; Enabled = true; Visible = true; }
        internal RibbonItemData Data { get; private set; }
        public string Name { get; private set; }
        public string ToolTip { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public string ItemText { get { return (Data as ButtonData)?.Text; } }
    }

    public class PushButton : RibbonItem
    {
        internal PushButton(PushButtonData data) : base(data) { }
        public string AssemblyName { get { return ((PushButtonData)Data).AssemblyName; } }
        public string ClassName { get { return ((PushButtonData)Data).ClassName; } }
    }

    public class PulldownButton : RibbonItem
    {
        internal readonly List<PushButton> Buttons = new List<PushButton>();
        internal PulldownButton(PulldownButtonData data) : base(data) { }
        public IList<RibbonItem> GetItems() { return Buttons.Cast<RibbonItem>().ToList(); }
    }

    public class SplitButton : PulldownButton
    {
        internal SplitButton(SplitButtonData data) : base(data) { }
    }

    public class RibbonPanel
    {
        private readonly List<RibbonItem> items = new List<RibbonItem>();
        internal RibbonPanel(string tabName, string name) { TabName = tabName; Name = name; Enabled = true; Visible = true; }

        public string Name { get; private set; }
        public string Title { get { return Name; } }
        internal string TabName { get; private set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }

        public RibbonItem AddItem(RibbonItemData itemData)
        {
            if (items.Any(i => i.Name == itemData.Name)) throw new ArgumentException("An item named " + itemData.Name + " already exists on the panel.");
            RibbonItem item;
            if (itemData is SplitButtonData) item = new SplitButton((SplitButtonData)itemData);
            else if (itemData is PulldownButtonData) item = new PulldownButton((PulldownButtonData)itemData);
            else if (itemData is PushButtonData) item = new PushButton((PushButtonData)itemData);
            else throw new ArgumentException("The stand-in adds buttons only.");
            items.Add(item);
            return item;
        }

        public IList<RibbonItem> GetItems() { return items.ToList(); }
    }

    public enum DockPosition
    {
        Top = 56,
        Left = 59,
        Right = 60,
        Bottom = 57,
        Tabbed = 61
    }

    public class DockablePaneId
    {
        public DockablePaneId(Guid guid) { Guid = guid; }
        public Guid Guid { get; private set; }
    }

    public class DockablePaneState
    {
        public DockPosition DockPosition { get; set; }
        public DockablePaneId TabBehind { get; set; }
    }

    public class DockablePaneProviderData
    {
#if NETFRAMEWORK
        private object frameworkElement;
        public System.Windows.FrameworkElement FrameworkElement { get { return (System.Windows.FrameworkElement)frameworkElement; } set { frameworkElement = value; } }
#endif
        public DockablePaneState InitialState { get; set; }
        internal string Title { get; set; }
    }

    /// <summary>A registered pane. The stand-in draws no panes, so Show has nothing to do.</summary>
    public class DockablePane
    {
        public void Show() { }
    }

    public interface IDockablePaneProvider
    {
        void SetupDockablePane(DockablePaneProviderData data);
    }

    public static class DockablePanes
    {
        public static class BuiltInDockablePanes
        {
            public static DockablePaneId PropertiesPalette { get; } = new DockablePaneId(new Guid("B3B9F5DA-0000-4E2E-9A0F-3A9F5D5C0001"));
        }
    }

    public enum TaskDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2,
        Yes = 6,
        No = 7,
        Close = 8
    }

    /// <summary>Under net48 a WinForms message box that returns the button pressed; under net8.0 (no WinForms) it writes to the console.</summary>
    public class TaskDialog
    {
        public static TaskDialogResult Show(string title, string mainInstruction)
        {
#if NETFRAMEWORK
            System.Windows.Forms.MessageBox.Show(mainInstruction, title, System.Windows.Forms.MessageBoxButtons.OK);
#else
            Console.WriteLine("[TaskDialog] " + title + ": " + mainInstruction);
#endif
            return TaskDialogResult.Ok;
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public class Selection
    {
        private readonly List<ElementId> ids = new List<ElementId>();
        private readonly Action changed;
        public Selection() { }
        internal Selection(Action changed) { this.changed = changed; }
        public ICollection<ElementId> GetElementIds() { return ids.ToList(); }
        public void SetElementIds(ICollection<ElementId> elementIds) { ids.Clear(); ids.AddRange(elementIds); changed?.Invoke(); }
    }
}
namespace Autodesk.Revit.UI.Events
{
    public class SelectionChangedEventArgs : EventArgs
    {
        private readonly Document document;
        private readonly ICollection<ElementId> ids;
        internal SelectionChangedEventArgs(Document document, ICollection<ElementId> ids) { this.document = document; this.ids = ids; }
        public Document GetDocument() { return document; }
        public ISet<ElementId> GetSelectedElements() { return new HashSet<ElementId>(ids); }
    }
}
