using Autodesk.Revit.UI;
using DevExpress.XtraEditors;
using renrara.Revit.ObjectLite;
using System;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// Lets the user choose the floor plans and the schedules (a zip each) to send with the export; OK keeps them in the project.
    /// </summary>
    partial class FloorPlanAndScheduleExport : XtraForm
    {
        private string FloorPlanZipFilename;
        private string ScheduleZipFilename;

        public FloorPlanAndScheduleExport()
        {
            InitializeComponent();
        }

        public FloorPlanAndScheduleExport(UIDocument doc, Project project) : this()
        {
            ProjectDetails = project;
            FloorPlanZipFilename = project.FloorPlanZipFilename;
            ScheduleZipFilename = project.ScheduleZipFilename;
            ShowAttachments();
        }

        /// <summary>
        /// The project holding the chosen zips
        /// </summary>
        public Project ProjectDetails { get; set; }

        private void ShowAttachments()
        {
            lblFloorPlans.Text = string.IsNullOrEmpty(FloorPlanZipFilename) ? "No floor plans attached." : FloorPlanZipFilename;
            lblSchedules.Text = string.IsNullOrEmpty(ScheduleZipFilename) ? "No schedules attached." : ScheduleZipFilename;
        }

        private void btnFloorPlans_Click(object sender, EventArgs e)
        {
            FloorPlanZipFilename = ExportOptionWizard.ChooseZip("Floor plans to send with the export") ?? FloorPlanZipFilename;
            ShowAttachments();
        }

        private void btnSchedules_Click(object sender, EventArgs e)
        {
            ScheduleZipFilename = ExportOptionWizard.ChooseZip("Schedules to send with the export") ?? ScheduleZipFilename;
            ShowAttachments();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ProjectDetails.FloorPlanZipFilename = FloorPlanZipFilename;
            ProjectDetails.ScheduleZipFilename = ScheduleZipFilename;
        }
    }
}
