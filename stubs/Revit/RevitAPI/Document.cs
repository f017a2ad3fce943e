// Stands in for Revit's RevitAPI.dll: the application, documents, collectors and transactions.
// A Document holds its elements in memory; it is read from and written to the stand-in's model file (ModelFile.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        private readonly List<Document> documents = new List<Document>();

        /// <summary>The version comes from REVIT_STANDIN_SUBVERSION (e.g. "2025.4"), else REVIT_STANDIN_VERSION, else 2025.</summary>
        public Application() : this(null) { }

        public Application(string subVersionNumber)
        {
            subVersionNumber = subVersionNumber ?? Environment.GetEnvironmentVariable("REVIT_STANDIN_SUBVERSION");
            if (string.IsNullOrEmpty(subVersionNumber))
                subVersionNumber = (Environment.GetEnvironmentVariable("REVIT_STANDIN_VERSION") ?? "2025") + ".0";
            SubVersionNumber = subVersionNumber;
            VersionNumber = subVersionNumber.Split('.')[0];
        }

        public string VersionNumber { get; private set; }
        public string SubVersionNumber { get; private set; }
        public string SharedParametersFilename { get; set; } = string.Empty;
        public DocumentSet Documents { get { return new DocumentSet(documents); } }

        /// <summary>Opens a model file of the stand-in; linked models it names are opened as well.</summary>
        public Document OpenDocumentFile(string modelPath)
        {
            var doc = ModelFile.Load(this, Path.GetFullPath(modelPath));
            documents.Add(doc);
            foreach (var linkType in doc.elements.Values.OfType<RevitLinkType>().ToList())
            {
                var linkPath = linkType.Get("path");
                if (string.IsNullOrEmpty(linkPath)) continue;
                linkPath = Path.Combine(Path.GetDirectoryName(doc.PathName), linkPath);
                if (File.Exists(linkPath) && !documents.Any(d => d.PathName == Path.GetFullPath(linkPath)))
                {
                    var linked = ModelFile.Load(this, Path.GetFullPath(linkPath));
                    linked.IsLinked = true;
                    documents.Add(linked);
                }
            }
            return doc;
        }

        /// <summary>The shared parameter file named by SharedParametersFilename; null when there is none (as in Revit).</summary>
        public DefinitionFile OpenSharedParameterFile()
        {
            if (string.IsNullOrEmpty(SharedParametersFilename) || !File.Exists(SharedParametersFilename)) return null;
            return new DefinitionFile(SharedParametersFilename);
        }

    }

    public class ControlledApplication
    {
        private readonly Application app;
        public ControlledApplication(Application application) { app = application; }
        public string VersionNumber { get { return app.VersionNumber; } }
        public string SubVersionNumber { get { return app.SubVersionNumber; } }
        public string SharedParametersFilename { get { return app.SharedParametersFilename; } set { app.SharedParametersFilename = value; } }
    }
}

namespace Autodesk.Revit.DB
{
    using Application = Autodesk.Revit.ApplicationServices.Application;

    public class DocumentSet : IEnumerable
    {
        private readonly List<Document> items;
        internal DocumentSet(IEnumerable<Document> docs) { items = docs.ToList(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Document
    {
        internal readonly SortedDictionary<long, Element> elements = new SortedDictionary<long, Element>();
        internal readonly List<Workset> worksets = new List<Workset>();
        internal readonly Dictionary<string, KeyValuePair<InternalDefinition, ElementId>> familyDefinitions = new Dictionary<string, KeyValuePair<InternalDefinition, ElementId>>();
        private readonly Dictionary<BuiltInCategory, Category> categories = new Dictionary<BuiltInCategory, Category>();
        private long lastId = 100000;
        internal Transaction OpenTransaction;
        internal readonly List<SubTransaction> OpenSubTransactions = new List<SubTransaction>();

        internal Document(Application app, string path)
        {
            Application = app;
            PathName = path ?? string.Empty;
            Title = string.IsNullOrEmpty(path) ? "Project1" : Path.GetFileNameWithoutExtension(path);
            ParameterBindings = new BindingMap(this);
        }

        public Application Application { get; private set; }
        public string Title { get; internal set; }
        public string PathName { get; private set; }
        public bool IsLinked { get; internal set; }
        public bool IsReadOnly { get { return false; } }
        internal bool IsModified { get; set; }

        /// <summary>True only while a transaction is open on this document.</summary>
        public bool IsModifiable { get { return OpenTransaction != null; } }
        public BindingMap ParameterBindings { get; private set; }
        public Settings Settings { get { return new Settings(this); } }
        public ProjectInfo ProjectInformation { get { return elements.Values.OfType<ProjectInfo>().FirstOrDefault(); } }
        public PhaseArray Phases { get { return new PhaseArray(elements.Values.OfType<Phase>()); } }

        internal ElementId activeViewId = ElementId.InvalidElementId;
        public View ActiveView { get { return GetElement(activeViewId) as View; } }

        public Element GetElement(ElementId id)
        {
            Element e;
            return id != null && elements.TryGetValue(id.Value, out e) ? e : null;
        }

        public Element GetElement(string uniqueId)
        {
            return string.IsNullOrEmpty(uniqueId) ? null : elements.Values.FirstOrDefault(e => e.UniqueId == uniqueId);
        }

        /// <summary>Deletes the element and what depends on it (the elements a view owns, hosted instances, viewports of a view).</summary>
        public ICollection<ElementId> Delete(ElementId elementId)
        {
            CheckModifiable();
            var e = GetElement(elementId);
            if (e == null) throw new ArgumentException("The element " + elementId + " is not in the document.");
            var deleted = new List<ElementId>();
            DeleteWithDependents(e, deleted);
            return deleted;
        }

        private void DeleteWithDependents(Element e, List<ElementId> deleted)
        {
            if (!elements.Remove(e.Id.Value)) return;
            deleted.Add(e.Id);
            if (activeViewId == e.Id) activeViewId = ElementId.InvalidElementId;
            foreach (var dependent in elements.Values.Where(x => x.OwnerViewId == e.Id || x.GetId("hostId") == e.Id || x.GetId("viewId") == e.Id).ToList())
                DeleteWithDependents(dependent, deleted);
            e.Doc = null;
        }

        public void Regenerate() { }

        /// <summary>Prints the sheets to PDF: one page per sheet, page size from the sheet's title block (864 pt per foot).</summary>
        public bool Export(string folder, IList<ElementId> viewIds, PDFExportOptions options)
        {
            var sheets = viewIds.Select(GetElement).OfType<View>().ToList();
            if (sheets.Count == 0) return false;
            Directory.CreateDirectory(folder);
            if (options.Combine)
            {
                PdfWriter.Write(Path.Combine(folder, (string.IsNullOrEmpty(options.FileName) ? Title : options.FileName) + ".pdf"), sheets);
            }
            else
            {
                foreach (var v in sheets)
                {
                    var sheet = v as ViewSheet;
                    var name = sheet != null ? sheet.SheetNumber + " - " + sheet.Name : v.Name;
                    PdfWriter.Write(Path.Combine(folder, name + ".pdf"), new List<View> { v });
                }
            }
            return true;
        }

        /// <summary>Writes the model to its file.</summary>
        public void Save()
        {
            if (string.IsNullOrEmpty(PathName)) throw new InvalidOperationException("The document has never been saved; use SaveAs.");
            if (IsModifiable) throw new InvalidOperationException("The document cannot be saved while a transaction is open.");
            ModelFile.Save(this, PathName);
            IsModified = false;
        }

        public void SaveAs(string filepath)
        {
            if (IsModifiable) throw new InvalidOperationException("The document cannot be saved while a transaction is open.");
            PathName = Path.GetFullPath(filepath);
            Title = Path.GetFileNameWithoutExtension(filepath);
            ModelFile.Save(this, PathName);
            IsModified = false;
        }

        // ---- the stand-in's bookkeeping -------------------------------------------------------------------------
        internal void CheckModifiable()
        {
            if (!IsModifiable)
                throw new InvalidOperationException("Attempt to modify the model outside of transaction.");
        }

        internal ElementId NewId() { return new ElementId(++lastId); }

        internal void NoteId(long id) { if (id > lastId) lastId = id; }

        internal bool Contains(Element e)
        {
            Element found;
            return e.Id != null && elements.TryGetValue(e.Id.Value, out found) && ReferenceEquals(found, e);
        }

        internal Category GetCategory(BuiltInCategory bic)
        {
            if (bic == BuiltInCategory.INVALID) return null;
            Category c;
            if (!categories.TryGetValue(bic, out c))
            {
                c = new Category(bic);
                categories[bic] = c;
            }
            return c;
        }

        internal IEnumerable<Category> AllCategories()
        {
            return Enum.GetValues(typeof(BuiltInCategory)).Cast<BuiltInCategory>()
                .Where(b => b != BuiltInCategory.INVALID).Select(GetCategory);
        }

        /// <summary>Adds an element made by an API call: new id and unique id, bound parameters of its category.</summary>
        internal T AddNew<T>(T e, BuiltInCategory category = BuiltInCategory.INVALID) where T : Element
        {
            e.Doc = this;
            e.Id = NewId();
            e.UniqueId = Guid.NewGuid().ToString() + "-" + e.Id.Value.ToString("x8");
            if (category != BuiltInCategory.INVALID) e.categoryId = category;
            elements[e.Id.Value] = e;
            ParameterBindings.ApplyTo(e);
            IsModified = true;
            return e;
        }

        /// <summary>A copy of the element (its values, parameters and entities) as a new element.</summary>
        internal Element CopyOf(Element source)
        {
            var copy = (Element)Activator.CreateInstance(source.GetType(), true);
            copy.name = source.name;
            foreach (var kv in source.data) copy.data[kv.Key] = kv.Value;
            foreach (var p in source.parameters) copy.AddParameter(p.Definition, p.Id, p.value);
            foreach (var kv in source.entities) copy.entities[kv.Key] = kv.Value.Copy();
            return AddNew(copy, source.categoryId);
        }

        internal Element Add(Element e)
        {
            e.Doc = this;
            NoteId(e.Id.Value);
            elements[e.Id.Value] = e;
            return e;
        }
    }

    public abstract class ElementFilter
    {
        internal abstract bool Passes(Element e);
    }

    public class ElementClassFilter : ElementFilter
    {
        private readonly Type type;
        public ElementClassFilter(Type type) { this.type = type; }
        internal override bool Passes(Element e) { return type.IsInstanceOfType(e); }
    }

    public class ElementMulticlassFilter : ElementFilter
    {
        private readonly List<Type> types;
        public ElementMulticlassFilter(IList<Type> types) { this.types = types.ToList(); }
        internal override bool Passes(Element e) { return types.Any(t => t.IsInstanceOfType(e)); }
    }

    /// <summary>
    /// Collects a document's elements; each call narrows the same collector (as in Revit).
    /// With a view: the elements the view owns, plus, for plans and 3D/section views, the model elements shown in it
    /// (a plan shows the model elements of its level), less those hidden in the view.
    /// With a view and a link instance: the linked model's elements shown in the host view.
    /// </summary>
    public class FilteredElementCollector : IEnumerable<Element>
    {
        private readonly Document doc;
        private readonly ElementId viewId;
        private readonly ElementId linkId;
        private readonly List<Func<Element, bool>> filters = new List<Func<Element, bool>>();

        public FilteredElementCollector(Document document) { doc = document; }

        public FilteredElementCollector(Document document, ElementId viewId)
        {
            if (!(document.GetElement(viewId) is View)) throw new ArgumentException("viewId is not a view.");
            doc = document;
            this.viewId = viewId;
        }

        public FilteredElementCollector(Document hostDocument, ElementId viewId, ElementId linkId) : this(hostDocument, viewId)
        {
            if (!(hostDocument.GetElement(linkId) is RevitLinkInstance)) throw new ArgumentException("linkId is not a link instance.");
            this.linkId = linkId;
        }

        public FilteredElementCollector OfClass(Type type) { filters.Add(type.IsInstanceOfType); return this; }
        public FilteredElementCollector OfCategory(BuiltInCategory category) { return OfCategoryId(new ElementId(category)); }
        public FilteredElementCollector OfCategoryId(ElementId categoryId) { filters.Add(e => e.Category != null && e.Category.Id == categoryId); return this; }
        public FilteredElementCollector WhereElementIsElementType() { filters.Add(e => e.IsElementType); return this; }
        public FilteredElementCollector WhereElementIsNotElementType() { filters.Add(e => !e.IsElementType); return this; }
        public FilteredElementCollector WherePasses(ElementFilter filter) { filters.Add(filter.Passes); return this; }

        public IList<Element> ToElements() { return Collect().ToList(); }
        public ICollection<ElementId> ToElementIds() { return Collect().Select(e => e.Id).ToList(); }
        public Element FirstElement() { return Collect().FirstOrDefault(); }
        public ElementId FirstElementId() { var e = FirstElement(); return e == null ? ElementId.InvalidElementId : e.Id; }
        public IEnumerator<Element> GetEnumerator() { return Collect().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        private IEnumerable<Element> Collect()
        {
            IEnumerable<Element> source;
            if (linkId != null)
            {
                var view = (View)doc.GetElement(viewId);
                var linked = ((RevitLinkInstance)doc.GetElement(linkId)).GetLinkDocument();
                if (linked == null) return Enumerable.Empty<Element>();
                var plan = view as ViewPlan;
                string levelName = plan != null && plan.GenLevel != null ? plan.GenLevel.Name : null;
                source = linked.elements.Values.Where(e => View.IsModelElement(e)
                    && (levelName == null || (linked.GetElement(e.LevelId) as Level)?.Name == levelName));
            }
            else if (viewId != null)
            {
                var view = (View)doc.GetElement(viewId);
                source = doc.elements.Values.Where(view.Shows);
            }
            else
            {
                source = doc.elements.Values;
            }
            return source.Where(e => filters.All(f => f(e))).ToList();
        }
    }

    public class Transaction : IDisposable
    {
        private readonly Document doc;
        private XElement snapshot;
        private TransactionStatus status = TransactionStatus.Uninitialized;

        public Transaction(Document document) : this(document, null) { }
        public Transaction(Document document, string name) { doc = document; Name = name; }

        public string Name { get; private set; }
        public TransactionStatus Start(string transactionName) { Name = transactionName; return Start(); }

        public TransactionStatus Start()
        {
            if (status == TransactionStatus.Started) throw new InvalidOperationException("The transaction has already been started.");
            if (doc.OpenTransaction != null) throw new InvalidOperationException("Another transaction is open on the document.");
            if (string.IsNullOrEmpty(Name)) throw new InvalidOperationException("The transaction has no name.");
            snapshot = ModelFile.Snapshot(doc);
            doc.OpenTransaction = this;
            status = TransactionStatus.Started;
            return status;
        }

        public TransactionStatus Commit()
        {
            EnsureStarted();
            doc.OpenTransaction = null;
            doc.IsModified = true;
            snapshot = null;
            status = TransactionStatus.Committed;
            return status;
        }

        public TransactionStatus RollBack()
        {
            EnsureStarted();
            ModelFile.Restore(doc, snapshot);
            doc.OpenTransaction = null;
            snapshot = null;
            status = TransactionStatus.RolledBack;
            return status;
        }

        public TransactionStatus GetStatus() { return status; }

        /// <summary>A transaction left open is rolled back, as in Revit.</summary>
        public void Dispose()
        {
            if (status == TransactionStatus.Started) RollBack();
        }

        private void EnsureStarted()
        {
            if (status != TransactionStatus.Started) throw new InvalidOperationException("The transaction has not been started.");
        }
    }

    public class SubTransaction : IDisposable
    {
        private readonly Document doc;
        private XElement snapshot;
        private TransactionStatus status = TransactionStatus.Uninitialized;

        public SubTransaction(Document document) { doc = document; }

        public TransactionStatus Start()
        {
            if (doc.OpenTransaction == null) throw new InvalidOperationException("A sub-transaction needs an open transaction.");
            snapshot = ModelFile.Snapshot(doc);
            status = TransactionStatus.Started;
            return status;
        }

        public TransactionStatus Commit() { Ensure(); snapshot = null; return status = TransactionStatus.Committed; }

        public TransactionStatus RollBack()
        {
            Ensure();
            ModelFile.Restore(doc, snapshot);
            snapshot = null;
            return status = TransactionStatus.RolledBack;
        }

        public TransactionStatus GetStatus() { return status; }
        public void Dispose() { if (status == TransactionStatus.Started) RollBack(); }

        private void Ensure()
        {
            if (status != TransactionStatus.Started) throw new InvalidOperationException("The sub-transaction has not been started.");
        }
    }

    /// <summary>Groups transactions; rolling the group back undoes the transactions committed inside it.</summary>
    public class TransactionGroup : IDisposable
    {
        private readonly Document doc;
        private XElement snapshot;
        private TransactionStatus status = TransactionStatus.Uninitialized;

        public TransactionGroup(Document document) : this(document, null) { }
        public TransactionGroup(Document document, string name) { doc = document; Name = name; }

        public string Name { get; private set; }

        public TransactionStatus Start()
        {
            if (doc.OpenTransaction != null) throw new InvalidOperationException("A transaction group cannot start inside a transaction.");
            snapshot = ModelFile.Snapshot(doc);
            return status = TransactionStatus.Started;
        }

        public TransactionStatus Commit() { Ensure(); snapshot = null; return status = TransactionStatus.Committed; }

        public TransactionStatus RollBack()
        {
            Ensure();
            if (doc.OpenTransaction != null) throw new InvalidOperationException("A transaction is still open in the group.");
            ModelFile.Restore(doc, snapshot);
            snapshot = null;
            return status = TransactionStatus.RolledBack;
        }

        public TransactionStatus GetStatus() { return status; }
        public bool HasStarted() { return status != TransactionStatus.Uninitialized; }
        public bool HasEnded() { return status == TransactionStatus.Committed || status == TransactionStatus.RolledBack; }
        public void Dispose() { if (status == TransactionStatus.Started && doc.OpenTransaction == null) RollBack(); }

        private void Ensure()
        {
            if (status != TransactionStatus.Started) throw new InvalidOperationException("The transaction group has not been started.");
        }
    }
}
