using Autodesk.Revit.UI;
using DevExpress.XtraEditors;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLite.Hardware;
using renrara.Revit.ObjectLite.Reports;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Opening = renrara.Revit.ObjectLite.Opening;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// The reports of the latest export of openings and the latest hardware import: each exported opening with the hardware set
    /// the import gave it, and each imported hardware set with its products and the openings it is for.
    /// </summary>
    partial class Reports : XtraForm
    {
        #region Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UIDocument RevitDoc { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project ProjectDetails { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal List<Opening> Openings { get; private set; } = new List<Opening>();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal List<HardwareRow> Hardware { get; private set; } = new List<HardwareRow>();
        #endregion Properties

        #region Constructors
        public Reports()
        {
            InitializeComponent();

            WindowsCustomization.SetControlStyle(this);
        }

        public Reports(UIDocument doc, Project proj)
            : this()
        {
            RevitDoc = doc;
            ProjectDetails = proj;

            var latestDocument = ProjectManagement.GetLatestDocument(RevitDoc, ProjectDetails);
            HardwareDocument latestHardware = ProjectManagement.GetLatestHardwareDocument(ProjectDetails);
            if (latestDocument == null || latestHardware == null)
            {
                lblSummary.Text = "There is no export of openings or no hardware import to report on.";
                return;
            }

            // Each exported opening, with the hardware set of the import that lists it
            foreach (Opening op in latestDocument.Openings)
            {
                Opening opening = Utility.CopyObjectValues<Opening, Opening>(op);
                HardwareSet set = latestHardware.HardwareSets.Find(match => match.Doors.Contains(op.ElementID.ToString()));
                opening.HardwareSet = set ?? new HardwareSet();
                opening.HardwareSetNo = set?.IronmongeryType;
                Openings.Add(opening);
            }

            // Each imported hardware set with its products and its openings
            Hardware.AddRange(HardwareRows(latestHardware, latestDocument.Openings));

            gcOpenings.DataSource = Openings;
            gcHardware.DataSource = Hardware;
            lblSummary.Text = $"Export of {latestDocument.DocumentDate:g}: {Openings.Count} openings, {Openings.Count(match => string.IsNullOrEmpty(match.HardwareSetNo))} without a hardware set.   " +
                              $"Import of {latestHardware.ImportDate:g} ({latestHardware.Project} {latestHardware.VersionName}): {latestHardware.HardwareSets.Count} hardware sets.";
        }
        #endregion Constructors

        /// <summary>
        /// Each product of each imported hardware set, with the set and the Marks of its openings.
        /// </summary>
        internal static List<HardwareRow> HardwareRows(HardwareDocument hardware, List<Opening> openings)
        {
            var rows = new List<HardwareRow>();
            foreach (HardwareSet set in hardware.HardwareSets)
            {
                var scheduleSet = new ScheduleHardwareSet(set, openings);
                string doors = string.Join(", ", scheduleSet.Doors.Select(door => door.Mark));
                scheduleSet.DoorHardware.ForEach(hw => rows.Add(new HardwareRow { HardwareSet = scheduleSet.IronmongeryType, Doors = doors, Hardware = hw }));
            }
            return rows;
        }

        /// <summary>
        /// A product of a hardware set, a row of the hardware report.
        /// </summary>
        internal class HardwareRow
        {
            public string HardwareSet { get; set; }
            public string Doors { get; set; }
            public ObjectLite.Hardware.Hardware Hardware { get; set; }
        }
    }
}
