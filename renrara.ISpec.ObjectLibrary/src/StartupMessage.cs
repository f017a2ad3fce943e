/*
 * Holds a message with a header, a body and a display window, read from one data row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
  [Serializable]
  public class StartupMessage
  {
    [XmlAttribute]
    public int MessageID { get; set; }

    [XmlAttribute]
    public string MessageHeader { get; set; }

    [XmlAttribute]
    public string MessageText { get; set; }

    [XmlAttribute]
    public DateTime DisplayFrom { get; set; }

    [XmlAttribute]
    public DateTime DisplayUntil { get; set; }

    /// <summary>
    /// Only columns named in availableColumns are read, and the others keep their defaults; DB null
    /// text becomes an empty string and a DB null date becomes DateTime.MinValue, so a row with
    /// DisplayUntil null yields DisplayUntil equal to DateTime.MinValue. If any read or conversion
    /// throws, the whole result is dropped and null is returned.
    /// </summary>
    public static StartupMessage Extract(IDataReader reader, HashSet<string> availableColumns)
    {
      try
      {
        StartupMessage result = new StartupMessage();
        if (availableColumns.Contains("MessageID"))
        {
          result.MessageID = Utility.ConvertNull<Int32>(reader["MessageID"], 0);
        }
        if (availableColumns.Contains("MessageHeader"))
        {
          result.MessageHeader = Utility.ConvertNull<String>(reader["MessageHeader"], String.Empty);
        }
        if (availableColumns.Contains("MessageText"))
        {
          result.MessageText = Utility.ConvertNull<String>(reader["MessageText"], String.Empty);
        }
        if (availableColumns.Contains("DisplayFrom"))
        {
          result.DisplayFrom = Utility.ConvertNull<DateTime>(reader["DisplayFrom"], DateTime.MinValue);
        }
        if (availableColumns.Contains("DisplayUntil"))
        {
          result.DisplayUntil = Utility.ConvertNull<DateTime>(reader["DisplayUntil"], DateTime.MinValue);
        }
        return result;
      }
      catch
      {
        return null;
      }
    }
  }
}
