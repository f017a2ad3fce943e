// Stands in for Revit's RevitAPI.dll: elements and their kinds. An element keeps its own data (name, category,
// a few named values such as typeId/levelId/hostId, parameters, extensible-storage entities) and reads and writes
// them through the document's model file (ModelFile.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB
{
    public class Element
    {
        internal string name = string.Empty;
        internal BuiltInCategory categoryId = BuiltInCategory.INVALID;
        internal readonly Dictionary<string, string> data = new Dictionary<string, string>();
        internal readonly List<Parameter> parameters = new List<Parameter>();
        internal readonly Dictionary<Guid, Entity> entities = new Dictionary<Guid, Entity>();

        internal Element() { }

        internal Document Doc { get; set; }
        public Document Document { get { return Doc; } }
        public ElementId Id { get; internal set; }
        public string UniqueId { get; internal set; }

        public virtual string Name
        {
            get { return name; }
            set { Doc?.CheckModifiable(); name = value ?? string.Empty; }
        }

        public Category Category { get { return Doc == null ? null : Doc.GetCategory(categoryId); } }
        public bool IsValidObject { get { return Doc != null && Doc.Contains(this); } }
        public ElementId GroupId { get { return GetId("groupId"); } }
        public ElementId LevelId { get { return GetId("levelId"); } }
        public ElementId OwnerViewId { get { return GetId("ownerViewId"); } }
        public ElementId CreatedPhaseId { get { return GetId("createdPhaseId"); } }
        public WorksetId WorksetId { get { return new WorksetId(GetId("worksetId").IntegerValue); } }

        public Location Location
        {
            get
            {
                var p = XYZ.Parse(Get("location"));
                return p == null ? null : new LocationPoint(this, p);
            }
        }

        public ParameterSet Parameters { get { return new ParameterSet(parameters); } }
        public IList<Parameter> GetOrderedParameters() { return parameters.ToList(); }
        public IList<Parameter> GetParameters(string name) { return parameters.Where(p => p.Definition.Name == name).ToList(); }
        public Parameter LookupParameter(string name) { return parameters.FirstOrDefault(p => p.Definition.Name == name); }
        public Parameter get_Parameter(BuiltInParameter parameterId) { return parameters.FirstOrDefault(p => p.Id.Value == (long)parameterId); }
        public Parameter GetParameter(ForgeTypeId parameterTypeId) { return parameterTypeId == null ? null : get_Parameter(parameterTypeId.Parameter); }

        public ElementId GetTypeId() { return GetId("typeId"); }
        public bool HasPhases() { return CreatedPhaseId != ElementId.InvalidElementId; }
        public bool IsPhaseCreatedValid(ElementId createdPhaseId) { return Doc != null && Doc.GetElement(createdPhaseId) is Phase; }

        public ICollection<ElementId> GetMaterialIds(bool returnPaintMaterials)
        {
            return (Get("materialIds") ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => new ElementId(long.Parse(s, CultureInfo.InvariantCulture))).ToList();
        }

        /// <summary>Hidden in a view when the view lists the element's id among its hidden elements.</summary>
        public bool IsHidden(View view)
        {
            return view != null && view.HiddenIds().Contains(Id.Value);
        }

        /// <summary>The box stored with the element ("bbox"), else a 1 ft cube around its location point.</summary>
        public BoundingBoxXYZ get_BoundingBox(View view)
        {
            var box = Get("bbox");
            if (!string.IsNullOrEmpty(box))
            {
                var v = box.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                return new BoundingBoxXYZ { Min = new XYZ(v[0], v[1], v[2]), Max = new XYZ(v[3], v[4], v[5]) };
            }
            var p = XYZ.Parse(Get("location"));
            if (p == null) return null;
            return new BoundingBoxXYZ { Min = p - new XYZ(0.5, 0.5, 0.5), Max = p + new XYZ(0.5, 0.5, 0.5) };
        }

        public Entity GetEntity(Schema schema)
        {
            Entity entity;
            if (schema != null && entities.TryGetValue(schema.GUID, out entity)) return entity;
            return new Entity();
        }

        public void SetEntity(Entity entity)
        {
            Doc?.CheckModifiable();
            if (entity == null || !entity.IsValid()) throw new ArgumentException("The entity is not valid.");
            entities[entity.Schema.GUID] = entity.Copy();
        }

        internal virtual bool IsElementType { get { return false; } }

        // ---- the element's own values --------------------------------------------------------------------------
        internal string Get(string key)
        {
            string v;
            return data.TryGetValue(key, out v) ? v : null;
        }

        internal void Set(string key, string value)
        {
            Doc?.CheckModifiable();
            if (value == null) data.Remove(key); else data[key] = value;
        }

        internal ElementId GetId(string key)
        {
            var v = Get(key);
            return string.IsNullOrEmpty(v) ? ElementId.InvalidElementId : new ElementId(long.Parse(v, CultureInfo.InvariantCulture));
        }

        internal bool GetBool(string key) { return Get(key) == "true"; }

        internal double GetDouble(string key, double fallback)
        {
            var v = Get(key);
            return string.IsNullOrEmpty(v) ? fallback : double.Parse(v, CultureInfo.InvariantCulture);
        }

        internal Parameter AddParameter(Definition definition, ElementId id, object value)
        {
            var p = new Parameter(this, definition, id, value);
            parameters.Add(p);
            return p;
        }

        internal void AddBuiltIn(BuiltInParameter bip, StorageType storage, object value)
        {
            var existing = get_Parameter(bip);
            if (existing != null) { existing.value = value; return; }
            AddParameter(InternalDefinition.ForBuiltIn(bip, storage), new ElementId(bip), value);
        }
    }

    public class ElementType : Element
    {
        internal ElementType() { }
        internal override bool IsElementType { get { return true; } }
        public string FamilyName { get { return Get("familyName") ?? string.Empty; } }
    }

    /// <summary>A loaded family; as in Revit it has no category of its own.</summary>
    public class Family : Element
    {
        internal Family() { }
    }

    public class FamilySymbol : ElementType
    {
        internal FamilySymbol() { }
        public Family Family { get { return Doc?.GetElement(GetId("familyId")) as Family; } }
        public new string FamilyName { get { return Family != null ? Family.Name : base.FamilyName; } }
        public bool IsActive { get { return GetBool("active") || Get("active") == null; } }
        public void Activate() { Set("active", "true"); }
    }

    public class FamilyInstance : Element
    {
        internal FamilyInstance() { }

        /// <summary>As in Revit, an instance is named after its type.</summary>
        public override string Name
        {
            get { return string.IsNullOrEmpty(name) && Symbol != null ? Symbol.Name : name; }
            set { base.Name = value; }
        }

        public FamilySymbol Symbol { get { return Doc?.GetElement(GetTypeId()) as FamilySymbol; } }
        public Element Host { get { return Doc?.GetElement(GetId("hostId")); } }
        public Element SuperComponent { get { return Doc?.GetElement(GetId("superComponentId")); } }
        public bool FacingFlipped { get { return GetBool("facingFlipped"); } }
        public bool HandFlipped { get { return GetBool("handFlipped"); } }
        public Architecture.Room get_FromRoom(Phase phase) { return RoomIn("fromRoomId", phase); }
        public Architecture.Room get_ToRoom(Phase phase) { return RoomIn("toRoomId", phase); }

        private Architecture.Room RoomIn(string key, Phase phase)
        {
            var room = Doc?.GetElement(GetId(key)) as Architecture.Room;
            if (room == null) return null;
            // a room is found in the phase it was created in; one that names no phase, in the door's phase
            if (phase == null) return room;
            if (room.HasPhases()) return room.CreatedPhaseId == phase.Id ? room : null;
            return !HasPhases() || CreatedPhaseId == phase.Id ? room : null;
        }
    }

    public class WallType : ElementType { internal WallType() { } }

    public class Wall : Element
    {
        internal Wall() { }
        public WallType WallType { get { return Doc?.GetElement(GetTypeId()) as WallType; } }

        /// <summary>Thickness in feet: the wall type's width parameter.</summary>
        public double Width
        {
            get
            {
                var p = WallType?.get_Parameter(BuiltInParameter.WALL_ATTR_WIDTH_PARAM);
                return p != null ? p.AsDouble() : 0;
            }
        }
    }

    public class Level : Element
    {
        internal Level() { }
        public double ProjectElevation { get { return GetDouble("elevation", 0); } }
    }

    public class Phase : Element { internal Phase() { } }
    public class Group : Element { internal Group() { } }
    public class Material : Element { internal Material() { } }
    public class DesignOption : Element { internal DesignOption() { } }
    public class TextNoteType : ElementType { internal TextNoteType() { } }
    public class RevitLinkType : ElementType { internal RevitLinkType() { } }
    public class SharedParameterElement : Element { internal SharedParameterElement() { } }

    public class RevitLinkInstance : Element
    {
        internal RevitLinkInstance() { }

        /// <summary>The linked model, when it is loaded (found in the application by the link type's name).</summary>
        public Document GetLinkDocument()
        {
            var type = Doc?.GetElement(GetTypeId());
            if (type == null || Doc.Application == null) return null;
            return Doc.Application.Documents.Cast<Document>().FirstOrDefault(d => d != Doc && d.Title == type.Name);
        }

        public Transform GetTotalTransform() { return new Transform(XYZ.Parse(Get("location")) ?? XYZ.Zero, 1); }
    }

    public class ProjectInfo : Element
    {
        internal ProjectInfo() { }
        public string BuildingName { get { return Get("buildingName") ?? string.Empty; } set { Set("buildingName", value); } }
        public string ClientName { get { return Get("clientName") ?? string.Empty; } set { Set("clientName", value); } }
        public string OrganizationDescription { get { return Get("organizationDescription") ?? string.Empty; } set { Set("organizationDescription", value); } }
    }

    public class DataStorage : Element
    {
        internal DataStorage() { }

        public static DataStorage Create(Document document)
        {
            document.CheckModifiable();
            return document.AddNew(new DataStorage());
        }
    }

    public class IndependentTag : Element
    {
        internal IndependentTag() { }

        public ISet<LinkElementId> GetTaggedElementIds()
        {
            var tagged = GetId("taggedId");
            var set = new HashSet<LinkElementId>();
            if (tagged != ElementId.InvalidElementId) set.Add(new LinkElementId(tagged));
            return set;
        }
    }

    public class LinkElementId
    {
        public LinkElementId(ElementId hostElementId) { HostElementId = hostElementId; }
        public ElementId HostElementId { get; private set; }
        public override bool Equals(object obj) { var o = obj as LinkElementId; return o != null && o.HostElementId == HostElementId; }
        public override int GetHashCode() { return HostElementId.GetHashCode(); }
    }

    public abstract class Location
    {
        public bool Move(XYZ translation)
        {
            var lp = this as LocationPoint;
            if (lp == null) return false;
            lp.Owner.Set("location", (lp.Point + translation).Format());
            return true;
        }
    }

    public class LocationPoint : Location
    {
        internal LocationPoint(Element owner, XYZ point) { Owner = owner; Point = point; }
        internal Element Owner { get; private set; }
        public XYZ Point { get; private set; }
    }

    public class Category
    {
        internal Category(BuiltInCategory bic) { BuiltInCategory = bic; Id = new ElementId(bic); Name = LabelUtils.CategoryName(bic); }
        public ElementId Id { get; private set; }
        public string Name { get; private set; }
        public BuiltInCategory BuiltInCategory { get; private set; }
        public override string ToString() { return Name; }
    }

    public class Categories : IEnumerable
    {
        private readonly Document doc;
        internal Categories(Document doc) { this.doc = doc; }
        public IEnumerator GetEnumerator() { return doc.AllCategories().GetEnumerator(); }
    }

    public class Settings
    {
        private readonly Document doc;
        internal Settings(Document doc) { this.doc = doc; }
        public Categories Categories { get { return new Categories(doc); } }
        public bool IsReadOnly { get { return doc.IsReadOnly; } }
    }

    public class ElementSet : IEnumerable
    {
        private readonly List<Element> items = new List<Element>();
        public bool Insert(Element element) { if (items.Contains(element)) return false; items.Add(element); return true; }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class PhaseArray : IEnumerable
    {
        private readonly List<Phase> items;
        internal PhaseArray(IEnumerable<Phase> phases) { items = phases.ToList(); }
        public bool IsEmpty { get { return items.Count == 0; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class WorksetId
    {
        public WorksetId(int id) { IntegerValue = id; }
        public int IntegerValue { get; private set; }
        public override bool Equals(object obj) { var o = obj as WorksetId; return o != null && o.IntegerValue == IntegerValue; }
        public override int GetHashCode() { return IntegerValue; }
        public static bool operator ==(WorksetId a, WorksetId b) { return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b); }
        public static bool operator !=(WorksetId a, WorksetId b) { return !(a == b); }
    }

    public class Workset
    {
        internal Workset(int id, string name, Guid uniqueId) { Id = new WorksetId(id); Name = name; UniqueId = uniqueId; }
        public WorksetId Id { get; private set; }
        public string Name { get; private set; }
        public Guid UniqueId { get; private set; }
    }

    /// <summary>The document's user worksets.</summary>
    public class FilteredWorksetCollector : IEnumerable<Workset>
    {
        private readonly Document doc;
        public FilteredWorksetCollector(Document document) { doc = document; }
        public FilteredWorksetCollector OfKind(WorksetKind kind) { return this; }
        public IList<Workset> ToWorksets() { return doc.worksets.ToList(); }
        public IEnumerator<Workset> GetEnumerator() { return doc.worksets.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public static class ElementTransformUtils
    {
        /// <summary>Copies the elements (their values, parameters and entities) and moves the copies by the translation.</summary>
        public static ICollection<ElementId> CopyElements(Document document, ICollection<ElementId> elementsToCopy, XYZ translation)
        {
            document.CheckModifiable();
            var result = new List<ElementId>();
            foreach (var id in elementsToCopy)
            {
                var source = document.GetElement(id);
                if (source == null) throw new ArgumentException("Element " + id + " is not in the document.");
                var copy = document.CopyOf(source);
                if (copy.Location != null && translation != null) copy.Location.Move(translation);
                result.Add(copy.Id);
            }
            return result;
        }

        public static void MoveElement(Document document, ElementId elementToMove, XYZ translation)
        {
            document.CheckModifiable();
            var element = document.GetElement(elementToMove);
            if (element == null || element.Location == null) throw new ArgumentException("Element " + elementToMove + " cannot be moved.");
            element.Location.Move(translation);
        }
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    public class Room : Element
    {
        internal Room() { }
    }
}
