using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using renrara.Revit.Plugin.Commands;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// The drawing window of the door cross-section: lists the doors and draws the chosen one cut in plan,
    /// its opening (the door's width) through the host wall (the wall's thickness).
    /// </summary>
    public partial class DoorCrossSectionForm : XtraForm
    {
        private readonly List<DoorData> _Doors;

        public DoorCrossSectionForm(List<DoorData> doors)
        {
            InitializeComponent();
            _Doors = doors;
            foreach (DoorData door in doors)
                lbDoors.Items.Add($"{door.Mark}   {door.FamilyName} : {door.TypeName}   ({door.LevelName})");
            if (lbDoors.Items.Count > 0)
                lbDoors.SelectedIndex = 0;
        }

        /// <summary>
        /// The door chosen in the list.
        /// </summary>
        internal DoorData SelectedDoor => lbDoors.SelectedIndex < 0 ? null : _Doors[lbDoors.SelectedIndex];

        private void lbDoors_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlDrawing.Invalidate();
        }

        private void pnlDrawing_Paint(object sender, PaintEventArgs e)
        {
            DoorData door = SelectedDoor;
            if (door == null)
                return;

            Graphics g = e.Graphics;
            Rectangle area = pnlDrawing.ClientRectangle;
            g.Clear(Color.White);

            // The wall runs left to right, half a door's width of wall either side of the opening; all lengths in mm.
            double wallLength = door.WidthMm * 2;
            double thickness = door.WallThicknessMm;
            float scale = (float)Math.Min((area.Width - 200) / wallLength, (area.Height - 140) / Math.Max(thickness, 1));
            float left = (area.Width - (float)wallLength * scale) / 2;
            float top = (area.Height - (float)thickness * scale) / 2;
            float width = (float)door.WidthMm * scale;
            float stub = width / 2;
            float depth = (float)thickness * scale;

            using (var wallBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal, Color.Black, Color.LightGray))
            {
                g.FillRectangle(wallBrush, left, top, stub, depth);
                g.FillRectangle(wallBrush, left + stub + width, top, stub, depth);
            }
            g.DrawRectangle(Pens.Black, left, top, stub, depth);
            g.DrawRectangle(Pens.Black, left + stub + width, top, stub, depth);

            // The leaf, closed in the opening.
            g.DrawRectangle(Pens.SaddleBrown, left + stub, top + depth / 2 - 2, width, 4);

            // Dimensions: the door's width above the wall, the wall's thickness beside it.
            float dimY = top - 30;
            g.DrawLine(Pens.Blue, left + stub, dimY, left + stub + width, dimY);
            g.DrawLine(Pens.Blue, left + stub, dimY - 5, left + stub, top);
            g.DrawLine(Pens.Blue, left + stub + width, dimY - 5, left + stub + width, top);
            g.DrawString($"{door.WidthMm:F0} mm", Font, Brushes.Blue, left + stub + width / 2 - 25, dimY - 18);

            float dimX = left + 2 * width + 15;
            g.DrawLine(Pens.Blue, dimX, top, dimX, top + depth);
            g.DrawLine(Pens.Blue, dimX - 5, top, dimX + 5, top);
            g.DrawLine(Pens.Blue, dimX - 5, top + depth, dimX + 5, top + depth);
            g.DrawString($"{thickness:F0} mm", Font, Brushes.Blue, dimX + 8, top + depth / 2 - 7);

            g.DrawString($"{door.Mark}   {door.FamilyName} : {door.TypeName}   {door.WidthMm:F0} x {door.HeightMm:F0} mm\n" +
                $"Wall: {door.WallTypeName}, {thickness:F0} mm", Font, Brushes.Black, 10, area.Height - 40);
        }
    }
}
