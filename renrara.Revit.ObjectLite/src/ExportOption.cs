using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite
{
    /// <summary>
    /// Both properties serialize as XML attributes, so an XmlSerializer round trip keeps the
    /// element ID and document title together on one element.
    /// </summary>
    [System.Serializable()]
    public class ExportOption
    {
        #region Properties

        #region ElementID
        /// <summary>
        /// Gets or sets the ElementID.
        /// </summary>
        /// <value>The ElementID.</value>
        [XmlAttribute()]
        public long ElementID { get; set; }
        #endregion

        #region DocumentTitle
        /// <summary>
        /// Gets or sets the DocumentTitle.
        /// </summary>
        /// <value>The DocumentTitle.</value>
        [XmlAttribute()]
        public string DocumentTitle { get; set; }
        #endregion

        #endregion Properties
    }
}
