using DevExpress.XtraEditors;
using renrara.Revit.ObjectLite;
using System;
using System.Windows.Forms;

namespace renrara.Revit.Plugin
{
    /// <summary>
    /// The download splash screen of the add-in's own updater (Updater.cs, left out of the build), updated through ProcessCmd
    /// from the downloading code. Commands sent while it is not shown are ignored.
    /// </summary>
    public partial class Download : XtraForm
    {
        public enum SplashScreenCommand
        {
            SetProgressMax,
            ChangeText
        }

        private static Download splash;

        public Download()
        {
            InitializeComponent();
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
                case SplashScreenCommand.ChangeText:
                    lblText.Text = arg?.ToString();
                    break;
            }
        }
    }
}
