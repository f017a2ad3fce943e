using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Opening = renrara.Revit.ObjectLite.Opening;
using OpeningsDocument = renrara.Revit.ObjectLite.OpeningsDocument;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// Lists the elements whose renrara details will change, with their hardware set and ironmongery; the user unticks
    /// those to leave alone. Openings of the document that are not among them are named as left unchanged.
    /// </summary>
    public partial class ConfirmElementChanges : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// One element and the details it will get.
        /// </summary>
        internal class ElementChange
        {
            public bool Apply { get; set; } = true;
            public string Mark { get; set; }
            public string HardwareSet { get; set; }
            public string Ironmongery { get; set; }
            internal Element Element { get; set; }
        }

        internal UIDocument RevitDoc { get; set; }
        internal Project ProjectDetails { get; set; }
        internal OpeningsDocument OpeningsDocument { get; set; }

        /// <summary>
        /// Ironmongery lines per element UniqueId.
        /// </summary>
        internal Dictionary<string, List<string>> IronmongeryDetails { get; set; }

        /// <summary>
        /// Hardware set per element UniqueId.
        /// </summary>
        internal Dictionary<string, string> HardwareSet { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// All the openings of the project.
        /// </summary>
        internal List<Opening> AllOpenings { get; set; } = new List<Opening>();

        internal List<ElementChange> Changes { get; private set; } = new List<ElementChange>();

        private readonly List<Element> _elements = new List<Element>();

        public ConfirmElementChanges()
        {
            InitializeComponent();
        }

        public ConfirmElementChanges(UIDocument doc, Project project, List<Element> elements, Dictionary<string, List<string>> ironmongeryChanges, OpeningsDocument openingsDocument) : this()
        {
            this.RevitDoc = doc;
            this.ProjectDetails = project;
            this.OpeningsDocument = openingsDocument;
            this.IronmongeryDetails = ironmongeryChanges ?? new Dictionary<string, List<string>>();
            _elements = elements ?? new List<Element>();
        }

        /// <summary>
        /// The elements left ticked.
        /// </summary>
        internal List<Element> GetCheckedItems()
        {
            return Changes.Where(change => change.Apply).Select(change => change.Element).ToList();
        }

        private void ConfirmElementChanges_Load(object sender, EventArgs e)
        {
            Changes = _elements.Select(element =>
            {
                Opening opening = OpeningsDocument?.Openings.Find(op => op.GUID == element.UniqueId);
                return new ElementChange
                {
                    Element = element,
                    Mark = opening?.Mark ?? element.get_Parameter(BuiltInParameter.ALL_MODEL_MARK)?.AsString(),
                    HardwareSet = HardwareSet != null && HardwareSet.ContainsKey(element.UniqueId) ? HardwareSet[element.UniqueId] : opening?.HardwareSetNo,
                    Ironmongery = IronmongeryDetails != null && IronmongeryDetails.ContainsKey(element.UniqueId)
                        ? String.Join(Environment.NewLine, IronmongeryDetails[element.UniqueId])
                        : opening?.DoorIronmongery
                };
            }).ToList();
            gcChanges.DataSource = Changes;

            var unchanged = (AllOpenings ?? new List<Opening>()).FindAll(op => !_elements.Exists(element => element.UniqueId == op.GUID));
            lblSummary.Text = $"{Changes.Count} opening(s) will be updated.";
            if (unchanged.Count > 0)
            {
                lblSummary.Text += $" {unchanged.Count} opening(s) are not in the specification and stay as they are: " + String.Join(", ", unchanged.Select(op => op.Mark));
            }
        }
    }
}
