/*
 * Records who made a change and when, as an XML element with a user element and a date attribute.
 */
using System;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite.ISpec
{
    [System.Serializable]
    public sealed class ChangeTracking
    {
        #region Properties

        [XmlElement]
        public ISpecUser ResponsibleUser { get; set; }
        [XmlAttribute]
        public DateTime ChangeDate { get; set; }

        #endregion
    }
}
