using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using renrara.Revit.ObjectLite;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// Shows the Manual Hardware disclaimer (ManualHardwareDisclaimer.docx beside the add-in, downloaded by the command
    /// when missing); the user accepts it (OK) or cancels the command.
    /// </summary>
    public partial class ManualHardwareDisclaimer : XtraForm
    {
        public ManualHardwareDisclaimer()
        {
            InitializeComponent();
            txtDisclaimer.Text = ReadDisclaimer(Path.Combine(Files.AssemblyDirectory, "ManualHardwareDisclaimer.docx"));
        }

        /// <summary>
        /// The text of the document's paragraphs, one a line.
        /// </summary>
        private static string ReadDisclaimer(string filename)
        {
            try
            {
                using (ZipArchive docx = ZipFile.OpenRead(filename))
                using (Stream body = docx.GetEntry("word/document.xml").Open())
                {
                    XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
                    return string.Join(Environment.NewLine, XDocument.Load(body).Descendants(w + "p")
                        .Select(p => string.Concat(p.Descendants(w + "t").Select(t => t.Value))));
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("ManualHardwareDisclaimer - reading " + filename, ex);
                return "The Manual Hardware disclaimer could not be read (" + filename + ").";
            }
        }
    }
}
