/*
 * Ironmongery entry pairing a Code with a list of description lines; both constructors start
 * Description as an empty list, so lines can be appended at once.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite {
    public class IronmongeryItem {
        public IronmongeryItem() {
            Description = new List<string>();
        }
        public IronmongeryItem(string code) {
            Code = code;
            Description = new List<string>();
        }

        [XmlAttribute]
        public string Code {
            get;
            set;
        }
        [XmlAttribute]
        public List<string> Description {
            get; set;
        }
    }
}
