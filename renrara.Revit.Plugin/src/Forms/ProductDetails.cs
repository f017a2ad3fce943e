using DevExpress.XtraEditors;
using renrara.Revit.ObjectLite;

namespace renrara.Revit.Plugin
{
    /// <summary>
    /// Shows the details of one hardware product of an opening's hardware set (opened from the details pane).
    /// </summary>
    partial class ProductDetails : XtraForm
    {
        public ProductDetails(Project project, ObjectLite.Hardware.Hardware hardware)
        {
            InitializeComponent();

            WindowsCustomization.SetControlStyle(this);
        }

        /// <summary>
        /// Shows the product's code, name, supplier, finish and quantity.
        /// </summary>
        /// <param name="project"></param>
        /// <param name="hardware"></param>
        internal void DisplayDetails(Project project, ObjectLite.Hardware.Hardware hardware)
        {
            this.Text = $"{hardware.Code} - {hardware.Product}";
            lblDetails.Text = $"Type: {hardware.IronmongeryType}\r\nCode: {hardware.Code}\r\nProduct: {hardware.Product}\r\n" +
                $"Supplier: {hardware.Supplier}\r\nFinish: {hardware.Finish}\r\nQuantity: {hardware.Quantity} {hardware.Unit}\r\n" +
                $"BIM object: {hardware.BIMObjectName}";
        }
    }
}
