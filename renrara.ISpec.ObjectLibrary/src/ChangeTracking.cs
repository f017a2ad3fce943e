/*
 * Pairs the user responsible for a change with the date of that change.
 */
using System;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable()]
    public sealed class ChangeTracking
    {
        [XmlElement()]
        public ISpecUser ResponsibleUser { get; set; }

        [XmlAttribute()]
        public DateTime ChangeDate { get; set; }
    }
}
