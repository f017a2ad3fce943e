using DevExpress.XtraEditors;
using renrara.Revit.ObjectLite;
using System;
using System.Windows.Forms;
using Hardware = renrara.Revit.ObjectLite.Hardware.Hardware;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// How the imported hardware is written into the ironmongery parameter: a layout (SelectedOption) with its template,
    /// the delimiter put in for [delimiter], and whether the hardware goes into one parameter per item group.
    /// An example line shows the result.
    /// </summary>
    public partial class ParameterCustomize : XtraForm
    {
        /// <summary>
        /// The templates of the layouts, by option; the last option is the user's own template
        /// </summary>
        private static readonly string[] Templates =
        {
            "[Code] ([Description]) x [Quantity] @ [Price] [Unit] = [Total]",
            "[Code] x [Quantity]",
            "[Code][delimiter][Description][delimiter][Quantity][delimiter][Price][delimiter][Unit][delimiter][Total]",
            null
        };

        private readonly Hardware example = new Hardware { Code = "RH-100", Product = "Lever handle", Quantity = 2, Price = 12.5, Unit = "pair" };

        public ParameterCustomize()
        {
            InitializeComponent();
        }

        public ParameterCustomize(Project project) : this()
        {
            txtTemplate.Text = project.ParameterTemplate;
            txtDelimiter.Text = project.ParameterDelimiter;
            chkMultipleParameters.Checked = project.MultipleParameters;
            cmbOption.SelectedIndex = project.ParameterOption < Templates.Length ? project.ParameterOption : Templates.Length - 1;
            ShowExample();
        }

        internal byte SelectedOption => (byte)cmbOption.SelectedIndex;

        internal string SelectedTemplate => txtTemplate.Text;

        internal string SelectedDelimiter => txtDelimiter.Text;

        internal bool MultipleParameters => chkMultipleParameters.Checked;

        private void cmbOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            string template = Templates[cmbOption.SelectedIndex];
            txtTemplate.ReadOnly = template != null;
            if (template != null)
                txtTemplate.Text = template;
            ShowExample();
        }

        private void ShowExample()
        {
            lblExample.Text = "Example: " + example.ToString(txtTemplate.Text, txtDelimiter.Text ?? string.Empty);
        }

        private void txtTemplate_EditValueChanged(object sender, EventArgs e)
        {
            ShowExample();
        }
    }
}
