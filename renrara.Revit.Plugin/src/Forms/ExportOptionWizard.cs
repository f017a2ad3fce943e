using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DevExpress.XtraEditors;
using renrara.Revit.ObjectLite;
using Command_Export = renrara.Revit.Plugin.Commands.Export;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Parameter = Autodesk.Revit.DB.Parameter;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// Lets the user choose the openings and the parameters to export, and whether to send the export directly to renrara
    /// (with floor plans and schedules). The openings are read through the Export command's Extraction.
    /// </summary>
    public partial class ExportOptionWizard : XtraForm
    {
        /// <summary>
        /// The opening elements listed, by their document
        /// </summary>
        private readonly List<Tuple<Document, Element>> OpeningElements = new List<Tuple<Document, Element>>();

        /// <summary>
        /// The parameters listed
        /// </summary>
        private List<Parameter> Parameters = new List<Parameter>();

        public ExportOptionWizard()
        {
            InitializeComponent();
        }

        public ExportOptionWizard(UIDocument doc, Project project, bool isDoorCategory) : this()
        {
            RevitDoc = doc;
            ProjectDetails = project;
        }

        internal UIDocument RevitDoc { get; set; }

        /// <summary>
        /// The project holding the chosen export settings
        /// </summary>
        public Project ProjectDetails { get; set; }

        /// <summary>
        /// The chosen openings, holding the values of the chosen parameters
        /// </summary>
        public List<Opening> SelectedOpenings { get; private set; } = new List<Opening>();

        /// <summary>
        /// The chosen parameters
        /// </summary>
        public List<Parameter> SelectedParameters { get; private set; } = new List<Parameter>();

        private void ExportOptionWizard_Load(object sender, EventArgs e)
        {
            try
            {
                // the saved choice, shown without the warning that choosing it gives
                cbxDirect.Checked = ProjectDetails.SendDirectly;
                cbxDirect.CheckedChanged += cbxDirect_CheckedChanged;
                PopulateOpenings();
                PopulateParameters();
                ShowAttachments();
            }
            catch (Exception ex)
            {
                RevitLogger.Log("ExportOptionWizard - Load", ex);
            }
        }

        /// <summary>
        /// Lists the openings of the model and of its linked models, all chosen
        /// </summary>
        private void PopulateOpenings()
        {
            foreach (Document document in Command_Export.Extraction.Documents)
            {
                if (!Command_Export.Extraction.DocumentElements.ContainsKey(document.Title))
                    continue;

                foreach (Element element in Command_Export.Extraction.DocumentElements[document.Title])
                {
                    string mark = element.get_Parameter(BuiltInParameter.ALL_MODEL_MARK)?.AsString();
                    string level = document.GetElement(element.LevelId)?.Name;
                    string source = document == RevitDoc.Document ? string.Empty : $" [{document.Title}]";
                    OpeningElements.Add(new Tuple<Document, Element>(document, element));
                    clbOpenings.Items.Add($"{mark} - {element.Name} ({level}){source}", true);
                }
            }
        }

        /// <summary>
        /// Lists the parameters of the openings and their types; those exported last time are chosen, or all
        /// </summary>
        private void PopulateParameters()
        {
            var parameterNames = new Dictionary<string, Parameter>();
            var parameterTypes = new Dictionary<string, string>();
            Parameters = ObjectLibrary.RevitHelper.ListAllParameters(RevitDoc.Document, Command_Export.Extraction.Categories, ref parameterNames, ref parameterTypes)
                                                  .OrderBy(p => p.Definition.Name).ToList();

            foreach (Parameter parameter in Parameters)
            {
                string name = parameter.Definition.Name;
                bool chosen = ProjectDetails.Parameters == null || ProjectDetails.Parameters.Count == 0 || ProjectDetails.Parameters.Exists(match => match.RevitParameterName == name);
                clbParameters.Items.Add($"{name} ({parameterTypes[name]})", chosen);
            }
        }

        private void ShowAttachments()
        {
            lblFloorPlans.Text = string.IsNullOrEmpty(ProjectDetails.FloorPlanZipFilename) ? "No floor plans attached." : ProjectDetails.FloorPlanZipFilename;
            lblSchedules.Text = string.IsNullOrEmpty(ProjectDetails.ScheduleZipFilename) ? "No schedules attached." : ProjectDetails.ScheduleZipFilename;
            btnFloorPlans.Enabled = btnSchedules.Enabled = cbxDirect.Checked;
        }

        private void cbxAllOpenings_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxAllOpenings.Checked) clbOpenings.CheckAll(); else clbOpenings.UnCheckAll();
        }

        private void cbxAllParameters_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxAllParameters.Checked) clbParameters.CheckAll(); else clbParameters.UnCheckAll();
        }

        private void btnFloorPlans_Click(object sender, EventArgs e)
        {
            string file = ChooseZip("Floor plans to send with the export");
            if (file != null)
                ProjectDetails.FloorPlanZipFilename = file;
            ShowAttachments();
        }

        private void btnSchedules_Click(object sender, EventArgs e)
        {
            string file = ChooseZip("Schedules to send with the export");
            if (file != null)
                ProjectDetails.ScheduleZipFilename = file;
            ShowAttachments();
        }

        internal static string ChooseZip(string title)
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.Title = title;
                ofd.Filter = "Zip Files|*.zip";
                return ofd.ShowDialog() == DialogResult.OK ? ofd.FileName : null;
            }
        }

        private void cbxDirect_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxDirect.Checked)
            {
                if (AccountManagement.RegistrationInfo == null || AccountManagement.RegistrationInfo.UserID <= 0 || !WindowsRegistry.PluginActivationCodeProvided())
                {
                    MessageBox.Show
                        (
                        "Unable to send directly to renrara.\n" +
                        "No Specifier has been associated with your Account.\n\n" +
                        "Please contact your renrara Specifier to rectify the situation.\n\n" +
                        "Exports can be saved to a folder on your machine.",
                        "No Associated Specifier",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                        );

                    cbxDirect.Checked = false;
                }
            }
            ShowAttachments();
        }

        /// <summary>
        /// Reads the chosen openings with the chosen parameters, and keeps the choices in the project.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                var chosen = new List<Tuple<Document, Element>>();
                for (int i = 0; i < OpeningElements.Count; i++)
                {
                    if (clbOpenings.GetItemChecked(i))
                        chosen.Add(OpeningElements[i]);
                }

                if (chosen.Count == 0)
                {
                    MessageBox.Show("Please choose at least one opening to export.", "No openings chosen", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                SelectedParameters = new List<Parameter>();
                for (int i = 0; i < Parameters.Count; i++)
                {
                    if (clbParameters.GetItemChecked(i))
                        SelectedParameters.Add(Parameters[i]);
                }

                SelectedOpenings = new List<Opening>();
                using (var progress = new ExtractionProgress(chosen.Count))
                {
                    progress.SetDisplayMessages("Export", "Extracting the chosen openings", "Extracting openings", "Starting...");
                    progress.Show(this);

                    foreach (var document in chosen.GroupBy(item => item.Item1))
                    {
                        SelectedOpenings.AddRange(Command_Export.Extraction.ExtractOpeningsFromElementsFASTWithParameters(document.Key, document.Select(item => item.Item2).ToList(), SelectedParameters, progress, null));
                    }

                    if (progress.Cancelled)
                        return;
                }

                ProjectDetails.SendDirectly = cbxDirect.Checked;
                ProjectDetails.Parameters = SelectedParameters.Select(p => new ParameterData(ParameterType.Text, p.Definition.Name, p.Id.Value, string.Empty)).ToList();
            }
            catch (Exception ex)
            {
                RevitLogger.Log("ExportOptionWizard - Ok button clicked", ex);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
