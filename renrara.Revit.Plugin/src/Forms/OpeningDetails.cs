using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLite.Hardware;
using System;
using System.Windows.Forms;
using Opening = renrara.Revit.ObjectLite.Opening;
using OpeningsDocument = renrara.Revit.ObjectLite.OpeningsDocument;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// Shows the openings of a document with the hardware of their sets; the comments of an opening may be changed.
    /// </summary>
    public partial class OpeningDetails : DevExpress.XtraEditors.XtraForm
    {
        internal UIDocument RevitDoc { get; set; }

        /// <summary>
        /// The openings shown; their comments carry the user's changes.
        /// </summary>
        internal OpeningsDocument Document { get; private set; }

        internal HardwareDocument Hardware { get; set; }

        /// <summary>
        /// True once the user has changed a comment.
        /// </summary>
        internal bool ChangeModel { get; private set; }

        /// <summary>
        /// Whether the form may set its own title from the document.
        /// </summary>
        internal bool CanChangeFormText { get; set; } = true;

        internal string SaveChangesButtonText
        {
            get { return btnSave.Text; }
            set { btnSave.Text = value; }
        }

        internal bool IsDoorCommentsHidden
        {
            get { return !btnDoorComments.Visible; }
            set { btnDoorComments.Visible = !value; }
        }

        private readonly ElementId _selectedElementId;
        private Opening _currentOpening;

        public OpeningDetails()
        {
            InitializeComponent();
        }

        public OpeningDetails(UIDocument doc, OpeningsDocument document, HardwareDocument hardware) : this()
        {
            this.RevitDoc = doc;
            this.Document = document;
            this.Hardware = hardware;
        }

        public OpeningDetails(UIDocument doc, OpeningsDocument document, HardwareDocument hardware, ElementId selectedElementId) : this(doc, document, hardware)
        {
            _selectedElementId = selectedElementId;
        }

        /// <summary>
        /// Puts the Close button where the comments button is (it is hidden in a preview).
        /// </summary>
        internal void MoveCloseButtonToPreviewPosition(bool move)
        {
            if (move)
            {
                btnClose.Location = btnDoorComments.Location;
            }
        }

        private void OpeningDetails_Load(object sender, EventArgs e)
        {
            if (CanChangeFormText)
            {
                this.Text = $"Opening Details - {Document.Version} ({Document.DocumentDate})";
            }

            gcOpenings.DataSource = Document.Openings;

            int rowHandle = _selectedElementId == null ? -1 : Document.Openings.FindIndex(op => op.ElementID == _selectedElementId.Value);
            if (rowHandle > -1)
            {
                gvOpenings.FocusedRowHandle = rowHandle;
            }
            ShowOpening(rowHandle > -1 ? Document.Openings[rowHandle] : Document.Openings.Count > 0 ? Document.Openings[0] : null);
        }

        private void gvOpenings_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            var opening = gvOpenings.GetRow(e.FocusedRowHandle) as Opening;
            if (opening != _currentOpening)
            {
                ShowOpening(opening);
            }
        }

        /// <summary>
        /// Shows the opening's comments and the hardware of its set.
        /// </summary>
        private void ShowOpening(Opening opening)
        {
            _currentOpening = opening;
            txtComments.Text = opening?.Comments ?? string.Empty;

            HardwareSet set = opening?.HardwareSet;
            if ((set == null || set.DoorHardware.Count == 0) && Hardware != null && !String.IsNullOrEmpty(opening?.HardwareSetNo))
            {
                set = Hardware.HardwareSets.Find(hs => hs.IronmongeryType == opening.HardwareSetNo) ?? set;
            }
            lblHardwareSet.Text = "Hardware Set: " + (opening?.HardwareSetNo ?? string.Empty);
            gcHardware.DataSource = set?.DoorHardware;
        }

        private void btnDoorComments_Click(object sender, EventArgs e)
        {
            txtComments.ReadOnly = false;
            txtComments.Focus();
        }

        private void txtComments_TextChanged(object sender, EventArgs e)
        {
            if (_currentOpening == null || txtComments.ReadOnly || (_currentOpening.Comments ?? string.Empty) == txtComments.Text)
            {
                return;
            }
            _currentOpening.Comments = txtComments.Text;
            ChangeModel = true;
        }

        private void txtComments_Leave(object sender, EventArgs e)
        {
            gcOpenings.RefreshDataSource();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
    }
}
