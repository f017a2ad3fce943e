using Autodesk.Revit.UI;
using DevExpress.XtraEditors;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLite.Hardware;
using renrara.Revit.ObjectLite.Reports;
using System;
using System.Collections.Generic;
using System.Linq;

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

                var rows = new List<Reports.HardwareRow>();
                foreach (HardwareSet set in latestHardware.HardwareSets)
                {
                    var scheduleSet = new ScheduleHardwareSet(set, latestDocument.Openings);
                    string doors = string.Join(", ", scheduleSet.Doors.Select(door => door.Mark));
                    scheduleSet.DoorHardware.ForEach(hw => rows.Add(new Reports.HardwareRow { HardwareSet = scheduleSet.IronmongeryType, Doors = doors, Hardware = hw }));
                }
                gcHardware.DataSource = rows;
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
