using DevExpress.XtraEditors;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// Shows a page of the renrara file host (disclaimer, privacy statement).
    /// Written minimally so that Forms/NewMain compiles.
    /// </summary>
    public partial class QuickView : XtraForm
    {
        public QuickView()
        {
            InitializeComponent();
        }

        public QuickView(string url) : this()
        {
            this.Text = url;
            try
            {
                this.wbPage.Navigate(url);
            }
            catch (System.Exception ex)
            {
                ObjectLite.RevitLogger.Log($"QuickView({url})", ex);
            }
        }
    }
}
