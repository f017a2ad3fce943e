using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;

namespace renrara.Revit.Plugin
{
    /// <summary>
    /// Applies the theme chosen in Options (0 = Light, 1 = Dark, kept by <see cref="WindowsRegistry"/>) to forms and grids.
    /// </summary>
    internal static class WindowsCustomization
    {
        private static readonly Color DarkBack = Color.FromArgb(59, 68, 83);
        private static readonly Color DarkFore = Color.FromArgb(238, 238, 238);

        private static bool IsDark => WindowsRegistry.GetTheme() == 1;

        internal static void SetFormStyle(Form form)
        {
            SetControlStyle(form);
        }

        /// <summary>
        /// Colours the control and the controls it holds.
        /// </summary>
        internal static void SetControlStyle(Control control)
        {
            if (!IsDark)
                return;

            control.BackColor = DarkBack;
            control.ForeColor = DarkFore;
            foreach (Control child in control.Controls)
            {
                SetControlStyle(child);
            }
        }

        internal static void ApplyGridControlColourScheme(GridControl grid)
        {
            if (grid != null)
                SetControlStyle(grid);
        }
    }
}
