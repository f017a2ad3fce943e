/*
 * Two small XML-serializable lookup records, a report and a frequency, each keyed by a byte id, so
 * their ids range from 0 to 255.
 */
using renrara.ISpec.ObjectLibrary;
using System;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public class Report
    {
        [XmlAttribute]
        public byte ReportID { get; set; }
        [XmlAttribute]
        public string ReportName { get; set; }
    }
    [Serializable]
    public class Frequency
    {
        [XmlAttribute]
        public byte FrequencyID { get; set; }
        [XmlAttribute]
        public string FrequencyDescription { get; set; }
        [XmlAttribute]
        public int DaysInPeroid { get; set; }
    }
    
}
