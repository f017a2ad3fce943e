/*
 * Shows the openings of a Revit project that have a matching hardware set, with each opening's
 * ironmongery listed beneath it and product thumbnails loaded when a cell needs them. The document
 * constructor loads the latest openings and hardware documents. It then links each opening to the
 * hardware set whose IronmongeryType equals its HardwareSetNo, copies the linked openings into the
 * nested Opening class, and binds that list to the openings grid. Double-clicking an opening row
 * passes the element to RevitHelper.ShowElementOnProject, and double-clicking a hardware row opens
 * the focused opening's set in HardwareSetViewer. The print button previews the openings grid, and
 * the hardware set button shows a separate ScheduleTest form that is reused across clicks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using renrara.Revit.ObjectLibrary;
using renrara.Revit.ObjectLite;
using OpeningsDocument = renrara.Revit.ObjectLite.OpeningsDocument;
using RevitHelper = renrara.Revit.ObjectLibrary.RevitHelper;
using renrara.Revit.ObjectLite.Hardware;
using renrara.Revit.Plugin.Properties;
using System.Xml.Serialization;

namespace renrara.Revit.Plugin.Forms
{
    partial class Schedule : XtraForm
    {
        /// <summary>
        /// Held so repeated clicks on the hardware set button reuse one form, and a new one is
        /// built only after the user has closed it.
        /// </summary>
        private ScheduleTest st;

        /// <summary>
        /// Both constructors run this one through this(), so the layout and colour scheme are in
        /// place before any data is bound.
        /// </summary>
        public Schedule()
        {
            InitializeComponent();

            // bgvOpenings, bgvHardware and gridView1 all have gcOpenings as their GridControl, so
            // these three calls all act on that one control.
            WindowsCustomization.ApplyGridControlColourScheme(bgvOpenings.GridControl);
            WindowsCustomization.ApplyGridControlColourScheme(bgvHardware.GridControl);
            WindowsCustomization.ApplyGridControlColourScheme(gridView1.GridControl);

            WindowsCustomization.ApplyGridControlColourScheme(gvIronmongery.GridControl);
            WindowsCustomization.ApplyGridControlColourScheme(bgvDoorIronmongery.GridControl);

            // gcOpenings and gcIronmongery both dock Fill over the same area, so this sets which
            // of them the user sees.
            gcOpenings.BringToFront();
        }

        private void gridControl1_Load(object sender, EventArgs e)
        {
        }

        #region print support

        /// <summary>
        /// Makes a new printing system on every call and shows an A4 landscape ribbon preview with
        /// margins of 5 on each side, in the look and feel passed in.
        /// </summary>
        void PreviewPrintableComponent(IPrintable component, UserLookAndFeel lookAndFeel)
        {
            PrintableComponentLink link = new PrintableComponentLink();
            link.PrintingSystemBase = new PrintingSystemBase();
            link.Component = component;
            link.Landscape = true;
            link.PaperKind = System.Drawing.Printing.PaperKind.A4;
            link.Margins.Left = 5;
            link.Margins.Right = 5;
            link.Margins.Top = 5;
            link.Margins.Bottom = 5;

            link.ShowRibbonPreview(lookAndFeel);
        }

        void link_CreateReportHeaderArea(object sender, CreateAreaEventArgs e)
        {
            string reportHeader = "renrara Ironmongery Schedule";
            e.Graph.StringFormat = new BrickStringFormat(StringAlignment.Near);
            e.Graph.Font = new Font("Tahoma", 14, FontStyle.Bold);
            RectangleF rec = new RectangleF(0, 0, e.Graph.ClientPageSize.Width / 2, 50);
            e.Graph.DrawString(reportHeader, Color.Black, rec, BorderSide.None);
        }

        #endregion print support

        #region Properties

        public UIDocument RevitDoc { get; set; }
        public Project ProjectDetails { get; set; }
        private OpeningsDocument LatestDocument { get; set; }
        private HardwareDocument LatestHardware { get; set; }
        /// <summary>
        /// Rows bound to gcOpenings; filled only by DisplayOpeningsInfo.
        /// </summary>
        private List<Opening> Openings { get; set; }
        #endregion Properties

        #region Constructors
        public Schedule(UIDocument doc, Project proj)
            : this()
        {
            this.RevitDoc = doc;
            this.ProjectDetails = proj;

            // Must exist before DisplayOpeningsInfo adds to it. Both documents must also be loaded
            // first, because if either is null the grid is left with no data source set here.
            Openings = new List<Opening>();
            LatestDocument = ProjectManagement.GetLatestDocument(this.RevitDoc, this.ProjectDetails);
            LatestHardware = ProjectManagement.GetLatestHardwareDocument(ProjectDetails);

            DisplayOpeningsInfo();
            DisplayHardwareSetsInfo();
            gcOpenings.BringToFront();

        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Returns early when no openings document exists. BeginUpdate/EndUpdate sit in try/finally
        /// so the view is unlocked even if expanding throws. The first master row is expanded only
        /// when the view has at least one data row.
        /// </summary>
        private void DisplayHardwareSetsInfo()
        {
            if (this.LatestDocument == null)
            {
                return;
            }

            bgvDoorIronmongery.BeginUpdate();
            try
            {
                bgvDoorIronmongery.ExpandGroupLevel(0);
                if (bgvDoorIronmongery.DataRowCount > 0)
                {
                    bgvDoorIronmongery.SetMasterRowExpanded(0, true);
                }
            }
            finally
            {
                bgvDoorIronmongery.EndUpdate();
            }
        }

        /// <summary>
        /// Openings whose HardwareSetNo matches no set are dropped. For example, with sets "HS1"
        /// and "HS2", an opening with "HS3" never reaches the grid. Find returns the first match,
        /// so a duplicate IronmongeryType resolves to the earlier set. string.Equals is ordinal, so
        /// "hs1" does not match "HS1".
        /// </summary>
        private void DisplayOpeningsInfo()
        {
            if (this.LatestDocument == null || LatestHardware == null)
            {
                return;
            }

            foreach (ObjectLite.Opening op in LatestDocument.Openings)
            {
                HardwareSet set = LatestHardware.HardwareSets.Find(set1 => set1.IronmongeryType.Equals(op.HardwareSetNo));
                if (set != null)
                {
                    // Set on the source object before CopyObjectValues runs, so the copy is made
                    // from the already linked opening.
                    op.HardwareSet = set;
                    this.Openings.Add(Utility.CopyObjectValues<ObjectLite.Opening, Opening>(op));
                }
            }

            // Replaces the designer's openingBindingSource. The detail level named
            // "IronmongeryDetails" then reads the Opening.IronmongeryDetails property of each row.
            this.gcOpenings.DataSource = this.Openings;

            bgvOpenings.BeginUpdate();
            try
            {
                // bgvOpenings is grouped by Category in ascending order. Level 0 expands every
                // category group, and then the first data row's hardware detail is opened.
                bgvOpenings.ExpandGroupLevel(0);
                if (bgvOpenings.DataRowCount > 0)
                {
                    bgvOpenings.SetMasterRowExpanded(0, true);
                }
            }
            finally
            {
                bgvOpenings.EndUpdate();
            }
        }

        /// <summary>
        /// GetThumbnailImage needs an abort callback; returning false means the thumbnail is never
        /// aborted.
        /// </summary>
        static bool AnnoyingEmptyFunction()
        {
            return false;
        }

        /// <summary>
        /// Shared by bgvHardware and bgvDoorIronmongery to fill their unbound ProductImage column
        /// with 32x32 thumbnails. If obj.Image is empty, the image is downloaded first, and the
        /// returned path is stored on the hardware object so later redraws read the file directly.
        /// </summary>
        private void advBandedGridView2_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.IsGetData && e.Column.FieldName == "ProductImage" && e.Row != null)
            {
                ObjectLite.Hardware.Hardware obj = (ObjectLite.Hardware.Hardware)e.Row;
                if (obj != null)
                {
                    if (string.IsNullOrEmpty(obj.Image))
                    {
                        // Waits on the download before the cell gets a value. The key of the
                        // result is used as a local file path.
                        var map = ServiceClient.DownloadImage(AccountManagement.RegistrationInfo.CountryCode, obj.Code).GetAwaiter().GetResult();
                        obj.Image = map.Key;
                        // If no path comes back, e.Value is left unset and the cell shows nothing
                        // rather than the placeholder.
                        if (!string.IsNullOrEmpty(obj.Image))
                        {
                            FileInfo info = new FileInfo(obj.Image);
                            // A missing or zero-length file gets the placeholder image instead.
                            if (info.Exists && info.Length > 0)
                            {
                                // Disposing the loaded image releases the file that Image.FromFile
                                // keeps open. The thumbnail is a separate image, so it stays valid
                                // after this.
                                using (Image img = Image.FromFile(obj.Image))
                                {
                                    if (img != null)
                                    {
                                        e.Value = img.GetThumbnailImage(32, 32, AnnoyingEmptyFunction, IntPtr.Zero);
                                    }
                                    else
                                    {
                                        DisplayNoImage(e);
                                    }
                                }
                            }
                            else
                            {
                                DisplayNoImage(e);
                            }
                        }
                    }
                    else
                    {
                        FileInfo info = new FileInfo(obj.Image);
                        if (info.Exists && info.Length > 0)
                        {
                            using (Image img = Image.FromFile(obj.Image))
                            {
                                if (img != null)
                                {
                                    e.Value = img.GetThumbnailImage(32, 32, AnnoyingEmptyFunction, IntPtr.Zero);
                                }
                                else
                                {
                                    DisplayNoImage(e);
                                }
                            }
                        }
                        else
                        {
                            DisplayNoImage(e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scales the placeholder resource to the same 32x32 size as real thumbnails, so rows keep
        /// a uniform height.
        /// </summary>
        private void DisplayNoImage(CustomColumnDataEventArgs e)
        {
            Image map = Resources.noimage;
            e.Value = map.GetThumbnailImage(32, 32, AnnoyingEmptyFunction, IntPtr.Zero);
        }

        /// <summary>
        /// Fills the unbound "HardwareSet" column of the set list. For example, a set "HS1" with 4
        /// DoorHardware items shows "HS1 has 4 products". A set with an empty IronmongeryType is
        /// left blank.
        /// </summary>
        private void gvIronmongery_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.IsGetData && e.Column.FieldName == "HardwareSet" && e.Row != null)
            {
                HardwareSet obj = (HardwareSet)e.Row;
                if (obj != null && !string.IsNullOrEmpty(obj.IronmongeryType))
                {
                    e.Value = string.Format("{0} has {1} products", obj.IronmongeryType, obj.DoorHardware.Count);
                }
            }
        }

        #endregion Methods

        /// <summary>
        /// Wired to the Print button. The preview covers gcOpenings only, and because bgvOpenings
        /// has PrintDetails and ExpandAllDetails on, each opening's hardware rows print with it.
        /// </summary>
        private void btnPrintPreview_Click(object sender, EventArgs e)
        {
            if (!gcOpenings.IsPrintingAvailable)
            {
                MessageBox.Show(@"Printing is not available", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            PreviewPrintableComponent(gcOpenings, gcOpenings.LookAndFeel);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (!gcOpenings.IsPrintingAvailable)
            {
                MessageBox.Show(@"Printing is not available", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            PreviewPrintableComponent(gcOpenings, gcOpenings.LookAndFeel);
        }

        /// <summary>
        /// Reads the focused row of the master view bgvOpenings, not the hardware row that was
        /// clicked, so the viewer shows the whole set of the focused opening. Group rows have
        /// negative handles and are skipped by the &gt; -1 test.
        /// </summary>
        private void bgvHardware_DoubleClick(object sender, EventArgs e)
        {
            if (this.bgvOpenings.FocusedRowHandle > -1)
            {
                Opening opening = (Opening)bgvOpenings.GetRow(bgvOpenings.FocusedRowHandle);
                if (opening != null && opening.HardwareSet != null)
                {
                    using (HardwareSetViewer hw = new HardwareSetViewer(opening.HardwareSet))
                    {
                        hw.ShowDialog();
                    }
                }
            }
        }

        private void bgvHardware_CustomDrawGroupPanel(object sender, CustomDrawEventArgs e)
        {
        }

        private void bgvOpenings_DoubleClick(object sender, EventArgs e)
        {
            GridView view = sender as GridView;
            if (view != null)
            {
                // On a group row GetRow gives no Opening, so the double-click does nothing.
                Opening opening = (Opening)view.GetRow(view.FocusedRowHandle);
                if (opening != null)
                {
                    // Only GUID and ElementID are passed on to RevitHelper; no other field of the
                    // row is carried over.
                    RevitHelper.ShowElementOnProject(this.RevitDoc, new ObjectLite.Opening() { GUID = opening.GUID, ElementID = opening.ElementID });
                }
            }
        }

        private void btnScheduleByHardwareSet_Click(object sender, EventArgs e)
        {
            if (st == null || st.IsDisposed)
            {
                st = new ScheduleTest(RevitDoc, ProjectDetails);
            }
            st.Show();
        }

        private void btnScheduleByMark_Click(object sender, EventArgs e)
        {
            // This button is hidden in the designer; when shown, it puts the openings grid back on
            // top.
            gcOpenings.BringToFront();
        }

        /// <summary>
        /// Row type for gcOpenings. The parameterless constructor creates every nested object so
        /// bound paths such as "DoorLevel.Name" and "Measurements.Width" have an object to read,
        /// and the text fields start empty instead of null.
        /// </summary>
        [Serializable]
        public class Opening : BaseElement
        {
            public Opening()
            {
                Measurements = new Measurement();
                FrameDetail = new Frame();
                DoorLevel = new BaseElement();
                FromRoom = new BaseElement();
                ToRoom = new BaseElement();
                HardwareSet = new HardwareSet();
                FireRating = string.Empty;
                Description = string.Empty;
                Comments = string.Empty;
            }

            /// <summary>
            /// Copies only the identity fields from the given element; every other member keeps the
            /// defaults set by this().
            /// </summary>
            public Opening(BaseElement basic)
                : this()
            {
                base.ElementID = basic.ElementID;
                base.GUID = basic.GUID;
                base.Name = basic.Name;
            }

            [XmlAttribute]
            public int Sort { get; set; }

            [XmlAttribute]
            public string Category { get; set; }

            [XmlAttribute]
            public string Mark { get; set; }

            [XmlAttribute]
            public string TypeMark { get; set; }

            [XmlElement]
            public Measurement Measurements { get; set; }

            [XmlAttribute]
            public string DoorIronmongery { get; set; }

            [XmlAttribute]
            public string Description { get; set; }

            [XmlAttribute]
            public string Comments { get; set; }

            [XmlAttribute]
            public string FireRating { get; set; }

            [XmlAttribute]
            public string HardwareSetNo { get; set; }

            [XmlElement]
            public BaseElement DoorLevel { get; set; }

            [XmlElement]
            public BaseElement FromRoom { get; set; }

            [XmlElement]
            public BaseElement ToRoom { get; set; }

            [XmlElement]
            public Frame FrameDetail { get; set; }

            [XmlAttribute]
            public DoorStatusChar DoorStatus { get; set; }

            [XmlAttribute]
            public bool IsNew { get; set; }

            [XmlAttribute]
            public string CustomField1 { get; set; }

            [XmlAttribute]
            public string CustomField2 { get; set; }

            [XmlAttribute]
            public string CustomField3 { get; set; }

            [XmlAttribute]
            public string DesignOption { get; set; }

            [XmlIgnore]
            public bool Selected { get; set; }

            /// <summary>
            /// Attached at run time by DisplayOpeningsInfo and left out of XML output.
            /// </summary>
            [XmlIgnore]
            public HardwareSet HardwareSet { get; set; }

            /// <summary>
            /// Data for the "IronmongeryDetails" detail level. It returns the set's own
            /// DoorHardware list, and null when HardwareSet is null.
            /// </summary>
            [XmlIgnore]
            public List<ObjectLite.Hardware.Hardware> IronmongeryDetails
            {
                get { return HardwareSet?.DoorHardware; }
            }
        }
    }
}
