using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    // The attribute applies to Logon even with the region directive in between. Success and
    // LogonResult are set separately, and nothing here keeps them consistent.
    [System.Serializable]

    #region Public Class Logon

    public class Logon
    {
        /// <summary>
        /// Logged in user details
        /// </summary>
        [XmlElement]
        public ISpecUser UserDetails { get; set; }

        /// <summary>
        /// A string containing the logon result either BLANKPASSWORD/BLANKUSERNAME/USERNOTFOUND/SUCCESS
        /// </summary>
        [XmlAttribute]
        public string LogonResult { get; set; }

        /// <summary>
        /// A boolean indicating if the logon attempt was a success or not
        /// </summary>
        [XmlAttribute]
        public bool Success { get; set; }

    }

    #endregion Public Class Logon
}
