/*
 * Version name and sequence number; it inherits no identifier, unlike IBaseVersion.
 */
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary {
	public interface IVersion {
		[XmlAttribute]
		string VersionName { get; set; }

		[XmlAttribute]
		long Sequence { get; set; }

	}
}
