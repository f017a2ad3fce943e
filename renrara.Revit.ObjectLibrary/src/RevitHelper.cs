using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Application = Autodesk.Revit.ApplicationServices.Application;
using View = Autodesk.Revit.DB.View;

namespace renrara.Revit.ObjectLibrary
{
    /// <summary>
    /// Revit helper functions of the object library: categories of a project, instances and parameters of a document,
    /// the renrara shared parameters, and placing the add-in's windows.
    /// </summary>
    public static class RevitHelper
    {
        /// <summary>
        /// Name of the group in the shared parameter file that holds the renrara parameters
        /// </summary>
        public const string SharedParameterGroupName = "renrara";

        /// <summary>
        /// Retrieve the assembly directory
        /// </summary>
        public static string AssemblyDirectory => ObjectLite.RevitHelper.AssemblyDirectory;

        /// <summary>
        /// If a string is null, then return an empty string instead.
        /// </summary>
        public static string ConvertNULLStringToEmpty(string nullStr) => ObjectLite.RevitHelper.ConvertNULLStringToEmpty(nullStr);

        /// <summary>
        /// Creates a base element (name, id and unique id) from a Revit element; null when there is no element
        /// </summary>
        public static BaseElement CreateBaseElement(Element element)
        {
            if (element == null)
                return null;

            return new BaseElement(element.Name, element.Id.Value, element.UniqueId);
        }

        #region Categories
        /// <summary>
        /// Finds the category of the document with the given id
        /// </summary>
        public static Category ConvertLongToCategory(UIDocument doc, long categoryId)
        {
            foreach (Category category in doc.Document.Settings.Categories)
            {
                if (category.Id.Value == categoryId)
                    return category;
            }

            return null;
        }

        /// <summary>
        /// The project's door categories (openingFilter) and window categories (onlyLockDoorOpenings) as Revit categories
        /// </summary>
        public static List<Category> ConvertLongCategoriesToObject(Project proj, UIDocument doc, bool openingFilter = true, bool onlyLockDoorOpenings = true)
        {
            List<Category> categories = new List<Category>();
            try
            {
                if (openingFilter)
                    categories.AddRange(ConvertLongCategoriesToObjectForType(proj, doc, true));
                if (onlyLockDoorOpenings)
                    categories.AddRange(ConvertLongCategoriesToObjectForType(proj, doc, false).Where(c => !categories.Contains(c)));
            }
            catch (Exception ex)
            {
                RevitLogger.Log("RevitHelper - ConvertLongCategoriesToObject()", ex);
            }

            return categories;
        }

        /// <summary>
        /// The project's door categories (doors = true) or window categories (doors = false) as Revit categories
        /// </summary>
        public static List<Category> ConvertLongCategoriesToObjectForType(Project proj, UIDocument doc, bool doors)
        {
            List<Category> categories = new List<Category>();
            foreach (long id in doors ? proj.DoorCategories : proj.WindowCategories)
            {
                Category category = ConvertLongToCategory(doc, id);
                if (category != null && !categories.Contains(category))
                    categories.Add(category);
            }

            return categories;
        }

        public static List<long> ConvertCategoriesToLong(List<Category> categories)
        {
            List<long> ids = new List<long>();
            if (categories == null)
                return ids;

            foreach (Category category in categories)
            {
                if (category != null && !ids.Contains(category.Id.Value))
                    ids.Add(category.Id.Value);
            }

            return ids;
        }
        #endregion

        #region Elements
        public static List<Element> ListAllInstances(Document doc, List<Category> categories)
        {
            return Helper.ListAllInstances(doc, categories);
        }

        public static List<Element> ListAllInstances(Document doc, ElementId viewId, List<Category> categories)
        {
            return Helper.ListAllInstancesInView(doc, viewId, categories);
        }

        /// <summary>
        /// The views of the document that can show openings (plans, sections, 3D views; no templates)
        /// </summary>
        public static List<View> GetViews(Document doc)
        {
            return OpeningsDocument.GetViews(doc);
        }

        /// <summary>
        /// One instance of each of the categories, to read the parameters from.
        /// Throws OperationCanceledException when the document holds none.
        /// </summary>
        public static List<Element> GetSampleInstances(Document doc, List<Category> categories)
        {
            List<Element> samples = new List<Element>();
            foreach (Category category in categories)
            {
                Element sample = new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).OfCategoryId(category.Id).FirstElement();
                if (sample != null)
                    samples.Add(sample);
            }

            if (samples.Count == 0)
                throw new Autodesk.Revit.Exceptions.OperationCanceledException("There are no instances of the selected categories in the document.");

            return samples;
        }

        /// <summary>
        /// Lists the parameters of the instances of the categories and of their types, one per name.
        /// parameterNames: name - parameter; parameterTypes: name - "Instance" or "Type"
        /// </summary>
        public static List<Parameter> ListAllParameters(Document doc, List<Category> categories, ref Dictionary<string, Parameter> parameterNames, ref Dictionary<string, string> parameterTypes)
        {
            List<Parameter> parameters = new List<Parameter>();
            foreach (Element instance in Helper.ListAllInstances(doc, categories))
            {
                AddParameters(instance, "Instance", parameters, parameterNames, parameterTypes);

                Element type = doc.GetElement(instance.GetTypeId());
                if (type != null)
                    AddParameters(type, "Type", parameters, parameterNames, parameterTypes);
            }

            return parameters;
        }

        private static void AddParameters(Element element, string kind, List<Parameter> parameters, Dictionary<string, Parameter> parameterNames, Dictionary<string, string> parameterTypes)
        {
            foreach (Parameter parameter in element.Parameters)
            {
                string name = parameter.Definition.Name;
                if (parameterNames.ContainsKey(name))
                    continue;

                parameterNames.Add(name, parameter);
                parameterTypes[name] = kind;
                parameters.Add(parameter);
            }
        }

        /// <summary>
        /// Selects the opening's element in Revit and shows it
        /// </summary>
        public static void ShowElementOnProject(UIDocument doc, ObjectLite.Opening opening)
        {
            try
            {
                Element element = doc.Document.GetElement(opening.GUID) ?? doc.Document.GetElement(new ElementId(opening.ElementID));
                if (element == null)
                {
                    RevitLogger.LogInfo($"Opening [{opening.GUID}] was not found in the document.");
                    return;
                }

                doc.Selection.SetElementIds(new List<ElementId> { element.Id });
                doc.ShowElements(element.Id);
            }
            catch (Exception ex)
            {
                RevitLogger.Log("RevitHelper - ShowElementOnProject()", ex);
            }
        }
        #endregion

        #region renrara parameters
        /// <summary>
        /// The names of the renrara parameters of a project
        /// </summary>
        private static List<string> RenraraParameterNames(Project project)
        {
            return new List<string> { project.IronmongeryParameterName, project.HardwareSetParameterName, project.DoorLinkParameterName, project.HandingParameterName, "renrara Comments" }
                .FindAll(name => !string.IsNullOrEmpty(name));
        }

        /// <summary>
        /// Opens the shared parameter file set in Revit; if none is set (or it is missing), creates the renrara one and sets it.
        /// </summary>
        public static DefinitionFile GetOrCreateSharedParameterFile(Application app)
        {
            try
            {
                if (string.IsNullOrEmpty(app.SharedParametersFilename) || !File.Exists(app.SharedParametersFilename))
                {
                    string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "renrara");
                    Directory.CreateDirectory(folder);
                    string fileName = Path.Combine(folder, "renraraSharedParameters.txt");
                    if (!File.Exists(fileName))
                        File.WriteAllText(fileName, string.Empty);
                    app.SharedParametersFilename = fileName;
                }

                return app.OpenSharedParameterFile();
            }
            catch (Exception ex)
            {
                RevitLogger.Log("RevitHelper - GetOrCreateSharedParameterFile()", ex);
                return null;
            }
        }

        /// <summary>
        /// True when every renrara parameter of the project is bound to all of the categories.
        /// </summary>
        public static bool RenraraDetailsExist(Document doc, Application app, List<Category> categories, Project project)
        {
            foreach (string name in RenraraParameterNames(project))
            {
                ElementBinding binding = FindBinding(doc, name, out Definition definition);
                if (binding == null)
                    return false;

                foreach (Category category in categories)
                {
                    if (!binding.Categories.Contains(category))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Creates the renrara shared parameters (in the "renrara" group of the shared parameter file) and binds them to
        /// the instances of the categories. A parameter renamed in the project (old name given) loses its old binding.
        /// Needs an open transaction.
        /// </summary>
        public static bool CreateRenraraDetails(Document doc, Application app, List<Category> categories, Project project, ref string errorMessage,
            string oldIronmongeryName = "", string oldHardwareSetName = "", string oldGroupName = "", string oldDoorLinkName = "", string oldHandingName = "")
        {
            try
            {
                DefinitionFile file = GetOrCreateSharedParameterFile(app);
                if (file == null)
                {
                    errorMessage = "No shared parameter file could be opened or created.";
                    return false;
                }

                foreach (string oldName in new[] { oldIronmongeryName, oldHardwareSetName, oldDoorLinkName, oldHandingName })
                {
                    if (!string.IsNullOrEmpty(oldName) && !RenraraParameterNames(project).Contains(oldName))
                        RemoveBinding(doc, oldName);
                }

                DefinitionGroup group = file.Groups.get_Item(SharedParameterGroupName) ?? file.Groups.Create(SharedParameterGroupName);

                CategorySet categorySet = new CategorySet();
                foreach (Category category in categories)
                    categorySet.Insert(category);

                foreach (string name in RenraraParameterNames(project))
                {
                    Definition definition = group.Definitions.get_Item(name) ?? group.Definitions.Create(new ExternalDefinitionCreationOptions(name, SpecTypeId.String.Text));

                    ElementBinding existing = FindBinding(doc, name, out Definition boundDefinition);
                    if (existing != null)
                    {
                        foreach (Category category in existing.Categories)
                            categorySet.Insert(category);

                        if (!doc.ParameterBindings.ReInsert(boundDefinition, new InstanceBinding(categorySet)))
                        {
                            errorMessage = $"Unable to bind the parameter [{name}] to the categories.";
                            return false;
                        }
                    }
                    else if (!doc.ParameterBindings.Insert(definition, new InstanceBinding(categorySet)))
                    {
                        errorMessage = $"Unable to bind the parameter [{name}] to the categories.";
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("RevitHelper - CreateRenraraDetails()", ex);
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Clears the values of the named parameters on every element of the document. Needs an open transaction.
        /// </summary>
        public static bool RemoveParameter(Document doc, Project project, string[] parameterNames)
        {
            try
            {
                foreach (Element element in new FilteredElementCollector(doc).WhereElementIsNotElementType())
                {
                    foreach (string name in parameterNames)
                    {
                        foreach (Parameter parameter in element.GetParameters(name))
                        {
                            if (parameter.StorageType == StorageType.String && !parameter.IsReadOnly)
                                parameter.Set(string.Empty);
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("RevitHelper - RemoveParameter()", ex);
                return false;
            }
        }

        /// <summary>
        /// Removes the bindings of the named shared parameters from the document. Needs an open transaction.
        /// </summary>
        public static void RemoveSharedParameters(Document doc, Project project, string[] parameterNames)
        {
            RemoveBindings(doc, parameterNames, shared: true);
        }

        /// <summary>
        /// Removes the bindings of the named project (not shared) parameters from the document. Needs an open transaction.
        /// </summary>
        public static void RemoveProjectParameters(Document doc, Project project, string[] parameterNames)
        {
            RemoveBindings(doc, parameterNames, shared: false);
        }

        private static void RemoveBindings(Document doc, string[] parameterNames, bool shared)
        {
            try
            {
                List<Definition> remove = new List<Definition>();
                DefinitionBindingMapIterator iterator = doc.ParameterBindings.ForwardIterator();
                while (iterator.MoveNext())
                {
                    if (parameterNames.Contains(iterator.Key.Name) && (iterator.Key is InternalDefinition internalDefinition && doc.GetElement(internalDefinition.Id) is SharedParameterElement) == shared)
                        remove.Add(iterator.Key);
                }

                remove.ForEach(definition => doc.ParameterBindings.Remove(definition));
            }
            catch (Exception ex)
            {
                RevitLogger.Log("RevitHelper - RemoveBindings()", ex);
            }
        }

        private static void RemoveBinding(Document doc, string name)
        {
            if (FindBinding(doc, name, out Definition definition) != null)
                doc.ParameterBindings.Remove(definition);
        }

        private static ElementBinding FindBinding(Document doc, string name, out Definition definition)
        {
            DefinitionBindingMapIterator iterator = doc.ParameterBindings.ForwardIterator();
            while (iterator.MoveNext())
            {
                if (iterator.Key.Name == name)
                {
                    definition = iterator.Key;
                    return iterator.Current as ElementBinding;
                }
            }

            definition = null;
            return null;
        }
        #endregion

        /// <summary>
        /// Shows the window on the screen chosen in the project options (Project.DisplayOnScreen), centred; the primary screen if that one is gone.
        /// </summary>
        public static void SetActiveScreen(Project project, Form form)
        {
            try
            {
                Screen[] screens = Screen.AllScreens;
                Screen screen = project != null && project.DisplayOnScreen >= 0 && project.DisplayOnScreen < screens.Length
                    ? screens[project.DisplayOnScreen]
                    : Screen.PrimaryScreen;

                System.Drawing.Rectangle area = screen.WorkingArea;
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new System.Drawing.Point(area.Left + Math.Max(0, (area.Width - form.Width) / 2), area.Top + Math.Max(0, (area.Height - form.Height) / 2));
            }
            catch (Exception ex)
            {
                RevitLogger.Log("RevitHelper - SetActiveScreen()", ex);
            }
        }
    }
}
