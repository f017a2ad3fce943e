using DevExpress.XtraEditors;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// The openings filter of PreviewOpenings. PreviewOpenings only names it (its Filter property), so it holds no more than its window.
    /// </summary>
    public partial class FilterOpenings : XtraForm
    {
        public FilterOpenings()
        {
            InitializeComponent();
        }
    }
}
