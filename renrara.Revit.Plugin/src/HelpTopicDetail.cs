using System.Windows.Forms;

namespace renrara.Revit.Plugin
{
    /// <summary>
    /// Form with a 792x608 client area and no child controls of its own.
    /// </summary>
    public class HelpTopicDetail : DevExpress.XtraEditors.XtraForm
    {
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        /// 
        public HelpTopicDetail()
        {
            InitializeComponent();
        }
        System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // HelpTopicDetail
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(792, 608);
            Name = "HelpTopicDetail";
            Text = "HelpTopicDetail";
            ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null unless assigned, so the check prevents a NullReferenceException
            // during disposal.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
