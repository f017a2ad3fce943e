/*
 * Base for named Revit elements identified by Name, ElementID, GUID and ElementType, all written
 * as XML attributes. Equality comes in two forms: the == operator treats null and empty Name or
 * GUID as the same, whereas Equals compares the strings as they are. So an element with GUID null
 * and one with GUID "" are == but not Equals. GetHashCode maps null and empty strings to 0,
 * matching ==.
 */
using System;
using System.Xml.Serialization;

using renrara.Revit.ObjectLite.Component;

namespace renrara.Revit.ObjectLite {
    [Serializable]
    [XmlInclude(typeof(ElementType))]
    public class BaseElement {
        public BaseElement() {
        }

        public BaseElement(string name, long elementID, string guid) {
            Name = name;
            ElementID = elementID;
            GUID = guid;
        }

        /// <summary>
        /// A call with exactly three arguments binds to the three-parameter constructor, because C#
        /// prefers an overload that needs no default arguments; this one runs only when a type is
        /// passed.
        /// </summary>
        public BaseElement(string name, long elementID, string guid, ElementType type = Component.ElementType.None) {
            Name = name;
            ElementID = elementID;
            GUID = guid;
            ElementType = type;
        }

        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public long ElementID { get; set; }
        [XmlAttribute]
        public string GUID { get; set; }
        [XmlAttribute]
        public ElementType ElementType { get; set; }

        public static bool operator ==(BaseElement a, BaseElement b) {
            // The same reference, including both null, is equal; exactly one null is unequal.
            if (ReferenceEquals(a, b)) {
                return true;
            }

            if (((object)a == null) || ((object)b == null)) {
                return false;
            }
            if (((string.IsNullOrEmpty(a.Name) ? "" : a.Name)  == (string.IsNullOrEmpty(b.Name) ? "" : b.Name))
                && ((string.IsNullOrEmpty(a.GUID) ? "" : a.GUID) == (string.IsNullOrEmpty(b.GUID) ? "" : b.GUID))
                && a.ElementID == b.ElementID && a.ElementType == b.ElementType) {
                return true;
            }
            return false;
        }
        public static bool operator !=(BaseElement a, BaseElement b) {
            return !(a == b);
        }

        public override bool Equals(object obj) {
            BaseElement baseElement = obj as BaseElement;
            if ((object)baseElement == null) {
                return false;
            } else {
                return
                    (GUID == baseElement.GUID &&
                    Name == baseElement.Name &&
                    ElementID == baseElement.ElementID &&
                    ElementType == baseElement.ElementType);
            }
        }

        public bool Equals(BaseElement b) {
            return ((object)b != null) &&
                    (GUID == b.GUID &&
                    Name == b.Name &&
                    ElementID == b.ElementID &&
                    ElementType == b.ElementType);
        }

        public override int GetHashCode() {
            // XOR of the four hashes; Name and GUID count as 0 when null or empty, so elements
            // equal under == get equal hashes.
            return (!string.IsNullOrEmpty(GUID) ? GUID.GetHashCode() : 0) ^
                  (!string.IsNullOrEmpty(Name) ? Name.GetHashCode() : 0) ^
                   ElementID.GetHashCode() ^ ElementType.GetHashCode();
        }

        public override string ToString() {
            return string.Format("Name: {0} - ElementID: {1} - GUID: {2} - Type: {3}", Name, ElementID, GUID, ElementType);
        }
    }
}
