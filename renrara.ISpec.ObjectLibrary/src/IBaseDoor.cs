/*
 * Marks a door record that has both version and project identity.
 */
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    public interface IBaseDoor : IBaseVersion, IBaseProject
    {
        [XmlAttribute]
        long DoorID { get; set; }
    }
}
