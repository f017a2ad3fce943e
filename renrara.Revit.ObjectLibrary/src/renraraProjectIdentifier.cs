/*
 * Keeps a per-document identifier in Revit extensible storage. A DataStorage element, found by
 * name, carries an entity of a fixed schema holding a Guid and the document path recorded when it
 * was created. Get looks the storage up and reads it, and calls Create to make or replace it when
 * asked.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using System;
using System.Linq;

namespace renrara.Revit.ObjectLibrary
{
    public class renraraProjectIdentifier
    {
        public static class renraraProjectIdentifierSchema
        {
            public static readonly Guid SchemaGuid = new Guid("{B65C59A3-0ADC-4917-9780-DDC489C052A9}");

            /// <summary>
            /// With create false this returns null when the schema is not yet registered in the
            /// session.
            /// </summary>
            public static Schema GetSchema(bool create = true)
            {
                var schema = Schema.Lookup(renraraProjectIdentifierSchema.SchemaGuid);
                if (create && schema == null)
                {
                    var sb = new SchemaBuilder(renraraProjectIdentifierSchema.SchemaGuid);
                    sb.SetSchemaName("renraraProjectIdentifier");
                    sb.AddSimpleField("Guid", typeof(Guid));
                    sb.AddSimpleField("DocumentPath", typeof(string));
                    schema = sb.Finish();
                }
                return schema;
            }
        }

        internal static ObjectLite.BaseElement Create(Document doc, DataStorage dataStorage, string name)
        {
            var result = new ObjectLite.BaseElement();

            // Opens its own transaction, so it must be called outside any open transaction. An
            // existing storage element is reused and its entity replaced.
            using (Transaction t = new Transaction(doc, "Create named Guid storage"))
            {
                t.Start();

                if (dataStorage == null) dataStorage = DataStorage.Create(doc);
                dataStorage.Name = name;

                var newEntity = new Entity(renraraProjectIdentifierSchema.GetSchema(true));
                Guid guid = Guid.NewGuid();
                result.GUID = guid.ToString();
                // Records the document's path at creation time, which is empty for a document that
                // was never saved.
                result.Name = doc.PathName;
                newEntity.Set<Guid>("Guid", guid);
                newEntity.Set<string>("DocumentPath", result.Name);

                dataStorage.SetEntity(newEntity);
                t.Commit();
                return result;
            }
        }

        /// <summary>
        /// Returns true only when an existing storage with a valid entity was read. A newly created
        /// identifier (through create or forceNewGUID) returns false with guid filled. With create
        /// false and no storage, guid keeps an empty GUID.
        /// </summary>
        public static bool Get(Document doc, string name, out ObjectLite.BaseElement guid, bool create = true, bool forceNewGUID = false)
        {
            bool result = false;

            guid = new ObjectLite.BaseElement() { GUID = string.Empty };

            var filter = new ExtensibleStorageFilter(renraraProjectIdentifierSchema.SchemaGuid);
            // Takes the first DataStorage carrying this schema whose Name equals name; name must
            // not be null.
            DataStorage dataStorage = new FilteredElementCollector(doc).OfClass(typeof(DataStorage)).WherePasses(filter).Where(e => name.Equals(e.Name)).FirstOrDefault() as DataStorage;

            if (dataStorage == null)
            {
                if (create) guid = Create(doc, dataStorage, name);
                return false;
            }
            else if (forceNewGUID)
            {
                guid = Create(doc, dataStorage, name);
                return false;
            }
            else
            {
                Entity entity = dataStorage.GetEntity(renraraProjectIdentifierSchema.GetSchema(false));
                if (entity.IsValid())
                {
                    guid.GUID = entity.Get<Guid>("Guid").ToString();
                    guid.Name = entity.Get<string>("DocumentPath");
                    result = true;
                }
            }

            return result;
        }
    }
}
