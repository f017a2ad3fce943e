using DevExpress.XtraEditors;
using renrara.Revit.ObjectLite;
using System;
using System.Threading;
using System.Windows.Forms;

namespace renrara.Revit.Plugin
{
    /// <summary>
    /// The download splash screen: shown on a thread of its own while files are downloaded, and updated through ProcessCmd
    /// from the downloading code. Commands sent while it is not shown are ignored.
    /// </summary>
    public partial class Download : XtraForm
    {
        public enum SplashScreenCommand
        {
            SetProgressMax,
            SetProgressMaxFile,
            ChangeText,
            ChangeItem,
            UpdateProgress,
            UpdateProgressFile,
            UpdateDownloadSpeed
        }

        private static Download splash;

        public Download()
        {
            InitializeComponent();
        }

        internal static bool IsSplashDisplayed => splash != null && splash.IsHandleCreated && splash.Visible;

        internal static void ShowSplash()
        {
            if (splash != null)
                return;

            Thread thread = new Thread(() =>
            {
                splash = new Download();
                Application.Run(splash);
                splash = null;
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        internal static void CloseSplash()
        {
            try
            {
                Download form = splash;
                if (form != null && form.IsHandleCreated)
                    form.Invoke(new MethodInvoker(form.Close));
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Download.CloseSplash()", ex);
            }
        }

        internal static void ProcessCmd(SplashScreenCommand cmd, object arg)
        {
            Download form = splash;
            if (form == null || !form.IsHandleCreated)
                return;

            try
            {
                form.BeginInvoke(new MethodInvoker(() => form.Apply(cmd, arg)));
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Download.ProcessCmd()", ex);
            }
        }

        private void Apply(SplashScreenCommand cmd, object arg)
        {
            switch (cmd)
            {
                case SplashScreenCommand.SetProgressMax:
                    pbTotal.Properties.Maximum = Convert.ToInt32(arg);
                    break;
                case SplashScreenCommand.SetProgressMaxFile:
                    pbFile.Properties.Maximum = Convert.ToInt32(arg);
                    break;
                case SplashScreenCommand.ChangeText:
                    lblText.Text = arg?.ToString();
                    break;
                case SplashScreenCommand.ChangeItem:
                    lblItem.Text = arg?.ToString();
                    break;
                case SplashScreenCommand.UpdateProgress:
                    pbTotal.EditValue = arg;
                    break;
                case SplashScreenCommand.UpdateProgressFile:
                    pbFile.EditValue = arg;
                    break;
                case SplashScreenCommand.UpdateDownloadSpeed:
                    lblSpeed.Text = arg?.ToString();
                    break;
            }
        }
    }
}
