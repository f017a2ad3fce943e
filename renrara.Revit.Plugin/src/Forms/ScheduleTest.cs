using Autodesk.Revit.UI;
using DevExpress.XtraEditors;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLite.Hardware;
using System;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// The schedule by hardware set: each set of the latest hardware import with its products and the Marks of its openings.
    /// </summary>
    partial class ScheduleTest : XtraForm
    {
        public ScheduleTest()
        {
            InitializeComponent();

            WindowsCustomization.SetControlStyle(this);
        }

        public ScheduleTest(UIDocument doc, Project proj)
            : this()
        {
            try
            {
                var latestDocument = ProjectManagement.GetLatestDocument(doc, proj);
                HardwareDocument latestHardware = ProjectManagement.GetLatestHardwareDocument(proj);
                if (latestDocument == null || latestHardware == null)
                    return;

                gcHardware.DataSource = Reports.HardwareRows(latestHardware, latestDocument.Openings);
            }
            catch (Exception ex)
            {
                RevitLogger.Log("ScheduleTest - Load", ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
