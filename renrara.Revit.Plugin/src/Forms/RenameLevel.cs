using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Linq;
using BaseElement = renrara.Revit.ObjectLite.BaseElement;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// Lets the user give each level the name used in the openings' new Marks (naming option "By Levels sequentially with custom name").
    /// </summary>
    partial class RenameLevel : XtraForm
    {
        /// <summary>
        /// The levels shown, copies of those given, with the names the user typed.
        /// </summary>
        List<BaseElement> Levels { get; set; } = new List<BaseElement>();

        public RenameLevel()
        {
            InitializeComponent();

            WindowsCustomization.SetControlStyle(this);
        }

        /// <summary>
        /// Shows the levels, each with its current name to edit.
        /// </summary>
        /// <param name="levels"></param>
        internal void DisplayLevels(List<BaseElement> levels)
        {
            Levels = levels.Select(level => new BaseElement(level.Name, level.ElementID, level.GUID)).ToList();
            gcLevels.DataSource = Levels;
        }

        /// <summary>
        /// The level with this GUID, named as the user typed, or null.
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        internal BaseElement GetElement(string guid)
        {
            return Levels.Find(match => match.GUID == guid);
        }
    }
}
