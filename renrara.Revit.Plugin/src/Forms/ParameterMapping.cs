using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DevExpress.XtraEditors;
using renrara.Revit.ObjectLibrary;
using renrara.Revit.ObjectLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RevitHelper = renrara.Revit.ObjectLibrary.RevitHelper;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// Shows which Revit parameter of the openings fills each exported field, and lets the user choose another one.
    /// A project without mappings starts from the default export mappings.
    /// </summary>
    public partial class ParameterMapping : XtraForm
    {
        private readonly List<ParameterMap> mappings;
        private readonly Dictionary<string, Parameter> parameterNames = new Dictionary<string, Parameter>();

        public ParameterMapping()
        {
            InitializeComponent();
        }

        public ParameterMapping(UIDocument doc, Project project) : this()
        {
            Project = project;
            List<ParameterMap> source = project.ParameterMapping;
            if (source == null || source.Count == 0)
            {
                Project defaults = new Project { IronmongeryParameterName = project.IronmongeryParameterName };
                ProjectHelper.ApplyServerMappings(defaults);
                source = defaults.ParameterMapping;
                ParameterMappingUpdated = true;
            }
            mappings = source.Select(map => Utility.CopyObjectValues<ParameterMap, ParameterMap>(map)).ToList();

            try
            {
                Dictionary<string, string> parameterTypes = new Dictionary<string, string>();
                Dictionary<string, Parameter> names = parameterNames;
                RevitHelper.ListAllParameters(doc.Document, new Extraction(doc.Application, doc, project).Categories, ref names, ref parameterTypes);
            }
            catch (Exception ex)
            {
                RevitLogger.Log("ParameterMapping() - listing parameters", ex);
            }

            colRevitParameter.Items.Add(string.Empty);
            colRevitParameter.Items.AddRange(parameterNames.Keys.Concat(mappings.Select(map => map.RevitParameterName ?? string.Empty))
                .Where(name => name.Length > 0).Distinct().OrderBy(name => name).ToArray());
            foreach (ParameterMap map in mappings)
            {
                int rowIndex = dgvMapping.Rows.Add(string.IsNullOrEmpty(map.ExportParameterLabel) ? map.ExportParameterName : map.ExportParameterLabel, map.RevitParameterName ?? string.Empty);
                dgvMapping.Rows[rowIndex].Tag = map;
            }
        }

        /// <summary>
        /// The project; after OK its ParameterMapping holds the chosen mappings
        /// </summary>
        internal Project Project { get; private set; }

        /// <summary>
        /// True when OK gave the project other mappings than it had
        /// </summary>
        internal bool ParameterMappingUpdated { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            dgvMapping.EndEdit();
            for (int i = 0; i < mappings.Count; i++)
            {
                string name = dgvMapping.Rows.Cast<DataGridViewRow>().First(row => ReferenceEquals(row.Tag, mappings[i])).Cells[colRevitParameter.Index].Value as string ?? string.Empty;
                if (name == (mappings[i].RevitParameterName ?? string.Empty))
                    continue;

                mappings[i].RevitParameterName = name;
                mappings[i].RevitParameterID = parameterNames.TryGetValue(name, out Parameter parameter) ? parameter.Id.Value : 0;
                ParameterMappingUpdated = true;
            }

            if (ParameterMappingUpdated)
                Project.ParameterMapping = mappings;
            this.DialogResult = DialogResult.OK;
        }

        private void dgvMapping_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }
    }
}
