/*
 * Stores named numeric amounts as a dictionary from key to double and round-trips them through XML
 * as a flat run of Division elements with Name and Value attributes; WriteXml writes only those
 * children, so the enclosing element comes from the caller and ReadXml steps into and out of it.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;

namespace renrara.ISpec.ObjectLibrary.Reports
{
  public class ReportDivision<TKey, TValue> : Dictionary<TKey, double>, IXmlSerializable
  {
    #region IXmlSerializable Members

    public System.Xml.Schema.XmlSchema GetSchema()
    {
      return null;
    }

    public void ReadXml(XmlReader reader)
    {
      try
      {
        if (reader.IsEmptyElement)
        {
          reader.Read();
          return;
        }
        reader.MoveToContent();
        reader.Read();

        while (reader.NodeType != XmlNodeType.EndElement)
        {
          object key = reader.GetAttribute("Name");
          object value = reader.GetAttribute("Value");
          // A repeated Name keeps its first value, and a missing Value attribute reads as 0.
          if (!this.ContainsKey((TKey)key))
            this.Add((TKey)key, Utility.ConvertNull<double>(value, 0d));

          reader.Read();
        }
        reader.ReadEndElement(); 
      }
      catch
      {
      }
    }

    public void WriteXml(XmlWriter writer)
    {
      foreach (TKey key in this.Keys)
      {
        writer.WriteStartElement("Division");
        writer.WriteAttributeString("Name", key.ToString());
        // Values are written with two decimals in en-US form, so 1234.567 is written as
        // "1,234.57".
        writer.WriteAttributeString("Value", this[key].ToString("N2", Utility.defaultCulture));
        writer.WriteEndElement();
      }
    }

    #endregion

    #region Methods

    public int FindKey(TKey key)
    {
      return this.Keys.ToList().FindIndex(match => object.Equals(match, key));
    }

    #endregion
  }
}
