/*
 * Describes a configurable field by identifier, name, label, visibility and active flag, plus an
 * IsEmpty check whose rule each implementation defines.
 */
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary {
	public interface IField { 
		[XmlAttribute]
		long FieldID { get; set; }
		[XmlAttribute]
		string FieldName { get; set; }
		[XmlAttribute]
		string FieldLabel { get; set; }
		[XmlAttribute]
		bool ShowField { get; set; }
		[XmlAttribute]
		bool IsActive { get; set; }

		bool IsEmpty();
	}
}
