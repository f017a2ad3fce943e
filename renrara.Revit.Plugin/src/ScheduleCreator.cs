using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using System.Collections.Generic;
using System.Linq;

namespace renrara.Revit.Plugin
{
    /// <summary>
    /// Creates the renrara ironmongery schedules in the model: for each door category of the project, one by Mark and one
    /// by hardware set, with the Revit parameters of the project's parameter mapping and the renrara hardware parameters.
    /// </summary>
    internal class ScheduleCreator
    {
        internal const string ByMark = "renrara Ironmongery Schedule by Mark";
        internal const string ByHardwareSet = "renrara Ironmongery Schedule by Hardware Set";

        /// <summary>
        /// Creates the schedules (replacing those of the same name made before) in a transaction of its own.
        /// </summary>
        /// <returns>The schedules created.</returns>
        internal List<ViewSchedule> CreateAndAddSchedules(UIDocument revitDoc, Project project)
        {
            Document doc = revitDoc.Document;
            var schedules = new List<ViewSchedule>();
            var categories = project.DoorCategories.Count > 0 ? project.DoorCategories : new List<long> { (long)BuiltInCategory.OST_Doors };

            using (Transaction trans = new Transaction(doc, "Create renrara Schedules"))
            {
                trans.Start();

                foreach (long categoryID in categories)
                {
                    // An element of the category: the parameters named by the mapping are looked up on it and its type.
                    Element sample = new FilteredElementCollector(doc).OfCategory((BuiltInCategory)categoryID).WhereElementIsNotElementType().FirstElement();
                    if (sample == null)
                        continue;

                    string prefix = categories.Count > 1 ? $"{sample.Category.Name} - " : string.Empty;
                    schedules.Add(CreateSchedule(doc, sample, project, prefix + ByMark, new ElementId(BuiltInParameter.ALL_MODEL_MARK)));
                    schedules.Add(CreateSchedule(doc, sample, project, prefix + ByHardwareSet, FindParameterId(doc, sample, project.HardwareSetParameterName)));
                }

                trans.Commit();
            }

            RevitLogger.LogInfo($"{schedules.Count} renrara schedules created.");
            return schedules;
        }

        private static ViewSchedule CreateSchedule(Document doc, Element sample, Project project, string name, ElementId sortID)
        {
            foreach (ViewSchedule old in new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>().Where(v => v.Name == name).ToList())
                doc.Delete(old.Id);

            ViewSchedule schedule = ViewSchedule.CreateSchedule(doc, sample.Category.Id);
            schedule.Name = name;

            ScheduleDefinition definition = schedule.Definition;
            IList<SchedulableField> schedulable = definition.GetSchedulableFields();

            // Mark, the mapped parameters in the mapping's order, then the hardware set and ironmongery
            var parameterIDs = new List<ElementId> { new ElementId(BuiltInParameter.ALL_MODEL_MARK) };
            foreach (ParameterMap map in project.ParameterMapping ?? new List<ParameterMap>())
            {
                parameterIDs.Add(map.RevitParameterID != 0 ? new ElementId(map.RevitParameterID) : FindParameterId(doc, sample, map.RevitParameterName));
            }
            parameterIDs.Add(FindParameterId(doc, sample, project.HardwareSetParameterName));
            parameterIDs.Add(FindParameterId(doc, sample, project.IronmongeryParameterName));

            var fields = new Dictionary<ElementId, ScheduleField>();
            foreach (ElementId id in parameterIDs.Where(id => id != null).Distinct())
            {
                SchedulableField field = schedulable.FirstOrDefault(match => match.ParameterId == id);
                if (field != null)
                    fields.Add(id, definition.AddField(field));
            }

            if (sortID != null && fields.ContainsKey(sortID))
            {
                definition.AddSortGroupField(new ScheduleSortGroupField(fields[sortID].FieldId, ScheduleSortOrder.Ascending));
            }

            return schedule;
        }

        /// <summary>
        /// The id of the parameter of this name on the element or its type, or null.
        /// </summary>
        private static ElementId FindParameterId(Document doc, Element sample, string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;

            Parameter parameter = sample.LookupParameter(name) ?? doc.GetElement(sample.GetTypeId())?.LookupParameter(name);
            return parameter?.Id;
        }
    }
}
