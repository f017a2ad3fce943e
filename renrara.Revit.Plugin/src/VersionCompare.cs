/*
 * Shows the openings of an openings document in a grid and, when one is focused, compares the
 * hardware assigned to it in two hardware documents. Construction stores the Revit document,
 * project, openings and the two hardware documents; the Load handler then fills the old and new
 * captions and the openings grid. Focusing a row finds the hardware set holding that element ID in
 * each document, binds each set's DoorHardware to the New and Old grids, and writes a text summary
 * of added, removed and re-quantified items. CurrentDocument and CompareToDocument must both be
 * set before the form loads, because Load reads them.
 */
using Autodesk.Revit.UI;
using DevExpress.XtraEditors;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLite.Hardware;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace renrara.Revit.Plugin
{
    public partial class VersionCompare : XtraForm
    {
        public VersionCompare()
        {
            InitializeComponent();
        }

        public VersionCompare(UIDocument doc, Project proj) : this()
        {
            RevitDoc = doc;
            ProjectDetails = proj;
        }

        /// <summary>
        /// CompareToDocument starts as the project's latest hardware document, fetched through
        /// ProjectManagement.
        /// </summary>
        public VersionCompare(UIDocument doc, Project proj, OpeningsDocument elements):this()
        {
            this.RevitDoc = doc;
            this.ProjectDetails = proj;
            this.Elements = elements;
            this.CompareToDocument = ProjectManagement.GetLatestHardwareDocument(proj);
        }

        /// <summary>
        /// Chains to the three-argument constructor, so CompareToDocument already holds the latest
        /// document when this body runs.
        /// </summary>
        public VersionCompare(UIDocument doc, Project proj, OpeningsDocument elements, HardwareDocument currentDocument):this(doc, proj, elements)
        {
            this.CurrentDocument = currentDocument;
        }

        /// <summary>
        /// The chain runs the three-argument body, then the four-argument body, then this one, so
        /// the given document replaces the latest-document lookup.
        /// </summary>
        public VersionCompare(UIDocument doc, Project proj, OpeningsDocument elements, HardwareDocument currentDocument, HardwareDocument compareToDocument) : this(doc, proj, elements, currentDocument)
        {
            this.CompareToDocument = compareToDocument;
        }
        internal UIDocument RevitDoc { get; set; }
        internal Project ProjectDetails { get; set; }
        internal OpeningsDocument Elements { get; set; }
        internal HardwareDocument CurrentDocument { get; set; }
        internal HardwareDocument CompareToDocument { get; set; }

        private void VersionCompare_Load(object sender, EventArgs e)
        {
            // Each caption reads "VersionName - RevisionDate" for its document.
            string newHeader = String.Format("{0} - {1}", CurrentDocument.VersionName, CurrentDocument.RevisionDate);
            string oldHeader = String.Format("{0} - {1}", CompareToDocument.VersionName, CompareToDocument.RevisionDate);

            this.lblOLD.Text = oldHeader;
            this.lblNEW.Text = newHeader;

            DisplayOpenings(Elements?.Openings);
        }

        /// <summary>
        /// Builds a DataTable with one row per opening, in list order. ElementID has no grid
        /// column, but it stays in the table so the focus handler can read it back from the row.
        /// </summary>
        internal void DisplayOpenings(List<Opening> openings)
        {
            DataTable dt = new DataTable();

            dt.Columns.Add("Mark", typeof(string));
            dt.Columns.Add("TypeMark", typeof(string));
            dt.Columns.Add("Level", typeof(string));
            dt.Columns.Add("ElementID", typeof(string));

            foreach (Opening opening in openings)
            {
                DataRow myRow = dt.NewRow();
                myRow["Mark"] = opening.Mark;
                myRow["TypeMark"] = opening.TypeMark;
                myRow["Level"] = opening.DoorLevel?.Name;
                myRow["ElementID"] = opening.ElementID;

                dt.Rows.Add(myRow);
            }

            // Marks every added row as unchanged before the table is bound.
            dt.AcceptChanges();

            gcParameters.DataSource = dt;           
            gvParameters.BestFitColumns(true);
        }

        private void gvParameters_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Ignores handles that point to no row, such as the handle reported when the grid is
            // emptied.
            if (!gvParameters.IsValidRowHandle(e.FocusedRowHandle))
            {
                return;
            }

            // Ignores group rows, which have no DataRowView behind them.
            if (!gvParameters.IsDataRow(e.FocusedRowHandle))
            {
                return;
            }

            DataRowView row = (DataRowView)gvParameters.GetRow(e.FocusedRowHandle);

            string elementID = Utility.ConvertNull(row["ElementID"], string.Empty);
            // FindIndex returns the first set whose Doors contains the ID, or -1 if none does, so
            // only one set per document is ever compared.
            int currentDocumentHardwareSetIndex = this.CurrentDocument.HardwareSets.FindIndex(match => match.Doors.Contains(elementID));
            int compareDocumentHardwareSetIndex = this.CompareToDocument.HardwareSets.FindIndex(match => match.Doors.Contains(elementID));

            // Both grids are unbound first, so a document that lacks the element shows an empty
            // grid rather than the previous opening's hardware.
            gcNew.DataSource = null;
            gcOld.DataSource = null;

            if (currentDocumentHardwareSetIndex == -1 && compareDocumentHardwareSetIndex == -1)
            {
                return;
            }

            if (currentDocumentHardwareSetIndex > -1)
            {
                gcNew.DataSource = this.CurrentDocument.HardwareSets[currentDocumentHardwareSetIndex].DoorHardware;
            }

            if (compareDocumentHardwareSetIndex > -1)
            {
                gcOld.DataSource = this.CompareToDocument.HardwareSets[compareDocumentHardwareSetIndex].DoorHardware;
            }

            bool differences = false;

            if (currentDocumentHardwareSetIndex > -1 && compareDocumentHardwareSetIndex > -1)
            {
                // Items are paired by Code, ignoring case, and only the first match counts.
                // Example: old {A:2, B:1} and new {a:3, C:1} give "A … from 2 to 3", "B … removed"
                // and "C … added".
                StringBuilder sb = new StringBuilder();

                CompareToDocument.HardwareSets[compareDocumentHardwareSetIndex].DoorHardware.ForEach(hard =>
                {
                    int currentHardwareIndex = CurrentDocument.HardwareSets[currentDocumentHardwareSetIndex].DoorHardware.FindIndex(match => match.Code.Equals(hard.Code, StringComparison.OrdinalIgnoreCase));

                    if (currentHardwareIndex == -1)
                    {
                        sb.AppendLine(hard.Code + " has been removed from the new import.");
                        differences = true;
                    }

                    // The quantity is compared only when the code was found, so a removed item
                    // never also reports a quantity change.
                    if (currentHardwareIndex > -1 && hard.Quantity != CurrentDocument.HardwareSets[currentDocumentHardwareSetIndex].DoorHardware[currentHardwareIndex].Quantity)
                    {
                        sb.AppendLine(String.Format("{0} has had the quantity updated from {1} to {2}.", hard.Code, hard.Quantity, CurrentDocument.HardwareSets[currentDocumentHardwareSetIndex].DoorHardware[currentHardwareIndex].Quantity));
                        differences = true;
                    }
                });

                // This second pass reports only additions, because removals and quantity changes
                // were already covered from the old side.
                CurrentDocument.HardwareSets[currentDocumentHardwareSetIndex].DoorHardware.ForEach(hard =>
                {
                    int compareHardwareIndex = CompareToDocument.HardwareSets[compareDocumentHardwareSetIndex].DoorHardware.FindIndex(match => match.Code.Equals(hard.Code, StringComparison.OrdinalIgnoreCase));

                    if (compareHardwareIndex == -1)
                    {
                        sb.AppendLine(hard.Code + " has been added to the new Import.");
                        differences = true;
                    }
                });

                // When nothing differs this is an empty string, which the no-differences message
                // below then replaces.
                rtbDifferences.Text = sb.ToString();
            }

            // The element exists only in the old document.
            if (currentDocumentHardwareSetIndex == -1 && compareDocumentHardwareSetIndex > -1)
            {
                rtbDifferences.Text = "Element was not found in the new Import.";
                differences = true;
            }

            if (currentDocumentHardwareSetIndex > -1 && compareDocumentHardwareSetIndex == -1)
            {
                rtbDifferences.Text = "Element was not found in the old Import.";
                differences = true;
            }

            // This branch is reached only when both sets exist and neither pass found a
            // difference, since every other path that writes text also sets the flag.
            if (!differences)
            {
                rtbDifferences.Text = "There are no differences between the imported data.";
            }


            // Columns are re-fitted after rebinding, because the grids may now hold different
            // data.
            gvNew.BestFitColumns(true);
            gvOld.BestFitColumns(true);
        }
    }
}
