/*
 * Describes one versioned file, with its name, path, version text, size, a long ByteCode value and
 * a critical flag, all written as XML attributes. ToString joins these values into one
 * pipe-separated line.
 */
using System;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite
{
    [System.Serializable]
    public class VersionFile
    {
        #region Version File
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

        #endregion

        #region Methods

        public override string ToString()
        {
            // Any exception raised while formatting yields an empty string instead of leaving
            // ToString.
            try
            {
                return string.Format("Name:[{0}]|Path:[{1}]|ByteCode:[{2}]|Version:[{3}]|Size:[{4}]", Filename, FullPath, ByteCode, Version, SizeInBytes);
            }
            catch
            {
                return string.Empty;
            }
        }

        #endregion
    }
}
