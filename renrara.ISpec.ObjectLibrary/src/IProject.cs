/*
 * Adds a name to the project identifier inherited from IBaseProject.
 */
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary {
    public interface IProject : IBaseProject {
        [System.Xml.Serialization.XmlAttribute]
        string ProjectName { get; set; }

    }
}
