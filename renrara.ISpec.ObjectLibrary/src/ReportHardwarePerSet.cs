/*
 * Report block for one hardware set, holding the set's quantity, sort order, notes, labels for its
 * doors, and its hardware item lines, all shaped for XML serialization.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable()]
    public class ReportHardwarePerSet
    {
        public ReportHardwarePerSet()
            : base()
        {
            // Items starts empty, but Doors is never created here and stays null until assigned.
            this.Items = new List<ReportHardwarePerSetItem>();
        }

        [XmlAttribute()]
        public string HWSet
        {
            get;
            set;
        }

        [XmlAttribute()]
        public double Quantity
        {
            get;
            set;
        }

        [XmlAttribute()]
        public double SortOrder
        {
            get;
            set;
        }

        [XmlAttribute()]
        public string Notes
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
        public string DoorsHeader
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


        /// <summary>
        /// Door entries kept as plain strings and written as a wrapped XML list.
        /// </summary>
        [XmlArray()]
        public List<string> Doors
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
