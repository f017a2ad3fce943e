/*
 * Serializable element carrying one Parameters collection in Data. The constructor creates that
 * collection empty, so Data is non-null before any XML is read into it.
 */
using System;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite
{
    [Serializable()]
    public class ExportedOpening : BaseElement
    {
        #region Constructor
        public ExportedOpening()
        {
            this.Data = new Parameters();
        }
        #endregion Constructor

        #region Properties

        #region Data
        [XmlArray()]
        public Parameters Data { get; set; }
        #endregion

        #endregion Properties
    }
}
