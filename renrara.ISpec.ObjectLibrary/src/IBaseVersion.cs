/*
 * Extends the project identifier with a version identifier, so each version carries both.
 */
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary {
	public interface IBaseVersion : IBaseProject {
		[XmlAttribute]
		long VersionID { get; set; }
	}
}
