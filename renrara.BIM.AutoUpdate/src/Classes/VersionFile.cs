/*
 * Describes one file within a version, with its name, path, version text, size and a critical
 * flag, serialized as XML attributes, and gives a one-line text summary.
 */
namespace AutoUpdate.Classes
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class VersionFile
    {
        [XmlAttribute]
        public int VersionFileID { get; set; }
        [XmlAttribute]
        public string GUID { get; set; }
        [XmlAttribute]
        public string Filename { get; set; }
        [XmlAttribute]
        public string FullPath { get; set; }
        [XmlAttribute]
        public string Version { get; set; }
        [XmlAttribute]
        public long ByteCode { get; set; }
        [XmlAttribute]
        public long SizeInBytes { get; set; }

        [XmlAttribute]
        public bool IsCritical { get; set; }

        /// <summary>
        /// Gives, for example, Name:[a.dll]|Path:[bin]|ByteCode:[0]|Version:[1.0]|Size:[2048];
        /// IsCritical, VersionFileID and GUID are left out.
        /// </summary>
        public override string ToString()
        {
            try
            {
                return string.Format("Name:[{0}]|Path:[{1}]|ByteCode:[{2}]|Version:[{3}]|Size:[{4}]", this.Filename, this.FullPath, this.ByteCode, this.Version, this.SizeInBytes);
            }
            catch { return string.Empty; }
        }
    }
}
