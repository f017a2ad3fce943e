using System;
using System.Data.SqlClient;

namespace renrara.ISpec.ObjectLibrary
{
    /// <summary>
    /// Links a product to an SAP kit by their IDs. Both IDs are written as XML attributes.
    /// </summary>
    [Serializable()]
    public class ProductSAPKit
    {
        #region Properties
        /// <summary>
        /// ProductID [ProductID] INT
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public long ProductID { get; set; }
        /// <summary>
        /// SAPKitID [SAPKitID] INT
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public long SAPKitID { get; set; }
        #endregion
    }
}
