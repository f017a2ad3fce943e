// Stands in for Revit's RevitAPI.dll: parameters, their definitions, the shared parameter file and the
// document's parameter bindings (a binding adds the parameter to every element of its categories).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Autodesk.Revit.DB
{
    public class Parameter
    {
        internal object value;

        internal Parameter(Element element, Definition definition, ElementId id, object value)
        {
            Element = element;
            Definition = definition;
            Id = id;
            this.value = value;
        }

        public Element Element { get; private set; }
        public Definition Definition { get; private set; }
        public ElementId Id { get; private set; }
        public StorageType StorageType { get { return Definition.StorageType; } }
        public bool HasValue { get { return value != null; } }
        public bool IsReadOnly { get { return Definition is InternalDefinition && ((InternalDefinition)Definition).BuiltInParameter == BuiltInParameter.ELEM_FAMILY_PARAM; } }

        public string AsString() { return StorageType == StorageType.String ? (string)value : null; }
        public int AsInteger() { return StorageType == StorageType.Integer && value != null ? (int)value : 0; }
        public double AsDouble() { return StorageType == StorageType.Double && value != null ? (double)value : 0; }
        public ElementId AsElementId() { return StorageType == StorageType.ElementId && value != null ? (ElementId)value : ElementId.InvalidElementId; }

        /// <summary>The value as Revit shows it: lengths in millimetres, element ids as the element's name.</summary>
        public string AsValueString()
        {
            if (value == null) return null;
            switch (StorageType)
            {
                case StorageType.Double: return Math.Round((double)value * 304.8, 1).ToString(CultureInfo.InvariantCulture);
                case StorageType.ElementId:
                    var e = Element?.Doc?.GetElement((ElementId)value);
                    return e != null ? e.Name : ((ElementId)value).ToString();
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        public bool Set(string value) { return SetValue(StorageType.String, value); }
        public bool Set(int value) { return SetValue(StorageType.Integer, value); }
        public bool Set(double value) { return SetValue(StorageType.Double, value); }
        public bool Set(ElementId value) { return SetValue(StorageType.ElementId, value); }

        private bool SetValue(StorageType type, object newValue)
        {
            Element?.Doc?.CheckModifiable();
            if (IsReadOnly) throw new InvalidOperationException("The parameter is read-only.");
            if (type != StorageType) return false;
            value = newValue;
            return true;
        }

        internal string ValueText()
        {
            if (value == null) return null;
            if (value is double) return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        internal static object ParseValue(StorageType type, string text)
        {
            if (text == null) return null;
            switch (type)
            {
                case StorageType.Integer: return int.Parse(text, CultureInfo.InvariantCulture);
                case StorageType.Double: return double.Parse(text, CultureInfo.InvariantCulture);
                case StorageType.ElementId: return new ElementId(long.Parse(text, CultureInfo.InvariantCulture));
                case StorageType.String: return text;
                default: return null;
            }
        }
    }

    public class ParameterSet : IEnumerable
    {
        private readonly List<Parameter> items;
        internal ParameterSet(IEnumerable<Parameter> parameters) { items = parameters.ToList(); }
        public int Size { get { return items.Count; } }
        public bool IsEmpty { get { return items.Count == 0; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public abstract class Definition
    {
        internal Definition(string name, StorageType storageType, ForgeTypeId group)
        {
            Name = name;
            StorageType = storageType;
            Group = group ?? GroupTypeId.Data;
        }

        public string Name { get; private set; }
        internal StorageType StorageType { get; private set; }
        internal ForgeTypeId Group { get; set; }
        public ForgeTypeId GetGroupTypeId() { return Group; }

        internal static StorageType StorageOf(ForgeTypeId spec)
        {
            if (spec == SpecTypeId.Length) return StorageType.Double;
            return StorageType.String;
        }
    }

    /// <summary>A definition that lives in the document: a built-in parameter or a project/family parameter.</summary>
    public class InternalDefinition : Definition
    {
        private static readonly Dictionary<BuiltInParameter, InternalDefinition> BuiltIns = new Dictionary<BuiltInParameter, InternalDefinition>();

        internal InternalDefinition(string name, StorageType storageType, BuiltInParameter bip, ForgeTypeId group)
            : base(name, storageType, group)
        {
            BuiltInParameter = bip;
        }

        public BuiltInParameter BuiltInParameter { get; private set; }
        public ElementId Id { get; } = ElementId.InvalidElementId;

        internal static InternalDefinition ForBuiltIn(BuiltInParameter bip, StorageType storage)
        {
            lock (BuiltIns)
            {
                InternalDefinition d;
                if (!BuiltIns.TryGetValue(bip, out d) || d.StorageType != storage)
                {
                    d = new InternalDefinition(LabelUtils.GetLabelFor(bip), storage, bip, GroupTypeId.IdentityData);
                    BuiltIns[bip] = d;
                }
                return d;
            }
        }
    }

    /// <summary>A definition from a shared parameter file.</summary>
    public class ExternalDefinition : Definition
    {
        internal ExternalDefinition(string name, Guid guid, StorageType storageType, DefinitionGroup owner, string description, bool visible)
            : base(name, storageType, null)
        {
            GUID = guid;
            OwnerGroup = owner;
            Description = description ?? string.Empty;
            Visible = visible;
        }

        public Guid GUID { get; private set; }
        public DefinitionGroup OwnerGroup { get; private set; }
        internal string Description { get; private set; }
        internal bool Visible { get; private set; }
    }

    public class ExternalDefinitionCreationOptions
    {
        public ExternalDefinitionCreationOptions(string name, ForgeTypeId dataType) { Name = name; DataType = dataType; Visible = true; }
        public string Name { get; set; }
        public ForgeTypeId DataType { get; set; }
        public Guid GUID { get; set; }
        public string Description { get; set; }
        public bool Visible { get; set; }
    }

    /// <summary>
    /// A shared parameter file in Revit's own text format (tab separated *META/*GROUP/*PARAM lines);
    /// creating a group or a definition writes the file at once, as Revit does.
    /// </summary>
    public class DefinitionFile
    {
        internal DefinitionFile(string filename)
        {
            Filename = filename;
            Groups = new DefinitionGroups(this);
            if (File.Exists(filename)) Read();
        }

        public string Filename { get; private set; }
        public DefinitionGroups Groups { get; private set; }

        private void Read()
        {
            var groupsById = new Dictionary<string, DefinitionGroup>();
            foreach (var line in File.ReadAllLines(Filename))
            {
                var f = line.Split('\t');
                if (f[0] == "GROUP" && f.Length >= 3)
                    groupsById[f[1]] = Groups.Add(f[2]);
                else if (f[0] == "PARAM" && f.Length >= 6 && groupsById.ContainsKey(f[5]))
                {
                    var type = f[3] == "LENGTH" ? StorageType.Double : StorageType.String;
                    var g = groupsById[f[5]];
                    g.Definitions.Add(new ExternalDefinition(f[2], new Guid(f[1]), type, g, f.Length > 7 ? f[7] : "", f.Length <= 6 || f[6] != "0"));
                }
            }
        }

        internal void Write()
        {
            var sb = new StringBuilder();
            sb.AppendLine("# This is a Revit shared parameter file.");
            sb.AppendLine("# Do not edit manually.");
            sb.AppendLine("*META\tVERSION\tMINVERSION");
            sb.AppendLine("META\t2\t1");
            sb.AppendLine("*GROUP\tID\tNAME");
            var groups = Groups.Cast<DefinitionGroup>().ToList();
            for (int i = 0; i < groups.Count; i++) sb.AppendLine("GROUP\t" + (i + 1) + "\t" + groups[i].Name);
            sb.AppendLine("*PARAM\tGUID\tNAME\tDATATYPE\tDATACATEGORY\tGROUP\tVISIBLE\tDESCRIPTION\tUSERMODIFIABLE");
            for (int i = 0; i < groups.Count; i++)
                foreach (ExternalDefinition d in groups[i].Definitions)
                    sb.AppendLine(string.Join("\t", "PARAM", d.GUID.ToString(), d.Name, d.StorageType == StorageType.Double ? "LENGTH" : "TEXT", "", (i + 1).ToString(), d.Visible ? "1" : "0", d.Description, "1"));
            File.WriteAllText(Filename, sb.ToString());
        }
    }

    public class DefinitionGroups : IEnumerable
    {
        private readonly DefinitionFile file;
        private readonly List<DefinitionGroup> items = new List<DefinitionGroup>();
        internal DefinitionGroups(DefinitionFile file) { this.file = file; }
        public DefinitionGroup get_Item(string name) { return items.FirstOrDefault(g => g.Name == name); }
        public DefinitionGroup Create(string name)
        {
            if (get_Item(name) != null) throw new ArgumentException("A group named " + name + " exists.");
            var g = Add(name);
            file.Write();
            return g;
        }
        internal DefinitionGroup Add(string name) { var g = new DefinitionGroup(file, name); items.Add(g); return g; }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class DefinitionGroup
    {
        internal DefinitionGroup(DefinitionFile file, string name) { Name = name; Definitions = new Definitions(file, this); }
        public string Name { get; private set; }
        public Definitions Definitions { get; private set; }
        public bool IsReadOnly { get { return false; } }
    }

    public class Definitions : IEnumerable
    {
        private readonly DefinitionFile file;
        private readonly DefinitionGroup group;
        private readonly List<Definition> items = new List<Definition>();
        internal Definitions(DefinitionFile file, DefinitionGroup group) { this.file = file; this.group = group; }
        public Definition get_Item(string name) { return items.FirstOrDefault(d => d.Name == name); }
        public Definition Create(ExternalDefinitionCreationOptions options)
        {
            if (get_Item(options.Name) != null) throw new ArgumentException("A definition named " + options.Name + " exists in the group.");
            var d = new ExternalDefinition(options.Name, options.GUID == Guid.Empty ? Guid.NewGuid() : options.GUID,
                Definition.StorageOf(options.DataType), group, options.Description, options.Visible);
            items.Add(d);
            file.Write();
            return d;
        }
        internal void Add(Definition d) { items.Add(d); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class CategorySet : IEnumerable
    {
        internal readonly List<Category> items = new List<Category>();
        public bool Insert(Category category) { if (category == null || Contains(category)) return false; items.Add(category); return true; }
        public bool Contains(Category category) { return category != null && items.Any(c => c.Id == category.Id); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public abstract class Binding { }

    public abstract class ElementBinding : Binding
    {
        internal ElementBinding(CategorySet categories) { Categories = categories ?? new CategorySet(); }
        public CategorySet Categories { get; set; }
    }

    /// <summary>Binds a parameter to the instances of its categories.</summary>
    public class InstanceBinding : ElementBinding
    {
        public InstanceBinding(CategorySet categories) : base(categories) { }
    }

    /// <summary>Binds a parameter to the types of its categories.</summary>
    public class TypeBinding : ElementBinding
    {
        public TypeBinding(CategorySet categories) : base(categories) { }
    }

    /// <summary>The document's project and shared parameters, each bound to categories.</summary>
    public class BindingMap
    {
        internal class Entry
        {
            public Definition Definition;
            public ElementBinding Binding;
            public ElementId Id;
        }

        private readonly Document doc;
        internal readonly List<Entry> entries = new List<Entry>();
        internal BindingMap(Document doc) { this.doc = doc; }

        public bool Contains(Definition key) { return Find(key) != null; }

        /// <summary>Binds the definition; every element of the bound categories gets the parameter (no value yet).</summary>
        public bool Insert(Definition key, Binding item)
        {
            doc.CheckModifiable();
            if (key == null || !(item is ElementBinding) || Contains(key)) return false;
            var entry = new Entry { Definition = key, Binding = (ElementBinding)item, Id = doc.NewId() };
            entries.Add(entry);
            Apply(entry);
            return true;
        }

        public bool ReInsert(Definition key, Binding item)
        {
            doc.CheckModifiable();
            var entry = Find(key);
            if (entry == null) return Insert(key, item);
            entry.Binding = (ElementBinding)item;
            foreach (var e in doc.elements.Values)
                if (!Applies(entry, e)) e.parameters.RemoveAll(p => Same(p.Definition, entry.Definition));
            Apply(entry);
            return true;
        }

        public bool Remove(Definition key)
        {
            doc.CheckModifiable();
            var entry = Find(key);
            if (entry == null) return false;
            entries.Remove(entry);
            foreach (var e in doc.elements.Values) e.parameters.RemoveAll(p => Same(p.Definition, entry.Definition));
            return true;
        }

        public DefinitionBindingMapIterator ForwardIterator() { return new DefinitionBindingMapIterator(entries.ToList()); }

        internal Entry Find(Definition key)
        {
            return key == null ? null : entries.FirstOrDefault(e => Same(e.Definition, key));
        }

        internal Entry FindByName(string name, Guid? guid)
        {
            return entries.FirstOrDefault(e => e.Definition.Name == name && (!guid.HasValue || (e.Definition as ExternalDefinition)?.GUID == guid));
        }

        internal static bool Same(Definition a, Definition b)
        {
            if (ReferenceEquals(a, b)) return true;
            var ea = a as ExternalDefinition;
            var eb = b as ExternalDefinition;
            if (ea != null && eb != null) return ea.GUID == eb.GUID;
            return ea == null && eb == null && a.Name == b.Name && ((InternalDefinition)a).BuiltInParameter == BuiltInParameter.INVALID
                && ((InternalDefinition)b).BuiltInParameter == BuiltInParameter.INVALID;
        }

        internal static bool Applies(Entry entry, Element e)
        {
            if (e.Category == null || !entry.Binding.Categories.Contains(e.Category)) return false;
            return entry.Binding is TypeBinding ? e.IsElementType : !e.IsElementType;
        }

        internal void Apply(Entry entry)
        {
            foreach (var e in doc.elements.Values)
                if (Applies(entry, e) && !e.parameters.Any(p => Same(p.Definition, entry.Definition)))
                    e.AddParameter(entry.Definition, entry.Id, null);
        }

        /// <summary>Gives a newly made element the parameters bound to its category.</summary>
        internal void ApplyTo(Element e)
        {
            foreach (var entry in entries)
                if (Applies(entry, e) && !e.parameters.Any(p => Same(p.Definition, entry.Definition)))
                    e.AddParameter(entry.Definition, entry.Id, null);
        }
    }

    public class DefinitionBindingMapIterator
    {
        private readonly List<BindingMap.Entry> entries;
        private int index = -1;
        internal DefinitionBindingMapIterator(List<BindingMap.Entry> entries) { this.entries = entries; }
        public bool MoveNext() { index++; return index < entries.Count; }
        public Definition Key { get { return entries[index].Definition; } }
        public Binding Current { get { return entries[index].Binding; } }
    }
}
