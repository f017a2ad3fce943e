/*
 * Plain holder for an email's recipients, sender, subject, body and mailto strings, each written
 * as an XML attribute; it has no logic of its own.
 */
using System;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
  [Serializable]
  public class dkEmail
  {
    [XmlAttribute]
    public string To { get; set; }

    [XmlAttribute]
    public string CC { get; set; }

    [XmlAttribute]
    public string BCC { get; set; }

    [XmlAttribute]
    public string From { get; set; }

    [XmlAttribute]
    public string Subject { get; set; }

    [XmlAttribute]
    public string Body { get; set; }

    [XmlAttribute]
    public string mailto { get; set; }

  }
}
