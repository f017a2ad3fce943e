/*
 * Describes one released version, serialized as XML attributes, and parses its version text when
 * asked.
 */
namespace AutoUpdate.Classes
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
   public class BIMVersion
    {

        [XmlAttribute]
        public long VersionID { get; set; }
        [XmlAttribute]
        public string VersionStr { get; set; }
        [XmlAttribute]
        public string VersionDescription { get; set; }

        [XmlAttribute]
        public string URL { get; set; }

        /// <summary>
        /// Parsed again on each read and left out of XML; Version.Parse throws if VersionStr is
        /// null or malformed.
        /// </summary>
        [XmlIgnore]
        public Version Version { get { return Version.Parse(VersionStr); } }

    }
}
