using System;
using System.Data;
using System.Xml;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite
{
    /// <summary>
    /// Represents a structured object for the SPECIFICATIONIMPORTS table.
    /// </summary>
    [Serializable]
    public class SpecificationImport
    {
        /// <summary>
        /// The Unique Object Identifier for this import record.
        /// </summary>
        [XmlAttribute]
        public long UserID { get; set; }

        /// <summary>
        /// The unique version identifier that was imported.
        /// </summary>
        [XmlAttribute]
        public long VersionID { get; set; }

        /// <summary>
        /// The project GUID in ISpecification. This is needed to make the processing
        /// of CLUMA documents work as expected.
        /// </summary>
        [XmlAttribute]
        public string ProjectGUID { get; set; }

        /// <summary>
        /// The name of the project that was imported.
        /// </summary>
        [XmlAttribute]
        public string ProjectName { get; set; }

        /// <summary>
        /// The location of the file that was imported.
        /// </summary>
        [XmlAttribute]
        public string ImportLocation { get; set; }

        /// <summary>
        /// The contents that have been imported.
        /// </summary>
        [XmlIgnore]
        public string ImportedContents { get; set; }

        /// <summary>
        /// Used for serializing/deserialzing the imported CLUMA document contents as a CDataSection.
        /// </summary>
        [XmlText]
        public XmlNode[] ImportedDocumentContents
        {
            // The XmlSerializer calls this setter when reading. Null clears ImportedContents to
            // empty. Exactly one node, the CDATA section, is accepted, and zero or several nodes
            // throw. The node's Value is the raw text inside the CDATA.
            set
            {
                if (value == null)
                {
                    ImportedContents = string.Empty;
                    return;
                }

                if (value.Length != 1)
                {
                    throw new InvalidOperationException(
                        String.Format("Invalid array length {0}", value.Length));
                }
                ImportedContents = value[0].Value;
            }
            get
            {
                // Wraps ImportedContents in a single CDATA section so the document's markup is
                // written without escaping. The new XmlDocument only serves to create the node.
                XmlDocument doc = new XmlDocument();
                return new XmlNode[1] { doc.CreateCDataSection(ImportedContents) };
            }
        }

        /// <summary>
        /// Gets a SpecificationImport object from the data reader provided
        /// </summary>
        /// <param name="reader">Database connection data reader object.</param>
        /// <returns>Populated object if some records are present, null otherwise.</returns>
        public static SpecificationImport Extract(IDataReader reader)
        {
            // Unlike Country.Extract, any exception yields null rather than a partial object, so
            // callers must check for null. ImportedContents is never read from the reader.
            try
            {
                SpecificationImport si = new SpecificationImport();
                if (Helper.HasColumn(reader, "UserID"))
                {
                    si.UserID = Helper.ConvertNull(reader["UserID"], (long)0);
                }
                if (Helper.HasColumn(reader, "VersionID"))
                {
                    si.VersionID = Helper.ConvertNull(reader["VersionID"], (long)0);
                }
                if (Helper.HasColumn(reader, "ProjectGUID"))
                {
                    si.ProjectGUID = Helper.ConvertNull(reader["ProjectGUID"], string.Empty);
                }
                if (Helper.HasColumn(reader, "ProjectName"))
                {
                    si.ProjectName = Helper.ConvertNull(reader["ProjectName"], string.Empty);
                }
                if (Helper.HasColumn(reader, "ImportLocation"))
                {
                    si.ImportLocation = Helper.ConvertNull(reader["ImportLocation"], string.Empty);
                }
                return si;
            }
            catch { return null; }
        }
    }
}
