using DevExpress.XtraEditors;
using renrara.Revit.ObjectLite.Hardware;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// The products of one hardware set, read only.
    /// </summary>
    partial class HardwareSetViewer : XtraForm
    {
        public HardwareSetViewer()
        {
            InitializeComponent();

            WindowsCustomization.SetControlStyle(this);
        }

        public HardwareSetViewer(HardwareSet set)
            : this()
        {
            Text = $"Hardware Set {set.IronmongeryType}";
            gcHardware.DataSource = set.DoorHardware;
        }
    }
}
