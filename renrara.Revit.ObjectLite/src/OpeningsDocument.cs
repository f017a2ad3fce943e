/*
 * Holds a list of openings plus header attributes (type, date, ID, version, count) that are
 * written to XML and BSON, and defines how two such documents compare. The == operator checks the
 * header fields and list sizes first. It then matches each opening of the second document to one
 * in the first by GUID and compares each pair with Opening's own ==. Equals delegates to
 * Helper.Compare, and GetHashCode mixes only header fields. The runtime-only members are kept out
 * of the XML.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace renrara.Revit.ObjectLite {
    [Serializable, BsonIgnoreExtraElements]
    [XmlRoot("ObjectLite.OpeningsDocument", Namespace = "http://openings.example/ObjectLite.OpeningsDocument")]
    public class OpeningsDocument {
        /// <summary>
        /// Starts at 0 and plays no part in equality or hashing.
        /// </summary>
        [XmlIgnore]
        public int CurrentDoorNumber {
            get;
            set;
        }
        [XmlIgnore]
        public Dictionary<string, List<Opening>> Groups {
            get;
            set;
        }

        /// <summary>
        /// The lists are created here so that comparison and serialization of a fresh instance
        /// never meet a null collection.
        /// </summary>
        public OpeningsDocument() {
            CurrentDoorNumber = 0;
            Openings = new List<Opening>();
            DocumentType = DocumentType.Full;
            Groups = new Dictionary<string, List<Opening>>();
        }

        public static bool operator ==(OpeningsDocument currentDoc, OpeningsDocument newDoc) {
            try {
                if (ReferenceEquals(currentDoc, newDoc)) {
                    return true;
                }

                // Casting to object makes these null tests bypass this overloaded operator, which
                // would otherwise call itself.
                if (((object)currentDoc == null) || ((object)newDoc == null)) {
                    return false;
                }

                bool retValue = true;
                // Opening Count
                try {
                    if (currentDoc.NumberOpenings != newDoc.NumberOpenings) {
                        return false;
                    }
                    // Sizes are compared before the loop because the loop only looks up newDoc
                    // openings in currentDoc; for example, 3 openings against 4 fail here without
                    // any lookup.
                    if (currentDoc.Openings.Count != newDoc.Openings.Count) {
                        return false;
                    }
                    if (currentDoc.DocumentType != newDoc.DocumentType) {
                        return false;
                    }
                    if (currentDoc.Version != newDoc.Version) {
                        return false;
                    }
                    Opening findOpening = null;

                    // every newDoc opening must exist in the currentDoc 
                    foreach (Opening checkOpening in newDoc.Openings) {
                        // Find scans linearly and returns the first opening with that GUID, so the
                        // whole comparison is quadratic in the opening count.
                        findOpening = currentDoc.Openings.Find(x => x.GUID == checkOpening.GUID);
                        if (findOpening == null) {
                            return false;
                        }

                        // compute result 
                        retValue &= findOpening == checkOpening;
                        if (!retValue) {
                            return retValue;
                        }
                    }
                } catch {
                    // Any exception raised while comparing, such as from a null Openings list,
                    // yields false instead of propagating.
                    return false;
                }
                return retValue;
            } catch {
                return false;
            }
        }
        public static bool operator !=(OpeningsDocument currentDoc, OpeningsDocument newDoc) {
            try {
                // A null document compared with a non-null one gives true here.
                return !(currentDoc == newDoc);
            } catch {
                return false;
            }
        }

        public override bool Equals(object obj) {
            try {
                OpeningsDocument doc = obj as OpeningsDocument;
                if ((object)doc == null) {
                    return false;
                } else {
                    return Helper.Compare(this, doc);
                }
            } catch {
                return false;
            }
        }

        public bool Equals(OpeningsDocument b) {
            try {
                return Helper.Compare(this, b);
            } catch {
                return false;
            }
        }

        public override int GetHashCode() {
            try {
                // Version is coalesced so that a null version hashes as an empty string instead of
                // throwing. Openings are left out of the hash, so documents that differ only in
                // their openings share a hash.
                return DocumentType.GetHashCode() ^ DocumentDate.GetHashCode() ^ DocumentID ^ NumberOpenings ^ (Version ?? string.Empty).GetHashCode();
            } catch {
                try {
                    // This falls back to the reference-based hash, and -1 is used if even that
                    // fails.
                    return base.GetHashCode();
                } catch { }
                return -1;
            }
        }

        [XmlIgnore]
        public Project ProjectDetails { get; set; }

        [XmlAttribute]
        public DocumentType DocumentType { get; set; }
        [XmlAttribute]
        public DateTime DocumentDate { get; set; }
        [XmlAttribute]
        public int DocumentID { get; set; }
        [XmlAttribute]
        public string Version { get; set; }
        [XmlAttribute]
        public int NumberOpenings { get; set; }

        [XmlArray]
        public List<Opening> Openings {
            get; set;
        }
    }
}
