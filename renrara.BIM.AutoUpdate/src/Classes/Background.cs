namespace AutoUpdate.Classes
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// A file of the update being downloaded in the background, as kept in BackgroundUpdate.xml
    /// </summary>
    [Serializable]
    public class Background : VersionFile
    {
        [XmlAttribute]
        public string TemporaryFileLocation { get; set; }
        [XmlAttribute]
        public bool Downloaded { get; set; }
        [XmlAttribute]
        public bool Replaced { get; set; }
        [XmlAttribute]
        public bool Failed { get; set; }

        public Background()
        {
        }

        public Background(VersionFile file)
        {
            VersionFileID = file.VersionFileID;
            GUID = file.GUID;
            Filename = file.Filename;
            FullPath = file.FullPath;
            Version = file.Version;
            ByteCode = file.ByteCode;
            SizeInBytes = file.SizeInBytes;
            IsCritical = file.IsCritical;
        }

        public Background(Background background) : this((VersionFile)background)
        {
            TemporaryFileLocation = background.TemporaryFileLocation;
            Downloaded = background.Downloaded;
            Replaced = background.Replaced;
            Failed = background.Failed;
        }
    }
}
