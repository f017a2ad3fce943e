// Stands in for Revit's RevitAPI.dll: extensible storage. Schemas are kept for the session (as in Revit) and
// written into a model file with the entities that use them, so they come back when the model is opened again.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public class Schema
    {
        private static readonly Dictionary<Guid, Schema> Registry = new Dictionary<Guid, Schema>();

        internal Schema(Guid guid, string name, IList<KeyValuePair<string, Type>> fields)
        {
            GUID = guid;
            SchemaName = name;
            Fields = fields.ToList();
        }

        public Guid GUID { get; private set; }
        public string SchemaName { get; private set; }
        internal List<KeyValuePair<string, Type>> Fields { get; private set; }

        public static Schema Lookup(Guid guid)
        {
            lock (Registry)
            {
                Schema s;
                return Registry.TryGetValue(guid, out s) ? s : null;
            }
        }

        internal static Schema Register(Schema schema)
        {
            lock (Registry)
            {
                Schema existing;
                if (Registry.TryGetValue(schema.GUID, out existing)) return existing;
                Registry[schema.GUID] = schema;
                return schema;
            }
        }

        internal Type FieldType(string fieldName)
        {
            var f = Fields.FirstOrDefault(p => p.Key == fieldName);
            if (f.Key == null) throw new ArgumentException("The schema " + SchemaName + " has no field " + fieldName + ".");
            return f.Value;
        }
    }

    public class SchemaBuilder
    {
        private readonly Guid guid;
        private string name = string.Empty;
        private readonly List<KeyValuePair<string, Type>> fields = new List<KeyValuePair<string, Type>>();

        public SchemaBuilder(Guid guid)
        {
            if (Schema.Lookup(guid) != null) throw new ArgumentException("A schema with this GUID already exists.");
            this.guid = guid;
        }

        public SchemaBuilder SetSchemaName(string name) { this.name = name; return this; }

        public FieldBuilder AddSimpleField(string fieldName, Type fieldType)
        {
            if (fields.Any(f => f.Key == fieldName)) throw new ArgumentException("The field " + fieldName + " is already defined.");
            fields.Add(new KeyValuePair<string, Type>(fieldName, fieldType));
            return new FieldBuilder(fieldName);
        }

        public Schema Finish() { return Schema.Register(new Schema(guid, name, fields)); }
    }

    public class FieldBuilder
    {
        internal FieldBuilder(string name) { Name = name; }
        internal string Name { get; private set; }
    }

    public class Entity
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Entity() { }
        public Entity(Schema schema) { Schema = schema; }

        public Schema Schema { get; private set; }
        public bool IsValid() { return Schema != null; }

        public FieldType Get<FieldType>(string fieldName)
        {
            if (Schema == null) throw new InvalidOperationException("The entity is not valid.");
            Schema.FieldType(fieldName);
            object v;
            return values.TryGetValue(fieldName, out v) ? (FieldType)v : default(FieldType);
        }

        public void Set<FieldType>(string fieldName, FieldType value)
        {
            if (Schema == null) throw new InvalidOperationException("The entity is not valid.");
            if (Schema.FieldType(fieldName) != typeof(FieldType))
                throw new ArgumentException("The field " + fieldName + " does not hold " + typeof(FieldType).Name + ".");
            values[fieldName] = value;
        }

        internal Entity Copy()
        {
            var e = new Entity(Schema);
            foreach (var kv in values) e.values[kv.Key] = kv.Value;
            return e;
        }
    }

    /// <summary>Passes elements that carry an entity of the schema.</summary>
    public class ExtensibleStorageFilter : ElementFilter
    {
        private readonly Guid schemaGuid;
        public ExtensibleStorageFilter(Guid schemaGuid) { this.schemaGuid = schemaGuid; }
        internal override bool Passes(Element e) { return e.entities.ContainsKey(schemaGuid); }
    }
}
