using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DevExpress.XtraEditors;
using renrara.Revit.ObjectLibrary;
using renrara.Revit.ObjectLite;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Opening = renrara.Revit.ObjectLite.Opening;
using RevitHelper = renrara.Revit.ObjectLibrary.RevitHelper;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// The handing of the model's doors (from their hand and facing flips and the rooms they open to) beside the value
    /// of the project's handing parameter. With updateModel, OK writes the handing shown into the handing parameter
    /// (binding the renrara parameters first where the doors lack it); the caller holds the transaction.
    /// </summary>
    public partial class Handing : XtraForm
    {
        private readonly UIDocument revitDoc;
        private readonly Project project;
        private readonly List<Opening> openings = new List<Opening>();

        public Handing()
        {
            InitializeComponent();
        }

        public Handing(UIDocument doc, Project proj, bool updateModel) : this()
        {
            revitDoc = doc;
            project = proj;
            btnOK.Enabled = updateModel;
            colCurrent.HeaderText = proj.HandingParameterName;
            try
            {
                Extraction extraction = new Extraction(doc.Application, doc, proj);
                List<Category> doors = RevitHelper.ConvertLongCategoriesToObjectForType(proj, doc, true);
                foreach (Opening opening in extraction.ExtractOpeningsFromElementsFAST(doc.Document, extraction.DocumentElements[doc.Document.Title], null))
                {
                    Element element = doc.Document.GetElement(opening.GUID);
                    if (element?.Category == null || !doors.Exists(category => category.Id == element.Category.Id))
                        continue;

                    openings.Add(opening);
                    dgvHanding.Rows[dgvHanding.Rows.Add(opening.Mark, element.Name, opening.Handing, element.LookupParameter(proj.HandingParameterName)?.AsString())].Tag = opening;
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Handing() - extracting doors", ex);
            }
            RevitHelper.SetActiveScreen(proj, this);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Document doc = revitDoc.Document;
                string err = string.Empty;
                if (openings.Exists(opening => doc.GetElement(opening.GUID).LookupParameter(project.HandingParameterName) == null)
                    && !RevitHelper.CreateRenraraDetails(doc, revitDoc.Application.Application, RevitHelper.ConvertLongCategoriesToObject(project, revitDoc), project, ref err))
                {
                    MessageBox.Show("The handing parameter could not be added to the doors.\n" + err, "Door Handing", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                dgvHanding.EndEdit();
                for (int i = 0; i < openings.Count; i++)
                {
                    Parameter parameter = doc.GetElement(((Opening)dgvHanding.Rows[i].Tag).GUID).LookupParameter(project.HandingParameterName);
                    if (parameter != null && !parameter.IsReadOnly)
                        parameter.Set(dgvHanding.Rows[i].Cells[colHanding.Index].Value as string ?? string.Empty);
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Handing - setting the handing parameter", ex);
                MessageBox.Show("An error occurred while setting the door handing.\n" + ex.Message, "Door Handing", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
