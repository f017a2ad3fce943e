using DevExpress.XtraEditors;
using renrara.Revit.ObjectLibrary;
using renrara.Revit.ObjectLite;
using System;
using System.Windows.Forms;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// The progress window shown while openings are extracted or changed. It is shown modeless (Show) while the caller works
    /// on the same thread, so each change lets the window paint and see a click on Cancel.
    /// </summary>
    public partial class ExtractionProgress : XtraForm, IExtractionProgress
    {
        public ExtractionProgress()
        {
            InitializeComponent();
        }

        public ExtractionProgress(int numberOfItems) : this()
        {
            SetNumberDoors(numberOfItems);
        }

        /// <summary>
        /// True once the user has pressed Cancel
        /// </summary>
        public bool Cancelled { get; private set; }

        /// <summary>
        /// Whether the user may cancel
        /// </summary>
        public bool AllowCancel
        {
            get { return btnCancel.Visible; }
            set { btnCancel.Visible = value; }
        }

        /// <summary>
        /// Sets the heading of the window
        /// </summary>
        public void SetLabel(string label)
        {
            lblHeading.Text = label;
            Repaint();
        }

        /// <summary>
        /// Sets the number of items the progress counts up to
        /// </summary>
        public void SetNumberDoors(int numberOfItems)
        {
            pbProgress.Style = ProgressBarStyle.Continuous;
            pbProgress.Maximum = Math.Max(numberOfItems, 0);
            pbProgress.Value = 0;
            Repaint();
        }

        public void SetNumberDoors(int numberOfItems, string label)
        {
            SetNumberDoors(numberOfItems);
            SetLabel(label);
        }

        /// <summary>
        /// Counts one item done and shows its text
        /// </summary>
        public void Step(string text)
        {
            if (pbProgress.Value < pbProgress.Maximum)
                pbProgress.Value++;
            lblMessage.Text = string.IsNullOrEmpty(text) ? $"{pbProgress.Value} of {pbProgress.Maximum}" : $"{text} ({pbProgress.Value} of {pbProgress.Maximum})";
            Repaint();
        }

        /// <summary>
        /// Shows a message without counting
        /// </summary>
        public void DisplayMessage(string text)
        {
            lblMessage.Text = text;
            Repaint();
        }

        public void ResetProgress()
        {
            pbProgress.Value = 0;
            Repaint();
        }

        /// <summary>
        /// Sets the window's title, heading, label and message (empty ones are left as they are)
        /// </summary>
        public void SetDisplayMessages(string title, string heading, string label, string message)
        {
            if (!string.IsNullOrEmpty(title)) this.Text = title;
            if (!string.IsNullOrEmpty(heading)) lblHeading.Text = heading;
            if (!string.IsNullOrEmpty(label)) lblLabel.Text = label;
            if (!string.IsNullOrEmpty(message)) lblMessage.Text = message;
            Repaint();
        }

        /// <summary>
        /// Shows the progress as busy (no count) with the given messages
        /// </summary>
        public void ShowAsBusyScreen(string title, string heading, string label, string message)
        {
            pbProgress.Style = ProgressBarStyle.Marquee;
            SetDisplayMessages(title, heading, label, message);
        }

        private void Repaint()
        {
            if (!Visible)
                return;
            Refresh();
            Application.DoEvents();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Cancelled = true;
            lblMessage.Text = "Cancelling...";
            RevitLogger.LogInfo("The user cancelled the progress.");
        }
    }
}
