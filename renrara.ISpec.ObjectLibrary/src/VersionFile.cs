using System;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
  /// <summary>
  /// One file in a version listing. Numeric fields start at 0 and IsCritical at false; string
  /// fields stay null until set.
  /// </summary>
  [Serializable]
  public class VersionFile
  {
    #region Constructor
    public VersionFile()
    {
			VersionFileID = 0;
			ByteCode = 0;
			SizeInBytes = 0;
			IsCritical = false;
		}
    #endregion

    #region properties
    [XmlAttribute] public Int32 VersionFileID { get; set; }

		[XmlAttribute] public string GUID { get; set; }
    [XmlAttribute] public string Filename { get; set; }
    [XmlAttribute] public string FullPath { get; set; }
    [XmlAttribute] public string Version { get; set; }

    [XmlAttribute] public Int64 ByteCode { get; set; }

    [XmlAttribute] public Int64 SizeInBytes { get; set; }
    [XmlAttribute] public Boolean IsCritical { get; set; }
    #endregion

    public override string ToString()
    {
      // Null strings render as empty brackets, for example "[] - [a.dll] - ...".
      return $"[{FullPath}] - [{Filename}] - [{Version}] - [{ByteCode}] - [{SizeInBytes}] - [{IsCritical}]";
    }
  }

  /// <summary>
  /// Tracks one file through an update by comparing its installed, source, pending and downloaded
  /// entries. Any of the four may be null when that stage does not apply.
  /// </summary>
  [Serializable]
  public class UpdateFile
  {
    /// <summary>
    /// The File in the currently active installation
    /// </summary>
    [XmlElement]
    public VersionFile Original { get; set; }

    /// <summary>
    /// The File that is found on the update source that corresponds to the Original (same full path)
    /// </summary>
    [XmlElement]
    public VersionFile Archive { get; set; }

    /// <summary>
    /// The File that either is not existing on the target PC or is a more up-to-date version than the Original
    /// </summary>
    [XmlElement]
    public VersionFile ToDownload { get; set; }

    /// <summary>
    /// The File that has been downloaded to the target PC new/replacing with the latest version
    /// </summary>
    [XmlElement]
    public VersionFile Downloaded { get; set; }
  }

}
