namespace renrara.Revit.Plugin.Forms
{
    partial class QuickView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.wbPage = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // wbPage
            // 
            this.wbPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbPage.Name = "wbPage";
            this.wbPage.TabIndex = 0;
            // 
            // QuickView
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.wbPage);
            this.Name = "QuickView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.WebBrowser wbPage;
    }
}
