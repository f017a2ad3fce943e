/*
 * A flat line of report hardware data that holds display text, quantity, prices and a sort key as
 * simple values, all written as XML attributes. ReportDoor, ReportHWPerDoorType and
 * ReportHardwarePerSet each hold lists of it.
 */
using System;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    /// <summary>
    /// Used as part of the report model.   Contains only whats needed for the reporting
    /// </summary>
    [Serializable()]
    public class ReportHardwarePerSetItem
    {

        #region [XML fields]
        [System.Xml.Serialization.XmlAttribute]
        public string Image
        {
            get;
            set;
        }

       
        [System.Xml.Serialization.XmlAttribute]
        public string Code
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Product
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Finish
        {
            get;
            set;
        }

        /// <summary>
        /// Qty and Unit are strings, so the quantity is kept as text, unlike the numeric Price and
        /// Total.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string Qty
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Unit
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public double Price
        {
            get;
            set;
        }


        /// <summary>
        /// Total is stored on its own; nothing in this class derives it from Price and Qty, so the
        /// code that fills it must keep them consistent.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public double Total
        {
            get;
            set;
        }

        /// <summary>
        /// Sort is a double, so a value can sit between two others, for example 1.5 between 1 and
        /// 2.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public double Sort
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Item
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Supplier
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string URL
        {
            get;
            set;
        }

        /// <summary>
        /// Highlight is plain text, and this class does not restrict it to any fixed set of values.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string Highlight
        {
            get;
            set;
        }




        #endregion

    }
}
