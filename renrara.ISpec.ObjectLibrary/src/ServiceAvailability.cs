/*
 * Pairs a service name with whether it is available, as two XML attributes; the two-argument
 * constructor sets both, and the parameterless one serves XML serialization.
 */
using System;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable()]
    public class ServiceAvailability
    {
        #region Constructors
        public ServiceAvailability()
        {
        }

        public ServiceAvailability(String name, Boolean avail)
        {
            this.ServiceName = name;
            this.Available = avail;
        }
        #endregion

        #region Properties
        [System.Xml.Serialization.XmlAttribute()]
        public String ServiceName { get; set; }
        [System.Xml.Serialization.XmlAttribute()]
        public Boolean Available { get; set; }

        #endregion
    }
}
