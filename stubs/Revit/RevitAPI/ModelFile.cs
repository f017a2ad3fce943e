// Stands in for Revit's model files (.rvt): the stand-in keeps a model in a plain XML file of its own.
//
// <RevitModel activeViewId="...">
//   <Worksets><Workset id="1" name="Doors" uniqueId="guid"/></Worksets>
//   <Schemas><Schema guid="..." name="..."><Field name="Guid" type="System.Guid"/></Schema></Schemas>
//   <Bindings><Binding id="..." name="..." guid="(shared only)" storage="String" group="typeId" kind="Instance|Type" categories="OST_Doors,OST_Windows"/></Bindings>
//   <Elements>
//     <Element class="FamilyInstance" id="..." uniqueId="..." name="..." category="OST_Doors" typeId="..." levelId="..." hostId="..." ...>
//       <Parameter builtIn="ALL_MODEL_MARK" storage="String" value="D101"/>     a built-in parameter
//       <Parameter name="Door Material" storage="String" value="Oak"/>         a family parameter (by name)
//       <Parameter binding="..." value="..."/>                                  a project/shared parameter bound in <Bindings>
//       <Entity schema="guid"><Field name="Guid" value="..."/></Entity>         extensible storage
//     </Element>
//   </Elements>
// </RevitModel>
//
// Element attributes other than class/id/uniqueId/name/category are the element's own values (typeId, levelId, hostId,
// ownerViewId, groupId, createdPhaseId, worksetId, location "x,y,z", bbox "x1,y1,z1,x2,y2,z2", fromRoomId, toRoomId, familyCategory,
// facingFlipped, handFlipped, materialIds, viewType, scale, cropBox, hidden, sheetNumber, elevation, familyId, path ...).
// The same writer and reader give transactions their snapshot and roll-back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB
{
    internal static class ModelFile
    {
        private static readonly Dictionary<string, Type> ElementClasses = typeof(Element).Assembly.GetTypes()
            .Where(t => typeof(Element).IsAssignableFrom(t) && !t.IsAbstract).ToDictionary(t => t.Name);

        private static readonly HashSet<string> Reserved = new HashSet<string> { "class", "id", "uniqueId", "name", "category" };

        public static Document Load(ApplicationServices.Application app, string path)
        {
            var doc = new Document(app, path);
            Read(doc, XDocument.Load(path).Root, false);
            return doc;
        }

        public static void Save(Document doc, string path)
        {
            new XDocument(Snapshot(doc)).Save(path);
        }

        public static XElement Snapshot(Document doc)
        {
            var root = new XElement("RevitModel", new XAttribute("activeViewId", doc.activeViewId.ToString()));
            if (doc.worksets.Count > 0)
                root.Add(new XElement("Worksets", doc.worksets.Select(w => new XElement("Workset",
                    new XAttribute("id", w.Id.IntegerValue), new XAttribute("name", w.Name), new XAttribute("uniqueId", w.UniqueId)))));

            var schemas = doc.elements.Values.SelectMany(e => e.entities.Values).Select(en => en.Schema).Distinct().ToList();
            if (schemas.Count > 0)
                root.Add(new XElement("Schemas", schemas.Select(s => new XElement("Schema", new XAttribute("guid", s.GUID), new XAttribute("name", s.SchemaName),
                    s.Fields.Select(f => new XElement("Field", new XAttribute("name", f.Key), new XAttribute("type", f.Value.FullName)))))));

            if (doc.ParameterBindings.entries.Count > 0)
                root.Add(new XElement("Bindings", doc.ParameterBindings.entries.Select(b =>
                {
                    var x = new XElement("Binding", new XAttribute("id", b.Id.ToString()), new XAttribute("name", b.Definition.Name),
                        new XAttribute("storage", b.Definition.StorageType), new XAttribute("group", b.Definition.Group.TypeId),
                        new XAttribute("kind", b.Binding is TypeBinding ? "Type" : "Instance"),
                        new XAttribute("categories", string.Join(",", b.Binding.Categories.items.Select(c => c.BuiltInCategory.ToString()))));
                    var ext = b.Definition as ExternalDefinition;
                    if (ext != null) x.Add(new XAttribute("guid", ext.GUID), new XAttribute("groupName", ext.OwnerGroup?.Name ?? ""));
                    return x;
                })));

            root.Add(new XElement("Elements", doc.elements.Values.Select(WriteElement)));
            return root;
        }

        private static XElement WriteElement(Element e)
        {
            var x = new XElement("Element", new XAttribute("class", e.GetType().Name), new XAttribute("id", e.Id.ToString()),
                new XAttribute("uniqueId", e.UniqueId ?? ""), new XAttribute("name", e.name ?? ""));
            if (e.categoryId != BuiltInCategory.INVALID) x.Add(new XAttribute("category", e.categoryId.ToString()));
            foreach (var kv in e.data) x.Add(new XAttribute(kv.Key, kv.Value));
            foreach (var p in e.parameters)
            {
                var px = new XElement("Parameter");
                var internalDef = p.Definition as InternalDefinition;
                if (internalDef != null && internalDef.BuiltInParameter != BuiltInParameter.INVALID)
                    px.Add(new XAttribute("builtIn", internalDef.BuiltInParameter.ToString()), new XAttribute("storage", p.StorageType));
                else if (e.Doc != null && e.Doc.ParameterBindings.entries.Any(b => b.Id == p.Id))
                    px.Add(new XAttribute("binding", p.Id.ToString()));
                else
                    px.Add(new XAttribute("name", p.Definition.Name), new XAttribute("storage", p.StorageType));
                var v = p.ValueText();
                if (v != null) px.Add(new XAttribute("value", v));
                x.Add(px);
            }
            foreach (var en in e.entities.Values)
                x.Add(new XElement("Entity", new XAttribute("schema", en.Schema.GUID),
                    en.values.Select(kv => new XElement("Field", new XAttribute("name", kv.Key), new XAttribute("value", Convert.ToString(kv.Value, CultureInfo.InvariantCulture))))));
            return x;
        }

        /// <summary>Puts the document back to a snapshot; elements that still exist keep their objects.</summary>
        public static void Restore(Document doc, XElement snapshot)
        {
            Read(doc, snapshot, true);
        }

        private static void Read(Document doc, XElement root, bool restore)
        {
            doc.activeViewId = new ElementId(long.Parse((string)root.Attribute("activeViewId") ?? "-1", CultureInfo.InvariantCulture));

            doc.worksets.Clear();
            foreach (var w in root.Elements("Worksets").Elements("Workset"))
                doc.worksets.Add(new Workset((int)w.Attribute("id"), (string)w.Attribute("name"), new Guid((string)w.Attribute("uniqueId"))));

            foreach (var s in root.Elements("Schemas").Elements("Schema"))
            {
                var guid = new Guid((string)s.Attribute("guid"));
                if (Schema.Lookup(guid) == null)
                    Schema.Register(new Schema(guid, (string)s.Attribute("name"), s.Elements("Field")
                        .Select(f => new KeyValuePair<string, Type>((string)f.Attribute("name"), Type.GetType((string)f.Attribute("type")))).ToList()));
            }

            var oldEntries = doc.ParameterBindings.entries.ToList();
            doc.ParameterBindings.entries.Clear();
            foreach (var b in root.Elements("Bindings").Elements("Binding"))
            {
                var id = new ElementId(long.Parse((string)b.Attribute("id"), CultureInfo.InvariantCulture));
                doc.NoteId(id.Value);
                var old = oldEntries.FirstOrDefault(o => o.Id == id);
                Definition def = old?.Definition;
                if (def == null)
                {
                    var storage = (StorageType)Enum.Parse(typeof(StorageType), (string)b.Attribute("storage"));
                    var guidText = (string)b.Attribute("guid");
                    def = guidText != null
                        ? (Definition)new ExternalDefinition((string)b.Attribute("name"), new Guid(guidText), storage, null, null, true)
                        : new InternalDefinition((string)b.Attribute("name"), storage, BuiltInParameter.INVALID, null);
                    def.Group = GroupTypeId.Find((string)b.Attribute("group"));
                }
                var cats = new CategorySet();
                foreach (var c in ((string)b.Attribute("categories") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    cats.Insert(doc.GetCategory((BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), c)));
                ElementBinding binding = (string)b.Attribute("kind") == "Type" ? (ElementBinding)new TypeBinding(cats) : new InstanceBinding(cats);
                doc.ParameterBindings.entries.Add(new BindingMap.Entry { Definition = def, Binding = binding, Id = id });
            }

            foreach (var x in root.Elements("Elements").Elements("Element"))
                doc.NoteId(long.Parse((string)x.Attribute("id"), CultureInfo.InvariantCulture));
            var seen = new HashSet<long>();
            foreach (var x in root.Elements("Elements").Elements("Element"))
            {
                var id = long.Parse((string)x.Attribute("id"), CultureInfo.InvariantCulture);
                seen.Add(id);
                var type = ElementClasses[(string)x.Attribute("class")];
                Element e;
                if (!restore || !doc.elements.TryGetValue(id, out e) || e.GetType() != type)
                {
                    e = (Element)Activator.CreateInstance(type, true);
                    e.Id = new ElementId(id);
                    doc.Add(e);
                }
                ReadElement(doc, e, x);
            }
            foreach (var gone in doc.elements.Keys.Where(k => !seen.Contains(k)).ToList())
            {
                doc.elements[gone].Doc = null;
                doc.elements.Remove(gone);
            }
        }

        private static void ReadElement(Document doc, Element e, XElement x)
        {
            e.UniqueId = (string)x.Attribute("uniqueId");
            if (string.IsNullOrEmpty(e.UniqueId)) e.UniqueId = Guid.NewGuid() + "-" + e.Id.Value.ToString("x8");
            e.name = (string)x.Attribute("name") ?? string.Empty;
            var cat = (string)x.Attribute("category");
            e.categoryId = cat == null ? BuiltInCategory.INVALID : (BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), cat);
            e.data.Clear();
            foreach (var a in x.Attributes().Where(a => !Reserved.Contains(a.Name.LocalName)))
                e.data[a.Name.LocalName] = a.Value;

            var old = e.parameters.ToList();
            e.parameters.Clear();
            foreach (var px in x.Elements("Parameter"))
            {
                Definition def;
                ElementId pid;
                var bindingId = (string)px.Attribute("binding");
                var builtIn = (string)px.Attribute("builtIn");
                if (bindingId != null)
                {
                    var entry = doc.ParameterBindings.entries.FirstOrDefault(b => b.Id.ToString() == bindingId);
                    if (entry == null) continue;
                    def = entry.Definition;
                    pid = entry.Id;
                }
                else if (builtIn != null)
                {
                    var bip = (BuiltInParameter)Enum.Parse(typeof(BuiltInParameter), builtIn);
                    def = InternalDefinition.ForBuiltIn(bip, (StorageType)Enum.Parse(typeof(StorageType), (string)px.Attribute("storage")));
                    pid = new ElementId(bip);
                }
                else
                {
                    var name = (string)px.Attribute("name");
                    var storage = (StorageType)Enum.Parse(typeof(StorageType), (string)px.Attribute("storage"));
                    KeyValuePair<InternalDefinition, ElementId> known;
                    if (!doc.familyDefinitions.TryGetValue(name + "|" + storage, out known))
                    {
                        known = new KeyValuePair<InternalDefinition, ElementId>(new InternalDefinition(name, storage, BuiltInParameter.INVALID, GroupTypeId.Data), doc.NewId());
                        doc.familyDefinitions[name + "|" + storage] = known;
                    }
                    def = known.Key;
                    pid = known.Value;
                }
                var value = Parameter.ParseValue(def.StorageType, (string)px.Attribute("value"));
                var reuse = old.FirstOrDefault(p => p.Id == pid && p.Definition == def);
                if (reuse != null) { reuse.value = value; e.parameters.Add(reuse); }
                else e.AddParameter(def, pid, value);
            }

            e.entities.Clear();
            foreach (var ex in x.Elements("Entity"))
            {
                var schema = Schema.Lookup(new Guid((string)ex.Attribute("schema")));
                if (schema == null) continue;
                var entity = new Entity(schema);
                foreach (var f in ex.Elements("Field"))
                {
                    var fieldType = schema.FieldType((string)f.Attribute("name"));
                    var text = (string)f.Attribute("value");
                    object v = fieldType == typeof(Guid) ? (object)new Guid(text)
                        : fieldType == typeof(string) ? text
                        : Convert.ChangeType(text, fieldType, CultureInfo.InvariantCulture);
                    entity.values[(string)f.Attribute("name")] = v;
                }
                e.entities[schema.GUID] = entity;
            }
        }
    }
}
