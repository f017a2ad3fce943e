/*
 * Report block for one door type, holding its ID, image, door label, hardware set and quantity,
 * with layout blocks and hardware item lines for XML output.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable()]
    public class ReportHWPerDoorType
    {
        public ReportHWPerDoorType()
            : base()
        {
            // Only Items is created here; Blocks stays null until a caller assigns it, so code
            // that reads Blocks must allow for null.
            this.Items = new List<ReportHardwarePerSetItem>();
        }

        [XmlAttribute()]
        public int DoorTypeID
        {
            get;
            set;
        }

        [XmlAttribute()]
        public string ImageLocation
        {
            get;
            set;
        }

        [XmlAttribute()]
        public string DoorsLabel
        {
            get;
            set;
        }

        [XmlAttribute()]
        public string HWSet
        {
            get;
            set;
        }

        [XmlAttribute]
        public double Quantity
        {
            get;
            set;
        }

        [XmlArray()]
        public List<DoorTypeBlock> Blocks
        {
            get;
            set;
        }

        [XmlArray()]
        public List<ReportHardwarePerSetItem> Items
        {
            get;
            set;
        }
    }
}
