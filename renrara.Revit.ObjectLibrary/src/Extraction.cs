using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.RevitAddIns;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLite.Hardware;
using System;
using System.Collections.Generic;
using System.Linq;
using View = Autodesk.Revit.DB.View;

namespace renrara.Revit.ObjectLibrary
{
    public class Extraction
    {
        public RevitProduct RevitProduct { get; private set; }

        public bool Is2022 => this.RevitProduct.Version >= RevitVersion.Revit2022;

        private static RevitProduct DetermineRevitVersion(Document doc)
        {
            List<RevitProduct> revitProducts = RevitProductUtility.GetAllInstalledRevitProducts();
            int num = revitProducts.FindIndex(match => match.Product == ProductType.Revit && match.Name.Replace(match.Product.ToString(), "").Replace(" ", "").Equals(doc.Application.VersionNumber));

            if (num > -1) 
                return revitProducts[num];

            return null;
        }

        /// <summary>
        /// The document of the latest extraction (GetCategories() reads it).
        /// </summary>
        private static Document CurrentDocument { get; set; }

        /// <summary>
        /// Collects the openings (instances of the project's door and window categories) of the active document and of
        /// its linked documents, per document title.
        /// </summary>
        /// <param name="useExportFilters">only the elements that the project's export settings select (views, phase, worksets)</param>
        public Extraction(UIApplication uiApp, UIDocument uiDoc, Project project, bool useExportFilters = false)
        {
            UIApplication = uiApp;
            UIDocument = uiDoc;
            Project = project;
            CurrentDocument = uiDoc.Document;
            RevitProduct = DetermineRevitVersion(uiDoc.Document);

            if (project.DoorCategories.Count == 0 && project.WindowCategories.Count == 0)
            {
                project.DoorCategories.Add((long)BuiltInCategory.OST_Doors);
                project.WindowCategories.Add((long)BuiltInCategory.OST_Windows);
            }
            Categories = RevitHelper.ConvertLongCategoriesToObject(project, uiDoc);

            Documents = new List<Document> { uiDoc.Document };
            Documents.AddRange(ListAllLinkedDocuments(uiApp, uiDoc.Document));

            DocumentElements = new Dictionary<string, List<Element>>();
            foreach (Document doc in Documents)
            {
                if (DocumentElements.ContainsKey(doc.Title))
                    continue;

                List<Element> elements = Helper.ListAllInstances(doc, Categories);
                DocumentElements.Add(doc.Title, useExportFilters ? ApplyExportFilters(doc, elements) : elements);
            }
        }

        public UIApplication UIApplication { get; private set; }
        public UIDocument UIDocument { get; private set; }
        public Project Project { get; private set; }

        /// <summary>
        /// The project's door and window categories
        /// </summary>
        public List<Category> Categories { get; private set; }

        /// <summary>
        /// The active document and its linked documents
        /// </summary>
        public List<Document> Documents { get; private set; }

        /// <summary>
        /// The opening elements of each document, by document title
        /// </summary>
        public Dictionary<string, List<Element>> DocumentElements { get; private set; }

        public int TotalElementCount => DocumentElements.Values.Sum(list => list.Count);

        private List<Element> ApplyExportFilters(Document doc, List<Element> elements)
        {
            List<Element> result = elements;

            if (Project.ExportViewID != null && Project.ExportViewID.Count > 0)
            {
                List<Element> inViews = new List<Element>();
                foreach (long viewId in Project.ExportViewID)
                {
                    if (doc.GetElement(new ElementId(viewId)) is View)
                        inViews.AddRange(Helper.ListAllInstancesInView(doc, new ElementId(viewId), Categories));
                }
                result = result.FindAll(element => inViews.Exists(match => match.Id == element.Id));
            }

            if (Project.ExportPhaseID > 0)
                result = result.FindAll(element => element.HasPhases() && element.CreatedPhaseId.Value == Project.ExportPhaseID);

            if (Project.ExportWorksets != null && Project.ExportWorksets.Count > 0)
                result = result.FindAll(element => Project.ExportWorksets.Contains(element.WorksetId.IntegerValue));

            return result;
        }

        #region Openings
        /// <summary>
        /// Extracts the openings of the document's elements. Stops when the progress is cancelled.
        /// </summary>
        public List<ObjectLite.Opening> ExtractOpeningsFromElementsFAST(Document doc, List<Element> elements, IExtractionProgress progress)
        {
            return ExtractOpeningsFromElementsFASTWithParameters(doc, elements, null, progress, null);
        }

        /// <summary>
        /// Extracts the openings of the document's elements; with a parameter list, an opening keeps only the values of those parameters.
        /// </summary>
        public List<ObjectLite.Opening> ExtractOpeningsFromElementsFASTWithParameters(Document doc, List<Element> elements, List<Parameter> parameters, IExtractionProgress progress, EventHandler doorExtracted)
        {
            List<ObjectLite.Opening> openings = new List<ObjectLite.Opening>();
            if (doc == null || elements == null)
                return openings;

            List<View> views = Project.ExcludeHiddenOpenings ? GetViews(doc) : new List<View>();
            List<string> parameterNames = parameters?.Select(p => p.Definition.Name).Distinct().ToList();

            int counter = 1;
            foreach (Element element in elements)
            {
                if (progress != null && progress.Cancelled)
                    break;

                try
                {
                    ObjectLite.Opening opening = ExtractOpeningFromElement(doc, element, views, counter);
                    if (opening == null)
                        continue;

                    if (parameterNames != null && opening.Parameters != null)
                        opening.Parameters.RemoveAll(p => !parameterNames.Contains(p.RevitParameterName));

                    openings.Add(opening);
                    progress?.Step(opening.Name);
                    doorExtracted?.Invoke(counter, EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    RevitLogger.Log($"ExtractOpeningsFromElementsFAST({element?.UniqueId})", ex);
                }
                finally
                {
                    counter++;
                }
            }

            return openings;
        }

        /// <summary>
        /// Extracts one opening: its parameters (Opening.ExtractFromElement), and the document, level, phase and size it has in Revit.
        /// Hidden in any of the views marks it hidden.
        /// </summary>
        public ObjectLite.Opening ExtractOpeningFromElement(Document doc, Element element, List<View> views, int counter)
        {
            Opening opening = Opening.ExtractFromElement(doc, element, Project, RevitProduct == null || Is2022, counter);
            if (opening == null)
                return null;

            opening.RevitProduct = RevitProduct;
            opening.DocumentTitle = doc.Title;
            opening.DoorLevel = RevitHelper.CreateBaseElement(doc.GetElement(element.LevelId));
            opening.Phase = RevitHelper.CreateBaseElement(doc.GetElement(element.CreatedPhaseId));

            Element type = doc.GetElement(element.GetTypeId());
            opening.Measurements.Width = LengthInMillimetres(element, type, BuiltInParameter.DOOR_WIDTH, BuiltInParameter.WINDOW_WIDTH);
            opening.Measurements.Height = LengthInMillimetres(element, type, BuiltInParameter.DOOR_HEIGHT, BuiltInParameter.WINDOW_HEIGHT);
            opening.Measurements.Thickness = LengthInMillimetres(element, type, BuiltInParameter.DOOR_THICKNESS, BuiltInParameter.FAMILY_THICKNESS_PARAM);

            if (views != null && views.Exists(view => view != null && view.IsValidObject && element.IsHidden(view)))
                opening.IsHidden = true;

            return opening;
        }

        private static string LengthInMillimetres(Element element, Element type, params BuiltInParameter[] parameterIds)
        {
            foreach (BuiltInParameter parameterId in parameterIds)
            {
                Parameter parameter = type?.get_Parameter(parameterId) ?? element.get_Parameter(parameterId);
                if (parameter != null && parameter.HasValue && parameter.StorageType == StorageType.Double)
                    return Math.Round(UnitUtils.ConvertFromInternalUnits(parameter.AsDouble(), UnitTypeId.Millimeters), 2).ToString();
            }

            return null;
        }

        /// <summary>
        /// Collects the document's openings into the given openings document (by the project's export settings) and returns it.
        /// </summary>
        public T ExtractOpeningsToDocuments<T>(Document doc, T openingsDocument) where T : ObjectLite.OpeningsDocument
        {
            openingsDocument.ProjectDetails = Project;
            openingsDocument.DocumentDate = DateTime.Now;
            openingsDocument.Openings = ExtractOpeningsFromElementsFAST(doc, DocumentElements.ContainsKey(doc.Title) ? DocumentElements[doc.Title] : new List<Element>(), null);
            openingsDocument.NumberOpenings = openingsDocument.Openings.Count;
            return openingsDocument;
        }

        /// <summary>
        /// Collects the document's elements by the project's export settings (views, phase, worksets) into DocumentElements
        /// and returns the openings document of them.
        /// </summary>
        public OpeningsDocument ExtractOpeningsDocument(Document doc, Project project, IExtractionProgress progress)
        {
            Project = project;
            DocumentElements[doc.Title] = ApplyExportFilters(doc, Helper.ListAllInstances(doc, Categories));

            OpeningsDocument document = CreateNewOpeningsDocument(DocumentType.Openings, false);
            document.Openings = ExtractOpeningsFromElementsFAST(doc, DocumentElements[doc.Title], progress);
            document.NumberOpenings = document.Openings.Count;
            return document;
        }

        /// <summary>
        /// A new openings document of the project; with extractOpenings, holding the openings of the active document
        /// (and of the linked documents chosen for export).
        /// </summary>
        public OpeningsDocument CreateNewOpeningsDocument(DocumentType documentType, bool extractOpenings, EventHandler doorExtracted = null)
        {
            OpeningsDocument document = new OpeningsDocument()
            {
                ProjectDetails = Project,
                DocumentType = documentType,
                DocumentDate = DateTime.Now,
                NumberOpenings = 0,
                RevitDocument = UIDocument,
                RevitProduct = RevitProduct
            };

            if (extractOpenings)
            {
                foreach (Document doc in Documents)
                {
                    if (doc != UIDocument.Document && !Project.ExportDocuments.Contains(doc.Title))
                        continue;

                    document.Openings.AddRange(ExtractOpeningsFromElementsFASTWithParameters(doc, DocumentElements[doc.Title], null, null, doorExtracted));
                }
                document.NumberOpenings = document.Openings.Count;
            }

            return document;
        }
        #endregion

        #region Hardware
        /// <summary>
        /// Gives each opening the hardware set named by its hardware set number, and the ironmongery text of that set.
        /// </summary>
        public ObjectLite.OpeningsDocument MergeHardwareIntoOpenings(ObjectLite.OpeningsDocument openings, HardwareDocument hardwareDocument)
        {
            if (openings == null || hardwareDocument == null)
                return openings;

            foreach (ObjectLite.Opening opening in openings.Openings)
            {
                HardwareSet set = hardwareDocument.HardwareSets.Find(match => !string.IsNullOrEmpty(opening.HardwareSetNo) && match.IronmongeryType == opening.HardwareSetNo);
                if (set == null)
                    continue;

                opening.HardwareSet = set;
                opening.DoorIronmongery = set.GetDoorIronmongeryString(Project);
            }

            return openings;
        }

        /// <summary>
        /// For multiple parameters: per hardware set number, the hardware texts per parameter (the hardware's Item; "" for the main parameter).
        /// </summary>
        public Dictionary<string, Dictionary<string, List<string>>> CreateMultiParameterFormat(ObjectLite.OpeningsDocument openings)
        {
            var format = new Dictionary<string, Dictionary<string, List<string>>>();
            if (openings == null)
                return format;

            foreach (ObjectLite.Opening opening in openings.Openings)
            {
                if (opening.HardwareSet == null || string.IsNullOrEmpty(opening.HardwareSetNo) || format.ContainsKey(opening.HardwareSetNo))
                    continue;

                var items = new Dictionary<string, List<string>>();
                foreach (Hardware hardware in opening.HardwareSet.DoorHardware)
                {
                    string key = (hardware.Item ?? string.Empty).Trim();
                    if (!items.ContainsKey(key))
                        items.Add(key, new List<string>());
                    items[key].Add(hardware.ToString(Project.ParameterTemplate, Project.ParameterDelimiter));
                }
                format.Add(opening.HardwareSetNo, items);
            }

            return format;
        }
        #endregion

        #region Document information
        /// <summary>
        /// The linked documents loaded in Revit (other than the document itself)
        /// </summary>
        public List<Document> ListAllLinkedDocuments(UIApplication uiApp, Document doc)
        {
            return Helper.ListAllLinkedDocuments(uiApp, doc);
        }

        public static Category ConvertLongToCategory(UIDocument doc, long categoryId)
        {
            return RevitHelper.ConvertLongToCategory(doc, categoryId);
        }

        /// <summary>
        /// The categories of the latest extraction's document that have instances, with their number of instances
        /// </summary>
        public static Dictionary<Category, int> GetCategories()
        {
            var categories = new Dictionary<Category, int>();
            if (CurrentDocument == null)
                return categories;

            foreach (Element element in new FilteredElementCollector(CurrentDocument).OfClass(typeof(FamilyInstance)))
            {
                if (element.Category == null)
                    continue;

                Category category = categories.Keys.FirstOrDefault(match => match.Id == element.Category.Id);
                if (category == null)
                    categories.Add(element.Category, 1);
                else
                    categories[category]++;
            }

            return categories;
        }

        public static List<View> GetViews(Document doc)
        {
            return OpeningsDocument.GetViews(doc);
        }

        public List<Workset> GetWorksets(Document doc)
        {
            return new FilteredWorksetCollector(doc).OfKind(WorksetKind.UserWorkset).ToWorksets().ToList();
        }

        public List<Phase> GetPhases(Document doc)
        {
            return doc.Phases.Cast<Phase>().ToList();
        }

        /// <summary>
        /// The instances of the categories (by id) in the document
        /// </summary>
        public List<Element> GetAllElementsForCategoryIDs(Document doc, List<long> categoryIds)
        {
            var elements = new List<Element>();
            foreach (long categoryId in categoryIds)
            {
                elements.AddRange(new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).OfCategoryId(new ElementId(categoryId)).ToElements());
            }

            return elements;
        }
        #endregion
    }

    /// <summary>
    /// Progress shown while openings are extracted (the add-in's ExtractionProgress window)
    /// </summary>
    public interface IExtractionProgress
    {
        bool Cancelled { get; }

        void Step(string text);
    }
}
