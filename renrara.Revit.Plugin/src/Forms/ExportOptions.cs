using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DevExpress.XtraEditors;
using renrara.Revit.ObjectLibrary;
using renrara.Revit.ObjectLite;
using Helper = renrara.Revit.ObjectLibrary.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// The project's options for choosing openings: the linked models searched beside the active one, and the views,
    /// phase and worksets the openings are taken from. OK keeps the choice in the project and gives the openings it selects.
    /// </summary>
    public partial class ExportOptions : XtraForm
    {
        private List<Document> LinkedDocuments = new List<Document>();
        private List<Autodesk.Revit.DB.View> Views = new List<Autodesk.Revit.DB.View>();
        private List<Phase> Phases = new List<Phase>();
        private List<Workset> Worksets = new List<Workset>();

        public ExportOptions()
        {
            InitializeComponent();
        }

        public ExportOptions(UIDocument doc, Project project, bool hmo = false) : this()
        {
            RevitDoc = doc;
            ProjectDetails = project;
            HardwareManualOptions = hmo;
            btnOK.Text = hmo ? "Continue" : "Export";
        }

        internal UIDocument RevitDoc { get; set; }

        internal Project ProjectDetails { get; set; }

        /// <summary>
        /// Opened by the Manual Hardware Application
        /// </summary>
        internal bool HardwareManualOptions { get; set; }

        /// <summary>
        /// The opening elements the chosen options select (after OK)
        /// </summary>
        internal List<Element> Selected { get; private set; } = new List<Element>();

        /// <summary>
        /// Shows the form as the choice of openings rather than of an export.
        /// </summary>
        internal void DisplayAsOpeningOptions()
        {
            this.Text = "Opening Options";
            lblInfo.Text = "Choose the openings to work with. The choice is kept with the project.";
        }

        private void ExportOptions_Load(object sender, EventArgs e)
        {
            try
            {
                Document doc = RevitDoc.Document;
                LinkedDocuments = Helper.ListAllLinkedDocuments(RevitDoc.Application, doc);
                foreach (Document linked in LinkedDocuments)
                    clbDocuments.Items.Add(linked.Title, ProjectDetails.ExportDocuments.Contains(linked.Title));

                Views = Extraction.GetViews(doc).OrderBy(v => v.Name).ToList();
                foreach (Autodesk.Revit.DB.View view in Views)
                    clbViews.Items.Add(view.Name, ProjectDetails.ExportViewID.Contains(view.Id.Value));

                Phases = doc.Phases.Cast<Phase>().ToList();
                cbPhase.Items.Add("All phases");
                cbPhase.SelectedIndex = 0;
                foreach (Phase phase in Phases)
                {
                    cbPhase.Items.Add(phase.Name);
                    if (phase.Id.Value == ProjectDetails.ExportPhaseID)
                        cbPhase.SelectedIndex = cbPhase.Items.Count - 1;
                }

                Worksets = new FilteredWorksetCollector(doc).OfKind(WorksetKind.UserWorkset).ToWorksets().ToList();
                foreach (Workset workset in Worksets)
                    clbWorksets.Items.Add(workset.Name, ProjectDetails.ExportWorksets.Contains(workset.Id.IntegerValue));
            }
            catch (Exception ex)
            {
                RevitLogger.Log("ExportOptions - Load", ex);
            }
        }

        /// <summary>
        /// Keeps the choice in the project and collects the openings it selects; none chosen leaves the form open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                ProjectDetails.ExportDocuments = clbDocuments.CheckedIndices.Cast<int>().Select(i => LinkedDocuments[i].Title).ToList();
                ProjectDetails.ExportViewID = clbViews.CheckedIndices.Cast<int>().Select(i => Views[i].Id.Value).ToList();
                ProjectDetails.ExportPhaseID = cbPhase.SelectedIndex > 0 ? Phases[cbPhase.SelectedIndex - 1].Id.Value : 0;
                ProjectDetails.ExportWorksets = clbWorksets.CheckedIndices.Cast<int>().Select(i => (long)Worksets[i].Id.IntegerValue).ToList();

                Extraction extraction = new Extraction(RevitDoc.Application, RevitDoc, ProjectDetails, true);
                Selected = extraction.Documents
                    .Where(d => d == RevitDoc.Document || ProjectDetails.ExportDocuments.Contains(d.Title))
                    .SelectMany(d => extraction.DocumentElements[d.Title]).ToList();
            }
            catch (Exception ex)
            {
                RevitLogger.Log("ExportOptions - Ok button clicked", ex);
                return;
            }

            if (Selected.Count == 0)
            {
                MessageBox.Show("No openings match these options.", "No openings", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
