/*
 * Value type pairing a handing code with its description, filled from a reader row whose column
 * names the caller passes as a set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
  [Serializable]
  public struct DoorHanding
  {
    [XmlAttribute]
    public string Handing { get; set; }

    [XmlAttribute]
    public string HandingDescription { get; set; }

    public static DoorHanding Extract(IDataReader reader, HashSet<string> availableColumns)
    {
      var result = new DoorHanding();
      // Any exception thrown while reading is logged and swallowed. The struct is returned with
      // whatever fields were set before the failure, so callers always get a value.
      try
      {
        if (availableColumns.Contains("Handing")) { result.Handing = Utility.ConvertNull<string>(reader["Handing"], String.Empty); }
        if (availableColumns.Contains("HandingDescription")) { result.HandingDescription = Utility.ConvertNull<string>(reader["HandingDescription"], String.Empty); }
      }
      catch (Exception e)
      {
        ISpecLogger.Log("DoorHanding.Extract", e);
      }
      return result;
    }

    public override string ToString()
    {
      // A handing "L" described as "Left" prints as "[L] - Left"; null parts print as empty,
      // giving "[] - ".
      return "[" + Handing + "] - " + HandingDescription;
    }
  }
}
