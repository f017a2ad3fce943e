/*
 * Collects door and window openings from a Revit model into an XML-serializable document that
 * extends the lite OpeningsDocument with Revit-only state. Each constructor calls
 * InitializeDocument first. It then gathers candidate elements through one of the GetElements
 * overloads, which filter by named linked documents, export views and creation phase, and drop
 * duplicates by Id and UniqueId. Each element becomes an opening through ExtractOpening, which
 * tries the host document and then each linked document. The instance collectors also fill Groups,
 * keyed by Revit group GUID, and raise NumberDoorsFound once and DoorExtracted once per element.
 * Equality compares counts, type, version and openings matched by GUID.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.RevitAddIns;
using renrara.Revit.ObjectLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLibrary
{
    /// <summary>
    /// XmlSerializer reads and writes the root element under this name and namespace, so changing
    /// either changes the XML this type accepts and produces.
    /// </summary>
    [Serializable]
    [XmlRoot("ObjectLibrary.OpeningsDocument",
        Namespace = "http://app.ispec.example/ObjectLibrary.OpeningsDocument")]

    public class OpeningsDocument : ObjectLite.OpeningsDocument
    {
        #region Constructors
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; every other constructor chains
        /// to it.
        /// </summary>
        public OpeningsDocument() { }
        /// <summary>
        /// Collects openings only when getOpenings is true. It uses the static collector, which
        /// fills no Groups and raises no events; NumberOpenings is set from Openings.Count on
        /// either path.
        /// </summary>
        public OpeningsDocument(UIDocument doc, Project projDetails, bool getOpenings = false) : this()
        {
            InitializeDocument(doc, projDetails);

            if (getOpenings)
            {
                // Applies the same built-in door and window fallback that InitializeDocument
                // already applied to the shared Project object.
                if (this.ProjectDetails.DoorCategories.Count == 0 && this.ProjectDetails.WindowCategories.Count == 0)
                {
                    this.ProjectDetails.DoorCategories.Add((long)BuiltInCategory.OST_Doors);
                    this.ProjectDetails.WindowCategories.Add((long)BuiltInCategory.OST_Windows);
                }

                this.Openings = GetAllOpeningsInDocument(doc, projDetails);
            }
            this.NumberOpenings = this.Openings.Count;
        }
        public OpeningsDocument(UIDocument doc, Project projDetails, bool getDoors = true, bool getWindows = true) : this()
        {
            InitializeDocument(doc, projDetails);
            // Both flags false skips collection. The non-short-circuit | gives the same result as
            // || for two bools.
            if (getDoors | getWindows)
            {
                // This runs before any handler can be subscribed, so NumberDoorsFound and
                // DoorExtracted have no listeners here.
                this.Openings = GetOpeningsInDocumentWithRevitGroups(doc, projDetails, getDoors, getWindows);
            }
            this.NumberOpenings = this.Openings.Count;
        }
        /// <summary>
        /// Handlers are attached before collection starts so they receive the count and per-element
        /// progress raised during it.
        /// </summary>
        public OpeningsDocument(UIDocument doc, Project projDetails, EventHandler doorExtracted = null, EventHandler numberDoorsFound = null) : this()
        {
            InitializeDocument(doc, projDetails);
            if (doorExtracted != null)
            {
                this.DoorExtracted += doorExtracted;
            }

            if (numberDoorsFound != null)
            {
                this.NumberDoorsFound += numberDoorsFound;
            }

            // Categories come from the project's stored door and window category ids, converted
            // against this document.
            this.Openings = GetOpeningsInDocumentWithRevitGroups(doc, projDetails, RevitHelper.ConvertLongCategoriesToObject(projDetails, doc));
            this.NumberOpenings = this.Openings.Count;
        }
        /// <summary>
        /// Collects only the given categories; a null list skips collection and leaves Openings as
        /// the base type initialized it.
        /// </summary>
        public OpeningsDocument(UIDocument doc, Project projDetails, List<Category> categories, EventHandler doorExtracted = null, EventHandler numberDoorsFound = null) : this()
        {
            InitializeDocument(doc, projDetails);
            if (doorExtracted != null)
            {
                this.DoorExtracted += doorExtracted;
            }

            if (numberDoorsFound != null)
            {
                this.NumberDoorsFound += numberDoorsFound;
            }

            if (categories != null)
            {
                this.Openings = GetCategoryOpeningsInDocumentWithRevitGroups(doc, projDetails, categories);
            }
            this.NumberOpenings = this.Openings.Count;
        }
        /// <summary>
        /// Copies the nine persisted values from a lite document. RevitDocument and RevitProduct
        /// stay unset, so Is2022 cannot be read until RevitProduct is assigned.
        /// </summary>
        public OpeningsDocument(ObjectLite.OpeningsDocument baseDocument) : this()
        {
            this.Openings = baseDocument.Openings;
            this.ProjectDetails = baseDocument.ProjectDetails;
            this.CurrentDoorNumber = baseDocument.CurrentDoorNumber;
            this.DocumentDate = baseDocument.DocumentDate;
            this.DocumentID = baseDocument.DocumentID;
            this.DocumentType = baseDocument.DocumentType;
            this.Groups = baseDocument.Groups;
            this.NumberOpenings = baseDocument.NumberOpenings;
            this.Version = baseDocument.Version;
        }

        /// <summary>
        /// Builds a plain base-type instance from the same nine values, without RevitProduct or
        /// RevitDocument.
        /// </summary>
        public static ObjectLite.OpeningsDocument ExtractLiteDocument(OpeningsDocument document)
        {
            ObjectLite.OpeningsDocument returnValue = new ObjectLite.OpeningsDocument()
            {
                Openings = document.Openings,
                ProjectDetails = document.ProjectDetails,
                CurrentDoorNumber = document.CurrentDoorNumber,
                DocumentDate = document.DocumentDate,
                DocumentID = document.DocumentID,
                DocumentType = document.DocumentType,
                Groups = document.Groups,
                NumberOpenings = document.NumberOpenings,
                Version = document.Version
            };
            return returnValue;
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised once per element with the running counter boxed as the sender and null EventArgs,
        /// so handlers must cast sender to int.
        /// </summary>
        public event EventHandler DoorExtracted;
        /// <summary>
        /// Raised once before extraction with the element count boxed as the sender and null
        /// EventArgs.
        /// </summary>
        public event EventHandler NumberDoorsFound;
        #endregion

        #region Static Functions
        /// <summary>
        /// Gets all the openings based on the project settings
        /// </summary>
        /// <param name="doc">Revit document</param>
        /// <param name="projDetails">Project information</param>
        /// <param name="getDoors">Flag to get the elements for doors</param>
        /// <param name="getWindows">Flag to get the elements for windows</param>
        /// <returns>A list of elements of the necessary categories</returns>
        internal static List<Element> GetElements(UIDocument doc, Project projDetails, List<Document> documents, bool getDoors = true, bool getWindows = true)
        {
            // Flag-based collection. It starts from all host instances, adds instances from linked
            // documents whose Title appears in ExportDocuments, then restricts to export views,
            // then to the export phase, and finally removes duplicates.
            try
            {
                var categories = RevitHelper.ConvertLongCategoriesToObject(projDetails, doc, getDoors, getWindows);
                var foundItems = Helper.ListAllInstances(doc.Document, categories);
                // Replaces a null list with an empty one so the count checks below do not throw.
                if (documents == null)
                {
                    documents = new List<Document>();
                }

                if (projDetails.ExportDocuments.Count > 0)
                {
                    if (foundItems == null) { foundItems = new List<Element>(); }
                    // When the caller supplies no documents, every linked document is listed here.
                    // The list is reassigned locally, so the caller's list is not changed.
                    if (documents.Count == 0) { documents = Helper.ListAllLinkedDocuments(doc.Application, doc.Document); }

                    documents.ForEach(act =>
                    {
                        if (projDetails.ExportDocuments.Contains(act.Title))
                            foundItems.AddRange(Helper.ListAllInstances(act, categories));
                    });
                }

                // The view filter applies only when export view ids are configured.
                if (projDetails.ExportViewID.Count > 0)
                {
                    List<Element> tmpElements = new List<Element>();
                    foreach (long id in projDetails.ExportViewID)
                    {
                        int viewId = (int)id;
                        // The same numeric view id is queried in every listed document as well as
                        // in the host.
                        if (documents.Count > 0)
                        {
                            documents.ForEach(linkedDoc =>
                            {
                                tmpElements.AddRange(Helper.ListAllInstancesInView(linkedDoc, new ElementId(viewId), categories));
                            });
                        }
                        tmpElements.AddRange(Helper.ListAllInstancesInView(doc.Document, new ElementId(viewId), categories));
                    }

                    // Merges view results into the document results, skipping any UniqueId already
                    // present.
                    foreach (var element in tmpElements)
                    {
                        var hasMatch = foundItems.Find(match => match.UniqueId == element.UniqueId) != null;
                        if (!hasMatch)
                            foundItems.Add(element);
                    }

                    // Elements with no owner view (OwnerViewId -1) survive only if one of the
                    // export views returned them. View-specific elements survive only if their
                    // owner view is an export view. For example, a host door absent from every
                    // listed view is removed.
                    foundItems.RemoveAll(item => item.OwnerViewId.IntegerValue == -1 ? tmpElements.FindIndex(match => match.UniqueId == item.UniqueId) <= -1 : !projDetails.ExportViewID.Contains(item.OwnerViewId.IntegerValue));
                }

                // A phase id of 0 means no phase filter. Otherwise only elements that have phases
                // and were created in that exact phase are kept.
                if (projDetails.ExportPhaseID != 0)
                {
                    foundItems = foundItems.FindAll(check => check.HasPhases() && check.CreatedPhaseId.IntegerValue == projDetails.ExportPhaseID);
                }

                // Keeps the first element for each Id and case-insensitive UniqueId pair. Elements
                // from different documents that share an Id but differ in UniqueId are both kept.
                // The scan is quadratic in the element count.
                var hfItems = new List<Element>();
                foreach (var item in foundItems)
                {
                    var dup = hfItems.FindIndex(match => match.Id.IntegerValue == item.Id.IntegerValue && match.UniqueId.Equals(item.UniqueId, StringComparison.OrdinalIgnoreCase));
                    if (dup == -1)
                        hfItems.Add(item);
                }
                foundItems = hfItems;

                return foundItems;
            }
            catch (Exception ex)
            {
                // Any failure returns an empty list, which callers cannot tell apart from a model
                // with no openings.
                RevitLogger.Log("GetElements()", ex);
                return new List<Element>();
            }
        }

        /// <summary>
        /// Returns instances of the given categories from the listed documents whose Title is in
        /// ExportDocuments. It returns an empty list when no export documents are named; a null
        /// documents list throws inside the try and also yields an empty list.
        /// </summary>
        internal static List<Element> GetElementsFromLinkedDocuments(UIDocument doc, Project projDetails, List<Document> documents, List<Category> categories)
        {
            try
            {
                var returnList = new List<Element>();
                if (projDetails.ExportDocuments.Count == 0) return returnList;

                documents.ForEach(act =>
                {
                    if (projDetails.ExportDocuments.Contains(act.Title))
                        returnList.AddRange(Helper.ListAllInstances(act, categories));
                });

                return returnList;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("GetElementsFromLinkedDocuments()", ex);
                return new List<Element>();
            }
        }

        /// <summary>
        /// Unlike the method above, this ignores ExportDocuments and gathers instances from every
        /// listed document.
        /// </summary>
        internal static List<Element> GetAllElementsFromLinkedDocuments(UIDocument doc, Project projDetails, List<Document> documents, List<Category> categories)
        {
            try
            {
                var returnList = new List<Element>();
                documents.ForEach(act => returnList.AddRange(Helper.ListAllInstances(act, categories)));

                return returnList;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("GetAllElementsFromLinkedDocuments()", ex);
                return new List<Element>();
            }
        }

        /// <summary>
        /// Queries each export view id in the host and then in each non-null listed document. It
        /// keeps one element per UniqueId and applies the owner-view rule.
        /// </summary>
        internal static List<Element> GetElementsFromViews(UIDocument doc, Project projDetails, List<Document> documents, List<Category> categories)
        {
            try
            {
                var foundItems = new List<Element>();
                if (projDetails.ExportViewID.Count == 0) return foundItems;

                List<Element> tmpElements = new List<Element>();
                foreach (long id in projDetails.ExportViewID)
                {
                    int viewId = (int)id;
                    tmpElements.AddRange(Helper.ListAllInstancesInView(doc.Document, new ElementId(viewId), categories));
                    foreach (Document linkedDoc in documents)
                    {
                        if (linkedDoc != null)
                            tmpElements.AddRange(Helper.ListAllInstancesInView(linkedDoc, new ElementId(viewId), categories));
                    }
                }

                // First UniqueId wins, so an element that several views return is kept once.
                foreach (var element in tmpElements)
                {
                    var dup = foundItems.Find(match => match.UniqueId == element.UniqueId);
                    if (dup == null)
                        foundItems.Add(element);
                }

                // Every item here came from tmpElements, so the no-owner-view branch keeps them
                // all; only view-specific elements owned by a view outside ExportViewID are
                // removed.
                foundItems.RemoveAll(item =>
                {
                    if (item.OwnerViewId.IntegerValue == -1) // elements without a view
                        return tmpElements.FindIndex(match => match.UniqueId == item.UniqueId) <= -1;

                    return !projDetails.ExportViewID.Contains(item.OwnerViewId.IntegerValue);
                });

                return foundItems;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("GetElementsFromViews()", ex);
                return new List<Element>();
            }
        }

        /// <summary>
        /// Category-based collection that combines three filter modes. None set: all host
        /// instances. Documents only: named linked instances plus all host instances. Views set:
        /// view results without the whole host. Phase set: the prior results, or all host instances
        /// if there are none yet, filtered by CreatedPhaseId. For example, documents and phase with
        /// matches in the linked file give only the phased linked elements, with no host ones.
        /// </summary>
        internal static List<Element> GetElements(UIDocument doc, Project projDetails, List<Document> documents, List<Category> categories)
        {
            try
            {
                var foundItems = new List<Element>();
                bool byDocuments = false, byViews = false, byPhase = false, skipAll = false;

                if (projDetails.ExportDocuments != null && projDetails.ExportDocuments.Count > 0)
                {
                    // Fills in linked documents only when the caller gave none. The result is also
                    // used by the view query below.
                    if (documents == null || documents.Count == 0)
                    {
                        documents = Helper.ListAllLinkedDocuments(doc.Application, doc.Document);
                    }

                    foundItems.AddRange(GetElementsFromLinkedDocuments(doc, projDetails, documents, categories));
                    byDocuments = true;
                }

                if (projDetails.ExportViewID != null && projDetails.ExportViewID.Count > 0)
                {
                    // If documents is still null here, GetElementsFromViews fails inside its own
                    // catch and contributes nothing.
                    foundItems.AddRange(GetElementsFromViews(doc, projDetails, documents, categories));
                    byViews = true;
                }

                if (projDetails.ExportPhaseID != 0)
                {
                    byPhase = true;
                    // With a phase filter and nothing gathered yet, the phase is applied to all
                    // host instances.
                    if (foundItems.Count == 0)
                    {
                        foundItems = Helper.ListAllInstances(doc.Document, categories);
                    }

                    foundItems = foundItems.FindAll(check => check.HasPhases() && check.CreatedPhaseId.IntegerValue == projDetails.ExportPhaseID);
                }

                // skipAll stays false throughout, so host instances are added wholesale only when
                // neither views nor phase were used.
                if (skipAll == false && byViews == false && byPhase == false && byDocuments == false)
                {
                    foundItems.AddRange(Helper.ListAllInstances(doc.Document, categories));
                }
                else if (skipAll == false && byViews == false && byPhase == false && byDocuments == true)
                {
                    foundItems.AddRange(Helper.ListAllInstances(doc.Document, categories));
                }


                // Same Id plus case-insensitive UniqueId rule as the other overload, because the
                // host and view passes can return the same element twice.
                List<Element> workingElements = new List<Element>();
                foundItems.ForEach(item =>
                {
                    var dup = workingElements.FindIndex(match => match.Id.IntegerValue == item.Id.IntegerValue && match.UniqueId.Equals(item.UniqueId, StringComparison.OrdinalIgnoreCase));
                    if (dup == -1)
                        workingElements.Add(item);
                });
                foundItems = workingElements;

                return foundItems;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("GetElements()", ex);
                return new List<Element>();
            }
        }

        /// <summary>
        /// Returns the first non-null result of Opening.ExtractFromElement. It tries the host
        /// document first, then each listed document in order. A null item, no match or an
        /// exception yields null; exceptions are logged.
        /// </summary>
        internal static ObjectLite.Opening ExtractOpening(UIDocument doc, Project projDetails, List<Document> documents, Element item, bool is2022, int counter = 0)
        {
            try
            {
                if (item == null) return null;
                if (documents == null)
                {
                    documents = new List<Document>();
                }

                ObjectLite.Opening door = Opening.ExtractFromElement(doc.Document, item, projDetails, is2022, counter);

                if (door != null) return door;
                else if (documents.Count > 0)
                {
                    foreach (Document tmpDoc in documents)
                    {
                        door = Opening.ExtractFromElement(tmpDoc, item, projDetails, is2022, counter);
                        if (door != null) return door;
                    }
                }

                if (door == null) return null;

                return door;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("ExtractOpening()", ex);
            }
            return null;
        }

        /// <summary>
        /// Uses the flag overload with doors and windows both enabled. The counter starts at 1 and
        /// advances only for non-null elements, so DoorExtracted can repeat a value after a null
        /// entry. No Groups are filled.
        /// </summary>
        public static List<ObjectLite.Opening> GetAllOpeningsInDocument(UIDocument doc, Project projDetails, EventHandler doorExtracted = null, EventHandler numberDoorsFound = null)
        {
            try
            {
                var returnValue = new List<ObjectLite.Opening>();
                // If no installed product matches, DetermineRevitVersion returns null and reading
                // Version throws, which the catch turns into an empty list.
                var is2022 = DetermineRevitVersion(doc.Document).Version >= RevitVersion.Revit2022 ? true : false;
                var documents = Helper.ListAllLinkedDocuments(doc.Application, doc.Document);
                var elements = GetElements(doc, projDetails, documents);

                int counter = 1;
                // Reports the number of candidate elements, not the number of openings finally
                // extracted.
                if (numberDoorsFound != null)
                    numberDoorsFound(elements.Count, null);

                if (elements != null)
                {
                    foreach (var item in elements)
                    {
                        if (doorExtracted != null)
                            doorExtracted(counter, null);

                        if (item != null)
                        {
                            ObjectLite.Opening door = ExtractOpening(doc, projDetails, documents, item, is2022, counter);
                            if (door != null)
                                returnValue.Add(door);

                            counter++;
                        }
                    }
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("OpeningsDocument - GetAllOpeningsInDocument()", ex);
                return new List<ObjectLite.Opening>();
            }
        }

        /// <summary>
        /// Same loop as GetAllOpeningsInDocument, but the elements come from the category overload,
        /// so the views, documents and phase modes apply.
        /// </summary>
        public static List<ObjectLite.Opening> GetCategoryOpeningsInDocument(UIDocument doc, Project projDetails, List<Category> categories, EventHandler doorExtracted = null, EventHandler numberDoorsFound = null)
        {
            try
            {
                var is2022 = DetermineRevitVersion(doc.Document).Version >= RevitVersion.Revit2022 ? true : false;
                var returnValue = new List<ObjectLite.Opening>();
                var documents = Helper.ListAllLinkedDocuments(doc.Application, doc.Document);
                var elements = GetElements(doc, projDetails, documents, categories);

                int counter = 1;
                if (numberDoorsFound != null)
                    numberDoorsFound(elements.Count, null);

                if (elements != null)
                {
                    foreach (var item in elements)
                    {
                        if (doorExtracted != null)
                            doorExtracted(counter, null);

                        if (item != null)
                        {
                            ObjectLite.Opening door = ExtractOpening(doc, projDetails, documents, item, is2022, counter);
                            if (door != null)
                                returnValue.Add(door);

                            counter++;
                        }
                    }
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("OpeningsDocument - GetCategoryOpeningsInDocument()", ex);
                return new List<ObjectLite.Opening>();
            }
        }

        /// <summary>
        /// Same extraction without progress events, using the door and window flags.
        /// </summary>
        public static List<ObjectLite.Opening> GetOpeningsInDocument(UIDocument doc, Project projDetails, bool getDoors = true, bool getWindows = true)
        {
            try
            {
                var returnValue = new List<ObjectLite.Opening>();

                var is2022 = DetermineRevitVersion(doc.Document).Version >= RevitVersion.Revit2022 ? true : false;
                var documents = Helper.ListAllLinkedDocuments(doc.Application, doc.Document);
                var elements = GetElements(doc, projDetails, documents, getDoors, getWindows);

                int counter = 1;
                if (elements != null)
                {
                    foreach (var item in elements)
                    {
                        if (item != null)
                        {
                            ObjectLite.Opening door = ExtractOpening(doc, projDetails, documents, item, is2022, counter);
                            if (door != null)
                                returnValue.Add(door);

                            counter++;
                        }
                    }
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("OpeningsDocument - GetOpeningsInDocument()", ex);
                return new List<ObjectLite.Opening>();
            }
        }

        /// <summary>
        /// Finds the installed Revit product whose name matches the running application's
        /// VersionNumber once "Revit" and all spaces are removed. For a name such as "Revit 2022",
        /// the comparison string becomes "2022". Returns null when no installed product matches.
        /// </summary>
        public static RevitProduct DetermineRevitVersion(Document doc)
        {
            var productList = RevitProductUtility.GetAllInstalledRevitProducts();
            var idx = productList.FindIndex(match => match.Product == ProductType.Revit && match.Name.Replace(match.Product.ToString(), "").Replace(" ", "").Equals(doc.Application.VersionNumber));
            if (idx > -1)
            {
                return productList[idx];
            }

            return null;
        }
        #endregion

        #region Functions
        /// <summary>
        /// Resets the document state. It mutates the caller's Project by adding the built-in door
        /// and window categories when both category lists are empty.
        /// </summary>
        private void InitializeDocument(UIDocument doc, Project projDetails)
        {
            RevitDocument = doc;
            this.ProjectDetails = projDetails;
            this.NumberOpenings = 0;
            this.DocumentDate = DateTime.Now;
            RevitProduct = DetermineRevitVersion(doc.Document);

            if (this.ProjectDetails.DoorCategories.Count == 0 && this.ProjectDetails.WindowCategories.Count == 0)
            {
                this.ProjectDetails.DoorCategories.Add((long)BuiltInCategory.OST_Doors);
                this.ProjectDetails.WindowCategories.Add((long)BuiltInCategory.OST_Windows);
            }
        }

        /// <summary>
        /// Lists the Openings in the Revit document
        /// </summary>
        public List<ObjectLite.Opening> GetCategoryOpeningsInDocumentWithRevitGroups(UIDocument doc, Project projDetails, List<Category> categories)
        {
            // Clears Groups and then registers one group per distinct GroupId before extraction.
            // Every non-null extracted opening is returned; it also goes into its group's list
            // unless it is view-owned and already in an export view.
            try
            {
                // Refreshes RevitProduct, so a null match throws on Version and the whole call
                // returns an empty list.
                RevitProduct = DetermineRevitVersion(doc.Document);
                var is2022 = RevitProduct.Version >= RevitVersion.Revit2022 ? true : false;
                List<ObjectLite.Opening> returnValue = new List<ObjectLite.Opening>();
                var documents = Helper.ListAllLinkedDocuments(doc.Application, doc.Document);
                var elements = GetElements(doc, projDetails, documents, categories);

                int counter = 0;
                if (elements == null)
                {
                    return returnValue;
                }
                // This is the candidate count. The constructor later overwrites NumberOpenings
                // with Openings.Count.
                NumberOpenings = elements.Count;
                if (NumberDoorsFound != null)
                    NumberDoorsFound(NumberOpenings, null);

                // Only this collector clears Groups; the other instance collectors add to whatever
                // is already there.
                Groups.Clear();
                // GroupComparer keeps one element per GroupId, so all ungrouped elements (GroupId
                // -1) collapse into one representative. Elements with a null GroupId never compare
                // equal and are all kept.
                var clean = new List<Element>(elements.Distinct(new GroupComparer()));
                Dictionary<long, string> groupLookup = new Dictionary<long, string>();

                // Ungrouped openings are keyed by an empty GUID, and their ElementID of -1 matches
                // the GroupId value of ungrouped elements in groupLookup.
                var noGroup = new BaseElement() { ElementID = -1, GUID = String.Empty, Name = "No Group" };

                foreach (var el in clean)
                {
                    if (el != null && el.GroupId != null)
                    {
                        // The no-group bucket is registered once. groupLookup maps the group's
                        // element id to the GUID key used in Groups.
                        if (el.GroupId.IntegerValue == -1 && !Groups.ContainsKey(noGroup.GUID))
                        {
                            Groups.Add(noGroup.GUID, new List<ObjectLite.Opening>());
                            groupLookup.Add(noGroup.ElementID, noGroup.GUID);
                        }
                        else
                        {
                            renrara.Revit.ObjectLite.BaseElement tmpEl = RevitHelper.CreateBaseElement(doc.Document.GetElement(el.GroupId));
                            // Groups whose base element has an empty or null GUID, or whose GUID
                            // is already registered, get no bucket, so their openings stay
                            // ungrouped.
                            if (tmpEl != null && !string.IsNullOrEmpty(tmpEl.GUID) && !Groups.ContainsKey(tmpEl.GUID))
                            {
                                Groups.Add(tmpEl.GUID, new List<ObjectLite.Opening>());
                                groupLookup.Add(tmpEl.ElementID, tmpEl.GUID);
                            }
                        }
                    }
                }

                // The counter is 1-based, and the finally block advances it for every index,
                // including skipped ones.
                counter = 1;

                var documentViews = new List<View>();
                // Views are gathered only when hidden openings must be flagged or export views are
                // set, because checking every element against every view costs one IsHidden call
                // per view.
                if (projDetails.ExcludeHiddenOpenings || projDetails.ExportViewID.Count > 0)
                {
                    documentViews = GetViews(doc.Document);
                    RevitLogger.Log($"There are {documentViews.Count} views in the project.");
                }

                for (int i = 0; i < elements.Count; i++)
                {
                    // Fires before the null check, so handlers see each index, including null
                    // entries.
                    DoorExtracted?.Invoke(counter, null);

                    // This try only guarantees the counter advance. An exception for one element
                    // reaches the outer catch and discards all openings gathered so far.
                    try
                    {
                        if (elements[i] == null)
                        {
                            continue;
                        }
                        
                        var door = ExtractOpening(doc, projDetails, documents, elements[i], is2022, counter);
                        if (door == null) continue;

                        // Hidden openings are still returned. The flag is set when the element is
                        // hidden in at least one valid non-template 3D, plan or section view.
                        if (projDetails.ExcludeHiddenOpenings)
                        {
                            foreach(var documentView in documentViews)
                            {
                                if (documentView != null && documentView.IsValidObject && elements[i].IsHidden(documentView))
                                {
                                    door.IsHidden = true;
                                }
                            }
                        }
                        else if (projDetails.ExportViewID != null && projDetails.ExportViewID.Count > 0)
                        {
                            var parameter = elements[i].LookupParameter("ViewId");
                            // Openings owned by an export view are added here and skip the group
                            // assignment; all others are added at the next step.
                            if (projDetails.ExportViewID.Contains(elements[i].OwnerViewId.IntegerValue))
                            {
                                returnValue.Add(door);
                                continue;
                            }
                        }

                        returnValue.Add(door);

                        // The int GroupId value widens to the long dictionary key. Both lookups
                        // must succeed, because groups with an empty GUID were never registered.
                        if (groupLookup.ContainsKey(elements[i].GroupId.IntegerValue) && Groups.ContainsKey(groupLookup[elements[i].GroupId.IntegerValue]))
                        {
                            Groups[groupLookup[elements[i].GroupId.IntegerValue]].Add(door);
                        }
                    }
                    finally
                    {
                        counter++;
                    }
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("OpeningsDocument - GetCategoryOpeningsInDocumentWithRevitGroups()", ex);
                return new List<ObjectLite.Opening>();
            }
        }

        /// <summary>
        /// Returns non-template 3D, plan and section views. Any failure yields an empty list
        /// without logging.
        /// </summary>
        public static List<View> GetViews(Document doc)
        {
            try
            {
                var viewClasses = new System.Collections.Generic.List<Type>() { typeof(View3D), typeof(ViewPlan), typeof(ViewSection) };
                var multiFilter = new ElementMulticlassFilter(viewClasses);
                var collector = new FilteredElementCollector(doc).WherePasses(multiFilter).Cast<View>().ToList();

                return collector.Where(v => v.IsTemplate == false).ToList();
            }
            catch
            {
                return new List<View>();
            }
        }

        /// <summary>
        /// Counts host instances and, when export documents are named, matching linked instances,
        /// with duplicates removed. No view or phase filter is applied, so the count can exceed
        /// what GetElements returns.
        /// </summary>
        public static int GetNumberOpeningsInProject(UIDocument doc, Project projDetails, bool getDoors = true, bool getWindows = true)
        {
            var cats = RevitHelper.ConvertLongCategoriesToObject(projDetails, doc, getDoors, getWindows);
            var foundItems = Helper.ListAllInstances(doc.Document, cats);
            // With no export documents, the raw host count is returned without the duplicate pass.
            if (projDetails.ExportDocuments.Count == 0)
                return foundItems.Count;

            if (projDetails.ExportDocuments.Count > 0)
            {
                if (foundItems == null) { foundItems = new List<Element>(); }

                List<Document> documents = Helper.ListAllLinkedDocuments(doc.Application, doc.Document);
                documents.ForEach(act =>
                {
                    if (projDetails.ExportDocuments.Contains(act.Title))
                        foundItems.AddRange(Helper.ListAllInstances(act, cats));
                });
            }

            List<Element> workingElements = new List<Element>();
            foundItems.ForEach(item =>
            {
                var dup = workingElements.FindIndex(match => match.Id.IntegerValue == item.Id.IntegerValue && match.UniqueId.Equals(item.UniqueId, StringComparison.OrdinalIgnoreCase));
                if (dup == -1)
                    workingElements.Add(item);
            });

            return workingElements.Count;
        }

        /// <summary>
        /// Category-based collector that builds groups per element instead of registering them
        /// first. The counter starts at 0 here, so DoorExtracted and ExtractOpening see values 0 to
        /// n-1, not 1 to n as in the other collectors.
        /// </summary>
        public List<ObjectLite.Opening> GetOpeningsInDocumentWithRevitGroups(UIDocument doc, Project projDetails, List<Category> cats)
        {
            try
            {
                RevitProduct = DetermineRevitVersion(doc.Document);
                var is2022 = RevitProduct.Version >= RevitVersion.Revit2022 ? true : false;
                List<ObjectLite.Opening> returnValue = new List<ObjectLite.Opening>();
                var documents = Helper.ListAllLinkedDocuments(doc.Application, doc.Document);
                var elements = GetElements(doc, projDetails, documents, cats);

                int counter = 0;
                if (elements == null)
                {
                    return returnValue;
                }
                NumberOpenings = elements.Count;
                if (NumberDoorsFound != null)
                    NumberDoorsFound(NumberOpenings, null);

                renrara.Revit.ObjectLite.BaseElement noGroup = new ObjectLite.BaseElement("No Group", -1, string.Empty);

                foreach (var el in elements)
                {
                    DoorExtracted?.Invoke(counter, null);

                    try
                    {
                        if (el == null)
                        {
                            continue;
                        }
                        // The group lookup runs before extraction and has no inner catch, so a
                        // failure here aborts the whole method through the outer catch.
                        renrara.Revit.ObjectLite.BaseElement tmpEl = RevitHelper.CreateBaseElement(doc.Document.GetElement(el.GroupId));
                        ObjectLite.Opening door = ExtractOpening(doc, projDetails, documents, el, is2022, counter);
                        if (door == null) continue;
                        returnValue.Add(door);

                        // Any non-null GUID, including an empty one, is used as a group key; only
                        // a null result or null GUID falls through to the no-group bucket.
                        if (tmpEl != null && tmpEl.GUID != null)
                        {
                            if (!Groups.ContainsKey(tmpEl.GUID))
                            {
                                Groups.Add(tmpEl.GUID, new List<ObjectLite.Opening>());
                            }
                            Groups[tmpEl.GUID].Add(door);
                            continue;
                        }

                        if (!Groups.ContainsKey(noGroup.GUID))
                        {
                            Groups.Add(noGroup.GUID, new List<ObjectLite.Opening>());
                        }

                        Groups[noGroup.GUID].Add(door);
                    }
                    finally
                    {
                        counter++;
                    }
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("OpeningsDocument - GetOpeningsInDocument()", ex);
                return new List<ObjectLite.Opening>();
            }
        }

        /// <summary>
        /// Flag-based collector with groups. Unlike the category version, group lookup errors are
        /// caught per element. The opening is then already in the returned list but is placed in no
        /// group.
        /// </summary>
        public List<ObjectLite.Opening> GetOpeningsInDocumentWithRevitGroups(UIDocument doc, Project projDetails, bool getDoors = true, bool getWindows = true)
        {
            try
            {
                RevitProduct = DetermineRevitVersion(doc.Document);
                var is2022 = RevitProduct.Version >= RevitVersion.Revit2022 ? true : false;
                List<ObjectLite.Opening> returnValue = new List<ObjectLite.Opening>();
                var documents = Helper.ListAllLinkedDocuments(doc.Application, doc.Document);
                var elements = GetElements(doc, projDetails, documents, getDoors, getWindows);

                // The counter is 1-based here, matching
                // GetCategoryOpeningsInDocumentWithRevitGroups.
                int counter = 1;
                if (elements == null)
                {
                    return returnValue;
                }
                NumberOpenings = elements.Count;
                if (NumberDoorsFound != null)
                    NumberDoorsFound(NumberOpenings, null);

                ObjectLite.BaseElement noGroup = new ObjectLite.BaseElement()
                {
                    ElementID = -1,
                    GUID = string.Empty,
                    Name = "No Group"
                };

                foreach (var el in elements)
                {
                    DoorExtracted?.Invoke(counter, null);

                    try
                    {
                        if (el == null)
                        {
                            continue;
                        }

                        ObjectLite.Opening door = ExtractOpening(doc, projDetails, documents, el, is2022, counter);
                        if (door == null) continue;
                        returnValue.Add(door);

                        // The opening was added to returnValue before this block, so a group
                        // failure only drops it from Groups.
                        try
                        {
                            renrara.Revit.ObjectLite.BaseElement tmpEl = RevitHelper.CreateBaseElement(doc.Document.GetElement(el.GroupId));
                            if (tmpEl != null && tmpEl.GUID != null)
                            {
                                if (!Groups.ContainsKey(tmpEl.GUID))
                                {
                                    Groups.Add(tmpEl.GUID, new List<ObjectLite.Opening>());
                                }
                                Groups[tmpEl.GUID].Add(door);
                            }
                            else
                            {
                                if (!Groups.ContainsKey(noGroup.GUID))
                                {
                                    Groups.Add(noGroup.GUID, new List<ObjectLite.Opening>());
                                }

                                Groups[noGroup.GUID].Add(door);
                            }
                        }
                        catch (Exception ex)
                        {
                            RevitLogger.Log("Error extracting group info", ex);
                        }
                    }
                    finally
                    {
                        counter++;
                    }
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("OpeningsDocument - GetOpeningsInDocument()", ex);
                return new List<ObjectLite.Opening>();
            }
        }

        /// <summary>
        /// Filters the already collected Openings by exact category name; an empty category list
        /// returns an empty list, and a null one is caught and also returns an empty list.
        /// </summary>
        public List<ObjectLite.Opening> GetOpenings(List<Category> categories, Project project)
        {
            try
            {
                List<ObjectLite.Opening> returnList = new List<ObjectLite.Opening>();
                List<string> categoryNames = new List<string>();
                foreach (var category in categories)
                {
                    categoryNames.Add(category.Name);
                }

                foreach (var item in this.Openings)
                {
                    if (categoryNames.Contains(item.Category))
                    {
                        returnList.Add(item);
                    }
                }

                return returnList;
            }
            catch (Exception ex)
            {
                RevitLogger.Log("OpeningsDocument - GetOpenings()", ex);
                return new List<ObjectLite.Opening>();
            }
        }
        #endregion

        #region Comparison Operators
        /// <summary>
        /// Content equality: the same reference is equal, a single null is unequal, and otherwise
        /// the counts, DocumentType and Version must match. Then every opening in newDoc must find
        /// a match in currentDoc by GUID that also compares equal.
        /// </summary>
        public static bool operator ==(OpeningsDocument currentDoc, OpeningsDocument newDoc)
        {
            if (ReferenceEquals(currentDoc, newDoc))
            {
                return true;
            }

            if (ReferenceEquals(currentDoc, null) || ReferenceEquals(newDoc, null))
            {
                return false;
            }

            bool returnValue = true;
            try
            {
                if (currentDoc.NumberOpenings != newDoc.NumberOpenings) return false;
                if (currentDoc.Openings.Count != newDoc.Openings.Count) return false;
                if (currentDoc.DocumentType != newDoc.DocumentType) return false;
                if (currentDoc.Version != newDoc.Version) return false;

                renrara.Revit.ObjectLite.Opening foundOpening = null;
                // The explicit loop type casts each element to this namespace's Opening. An
                // element of another type throws, which the catch turns into false.
                foreach (Opening checkOpening in newDoc.Openings)
                {
                    // Find returns the first GUID match, so duplicate GUIDs in currentDoc are not
                    // paired one to one; matching only runs from newDoc into currentDoc.
                    foundOpening = currentDoc.Openings.Find(x => x.GUID == checkOpening.GUID);
                    if (foundOpening == null) return false;

                    returnValue &= foundOpening == (ObjectLite.Opening)checkOpening;

                    // Shortcircut
                    if (!returnValue) return returnValue;
                }
            }
            catch
            {
                return false;
            }

            return returnValue;
        }

        public static bool operator !=(OpeningsDocument currentDoc, OpeningsDocument newDoc) => !(currentDoc == newDoc);

        /// <summary>
        /// True only when base.Equals and Helper.Compare both agree; any object that is not an
        /// OpeningsDocument gives false. This differs from ==, which does its own comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            OpeningsDocument objDoc = obj as OpeningsDocument;
            if (ReferenceEquals(objDoc, null)) return false;

            return (base.Equals(obj) && Helper.Compare(this, objDoc));
        }

        public bool Equals(OpeningsDocument b)
        {
            return base.Equals(b) && Helper.Compare(this, b);
        }

        /// <summary>
        /// Returns the base hash, so two documents that Equals treats as equal hash alike only if
        /// the base hash agrees.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

        /// <summary>
        /// Treats elements as equal when their GroupId values match. A null element or a null
        /// GroupId never equals anything, not even itself.
        /// </summary>
        class GroupComparer : IEqualityComparer<Element>
        {

            public bool Equals(Element x, Element y)
            {
                if (x == null) return false;
                if (y == null) return false;
                if (x.GroupId == null) return false;
                if (y.GroupId == null) return false;

                return x.GroupId.IntegerValue == y.GroupId.IntegerValue;
            }

            /// <summary>
            /// Distinct calls Equals only for items whose hash codes match, so merging relies on
            /// GroupId.GetHashCode agreeing for equal ids.
            /// </summary>
            public int GetHashCode(Element obj)
            {
                if (obj == null) return -1;
                if (obj.GroupId == null) return 0;

                return obj.GroupId.GetHashCode();
            }

        }

        #region Properties
        /// <summary>
        /// Excluded from XML because it describes the local installation, not the model.
        /// </summary>
        [XmlIgnore]
        public RevitProduct RevitProduct { get; set; }

        /// <summary>
        /// Throws if RevitProduct is null, for example after the copy constructor or when no
        /// installed product matched.
        /// </summary>
        [XmlIgnore]
        public bool Is2022 => RevitProduct.Version >= RevitVersion.Revit2022 ? true : false;

        /// <summary>
        /// The live Revit document is never serialized and is set only by InitializeDocument.
        /// </summary>
        [XmlIgnore]
        public UIDocument RevitDocument { get; set; }
        #endregion
    }
}
