/*
 * Full product contract that adds pricing, default quantity, descriptive codes, sourcing, sort
 * order and status flags to the base identifiers, each marked as an XML attribute. Through
 * ICloneable it also requires Clone, which returns object, so callers must cast the copy back to
 * IProduct; whether the copy is deep or shallow is left to each implementer.
 */
using System;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
	public interface IProduct : IBaseProduct, ICloneable {

		[XmlAttribute]
        string ProductGUID { get; set; }

        [XmlAttribute]
        double DefaultQty { get; set; }

        [XmlAttribute]
        double ListPrice { get; set; }

        [XmlAttribute]
        string ProductCode { get; set; }

        [XmlAttribute]
        string ProductDescription { get; set; }

        [XmlAttribute]
        string Unit { get; set; }

		[XmlAttribute]
		string Finish { get; set; }
		[XmlAttribute]
		string Make { get; set; }

		[XmlAttribute]
		double SortOrder { get; set; }

		[XmlAttribute]
        string SAPKitCode { get; set; }

        [XmlAttribute]
        string ProductItem { get; set; }

        [XmlAttribute]
        string ProductType { get; set; }

        [XmlAttribute]
        string ProductSource { get; set; }

        [XmlAttribute]
        bool IsCustom { get; set; }

        [XmlAttribute]
        string ProductNote { get; set; }

        [XmlAttribute]
        string OppositionProductCodes { get; set; }

        [XmlAttribute]
        string Supplier { get; set; }

        /// <summary>
        /// Synced and IsActive repeat names found on INote, but IProduct does not inherit INote, so
        /// the two sets are separate members.
        /// </summary>
        [XmlAttribute]
        bool Synced { get; set; }

        [XmlAttribute]
        bool IsActive { get; set; }

        [XmlAttribute]
        long SAPProductID { get; set; }

        [XmlAttribute]
        bool Cylinder { get; set; }

		[XmlAttribute]
		bool SystemLibrary { get; set; }
	}
}
