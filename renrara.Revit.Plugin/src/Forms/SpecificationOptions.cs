namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// Defines the <see cref="SpecificationOptions" />
    /// </summary>
    public partial class SpecificationOptions : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SpecificationOptions"/> class.
        /// </summary>
        public SpecificationOptions()
        {
            // Builds the three stacked buttons; the inspection button starts hidden but keeps its
            // space.
            InitializeComponent();
        }
    }
}
