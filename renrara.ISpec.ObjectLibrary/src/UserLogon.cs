/*
 * Plain record of a user's logon state on one machine, keyed by MAC address, with logon and logoff
 * times stored as XML attributes.
 */
using System;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
  [Serializable]
  public class UserLogon
  {
    [XmlAttribute]
    public Int64 UserID { get; set; }

    [XmlAttribute]
    public String MACAddress { get; set; }

    [XmlAttribute]
    public bool IsLoggedOn { get; set; }

    [XmlAttribute]
    public DateTime LogonDate { get; set; }

    [XmlAttribute]
    public DateTime LogOffDate { get; set; }
  }
}
