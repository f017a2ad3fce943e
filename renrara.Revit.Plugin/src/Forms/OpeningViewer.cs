/*
 * A read-only window that lists each public property of an Opening as a bold name followed by its
 * value, one per line, filled once when the window is built.
 */
using renrara.Revit.ObjectLite;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace renrara.Revit.Plugin.Forms
{
    public class OpeningViewer : Form
    {
        private IContainer components;

        private RichTextBox rtbOpening;

        public OpeningViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so that rtbOpening exists before any text is
        /// appended.
        /// </summary>
        public OpeningViewer(Opening opening)
            : this()
        {
            foreach (PropertyInfo property in opening.GetType().GetProperties())
            {
                object value = property.GetValue(opening);
                // Setting SelectionFont at the caret before appending makes the appended name
                // bold, then regular for the value.
                rtbOpening.SelectionFont = new Font(rtbOpening.Font, FontStyle.Bold);
                rtbOpening.AppendText(property.Name + ": ");
                rtbOpening.SelectionFont = new Font(rtbOpening.Font, FontStyle.Regular);
                // A null value concatenates as an empty string, leaving just the bold name on that
                // line.
                rtbOpening.AppendText(value + "\n");
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            rtbOpening = new RichTextBox();
            base.SuspendLayout();
            // 
            // rtbOpening
            // 
            rtbOpening.Dock = DockStyle.Fill;
            rtbOpening.Location = new Point(0, 0);
            rtbOpening.Name = "rtbOpening";
            rtbOpening.ReadOnly = true;
            rtbOpening.Size = new Size(595, 570);
            rtbOpening.TabIndex = 0;
            rtbOpening.Text = "";
            rtbOpening.WordWrap = false;
            // 
            // OpeningViewer
            // 
            base.AutoScaleDimensions = new SizeF(7f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(595, 570);
            base.Controls.Add(rtbOpening);
            base.Name = "OpeningViewer";
            Text = "OpeningViewer";
            base.ResumeLayout(false);
        }
    }
}
