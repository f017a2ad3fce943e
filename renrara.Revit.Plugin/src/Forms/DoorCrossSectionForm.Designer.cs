namespace renrara.Revit.Plugin.Forms
{
    partial class DoorCrossSectionForm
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
            this.lbDoors = new System.Windows.Forms.ListBox();
            this.pnlDrawing = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // lbDoors
            // 
            this.lbDoors.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbDoors.Name = "lbDoors";
            this.lbDoors.Size = new System.Drawing.Size(260, 500);
            this.lbDoors.TabIndex = 0;
            this.lbDoors.SelectedIndexChanged += new System.EventHandler(this.lbDoors_SelectedIndexChanged);
            // 
            // pnlDrawing
            // 
            this.pnlDrawing.BackColor = System.Drawing.Color.White;
            this.pnlDrawing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDrawing.Name = "pnlDrawing";
            this.pnlDrawing.TabIndex = 1;
            this.pnlDrawing.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlDrawing_Paint);
            this.pnlDrawing.Resize += new System.EventHandler(this.lbDoors_SelectedIndexChanged);
            // 
            // DoorCrossSectionForm
            // 
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.pnlDrawing);
            this.Controls.Add(this.lbDoors);
            this.Name = "DoorCrossSectionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Door Cross Section";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox lbDoors;
        private System.Windows.Forms.Panel pnlDrawing;
    }
}
