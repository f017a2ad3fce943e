/*
 * Carries a file name and its bytes for XML serialisation. FileContent is hidden from
 * XmlSerializer, and FileByteArrary exposes the same array under the FileContent element name,
 * which XmlSerializer writes as base64 text.
 */
using System;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public class FileResult
    {
        // Properties
        #region "Properties"
        [XmlAttribute]
        public string Filename { get; set; }
        [XmlIgnore]
        public byte[] FileContent { get; set; }
        [XmlElement("FileContent")]
        public byte[] FileByteArrary
        {
            // Both branches return FileContent as it is, so null stays null and no copy of the
            // array is made.
            get
            {
                if (FileContent != null)
                {
                    return FileContent;
                }
                return null;
            }
            set
            {
                if (value != null)
                {
                    FileContent = value;
                }
                else
                {
                    FileContent = null;
                }
            }
        }
        #endregion

        // Constructors
        #region Constructors
        public FileResult() { }
        #endregion
    }
}
