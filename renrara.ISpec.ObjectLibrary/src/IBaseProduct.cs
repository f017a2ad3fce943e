/*
 * Declares the three identifiers that key a product: product, language and category, each marked
 * as an XML attribute.
 */
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary {
    public interface IBaseProduct {
        [XmlAttribute]
        long ProductID { get; set; }

        [XmlAttribute]
        int ISpecLanguageID { get; set; }

        [XmlAttribute]
        int CategoryID { get; set; }

    }
}
