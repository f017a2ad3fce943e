/*
 * Base contract holding a project's identifier, which IProject and IBaseVersion both inherit.
 */
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary {
    public interface IBaseProject {
        [System.Xml.Serialization.XmlAttribute]
        long ProjectID { get; set; }
    }
}
