using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using renrara.Revit.ObjectLite;
using renrara.Revit.Plugin.Pages;

namespace renrara.Revit.Plugin
{
    /// <summary>
    /// The details pane (Pages/DetailPane, WPF): registered at start-up, fed with the opening of the selected element.
    /// </summary>
    public partial class renraraPlugin
    {
        internal static readonly DockablePaneId DetailPaneId = new DockablePaneId(new Guid("6C2F0B1E-4F7A-4C1D-9B8E-2D5A7E3F9C41"));

        /// <summary>
        /// A method of its own: where WPF does not run, only this call fails (OnStartup logs it), not OnStartup as a whole.
        /// </summary>
        private static void RegisterDetailPane(UIControlledApplication application)
        {
            DetailPaneFeed.Register(application, DetailPaneId);
        }
    }

    /// <summary>
    /// Holds the pane (a class of its own: a WPF-typed member of renraraPlugin would keep the add-in from loading where WPF does not run).
    /// </summary>
    internal static class DetailPaneFeed
    {
        internal static DetailPane DetailPane { get; private set; }

        internal static void Register(UIControlledApplication application, DockablePaneId id)
        {
            DetailPane = new DetailPane();
            application.RegisterDockablePane(id, "renrara Details", DetailPane);
            application.SelectionChanged += DetailPane_SelectionChanged;
        }

        /// <summary>
        /// One element selected: its opening in the project's latest openings document, else the pane is reset.
        /// The pane is shown when an opening is selected and the project always displays it (Options).
        /// </summary>
        private static void DetailPane_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var ids = e.GetSelectedElements();
                Element element = ids.Count == 1 ? e.GetDocument().GetElement(ids.First()) : null;
                if (element == null)
                {
                    DetailPane.ResetData();
                    return;
                }

                var doc = new UIDocument(e.GetDocument());
                Project project = ProjectManagement.InitializeProject(doc);
                DetailPane.LatestDocument = ProjectManagement.GetLatestDocument(doc, project);
                DetailPane.Opening = DetailPane.LatestDocument?.Openings.Find(match => match.ElementID == element.Id.Value);
                DetailPane.SetData(doc, project, element);
                if (DetailPane.Opening != null && project.AlwaysShowDetailsPane)
                    ((UIApplication)sender).GetDockablePane(renraraPlugin.DetailPaneId).Show();
            }
            catch (Exception ex)
            {
                RevitLogger.Log("DetailPane_SelectionChanged()", ex);
            }
        }
    }
}
