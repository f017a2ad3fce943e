using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DevExpress.XtraEditors;
using renrara.Revit.ObjectLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RevitHelper = renrara.Revit.ObjectLibrary.RevitHelper;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// Chooses the Revit categories whose instances renrara treats as openings: the categories of the model's family
    /// instances, with the current choice checked.
    /// </summary>
    public partial class SelectCategory : XtraForm
    {
        public SelectCategory()
        {
            InitializeComponent();
        }

        public SelectCategory(UIDocument doc, bool doors, List<Category> selected, Project project) : this()
        {
            this.Text = doors ? "Opening Categories" : "Window Categories";
            SelectedCategories = new List<Category>(selected ?? new List<Category>());
            try
            {
                List<Category> categories = new FilteredElementCollector(doc.Document).OfClass(typeof(FamilyInstance))
                    .Select(element => element.Category).Where(category => category != null)
                    .Concat(SelectedCategories)
                    .GroupBy(category => category.Id.Value).Select(group => group.First())
                    .OrderBy(category => category.Name).ToList();

                clbCategories.DisplayMember = "Name";
                foreach (Category category in categories)
                {
                    clbCategories.Items.Add(category, SelectedCategories.Exists(match => match.Id == category.Id));
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("SelectCategory()", ex);
            }
            RevitHelper.SetActiveScreen(project, this);
        }

        /// <summary>
        /// The checked categories (after OK)
        /// </summary>
        internal List<Category> SelectedCategories { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectedCategories = clbCategories.CheckedItems.Cast<Category>().ToList();
            this.DialogResult = DialogResult.OK;
        }
    }
}
