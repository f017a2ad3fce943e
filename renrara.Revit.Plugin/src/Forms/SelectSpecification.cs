using renrara.Revit.ObjectLite;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// Lists the specification files the user may download and returns the one chosen.
    /// </summary>
    public partial class SelectSpecification : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The file chosen; its FileName is empty when none was chosen.
        /// </summary>
        internal SpecificationFile SelectedFile { get; private set; } = new SpecificationFile();

        public SelectSpecification()
        {
            InitializeComponent();
        }

        public SelectSpecification(List<SpecificationFile> files, string title = "Select Specification") : this()
        {
            this.Text = title;
            gcFiles.DataSource = files;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectedFile = gvFiles.GetRow(gvFiles.FocusedRowHandle) as SpecificationFile ?? new SpecificationFile();
            this.DialogResult = DialogResult.OK;
        }

        private void gvFiles_DoubleClick(object sender, EventArgs e)
        {
            btnOK_Click(sender, e);
        }
    }
}
