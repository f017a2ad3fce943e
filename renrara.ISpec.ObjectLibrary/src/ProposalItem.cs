/*
 * Extends Product with the quantity, price and discount for one line of a proposal. Instances come
 * either from an existing product, copied property by property, or from a database row. In the row
 * case, the product part is extracted first and the proposal columns are layered on top.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using System.Reflection;
using System.Collections.Generic;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public sealed class ProposalItem : Product
    {
        public ProposalItem()
        {
        }
        /// <summary>
        /// Copies every public property of baseInfo's runtime type onto the same-named writable
        /// property of this item, matched by name through reflection. Names with no match here, or
        /// only a read-only match, are skipped. A match whose type cannot accept the value makes
        /// SetValue throw.
        /// </summary>
        public ProposalItem(IProduct baseInfo)
        {
            PropertyInfo[] pis = new List<PropertyInfo>(baseInfo.GetType().GetProperties()).ToArray();
            foreach (PropertyInfo pi in pis)
            {
                PropertyInfo pi2 = this.GetType().GetProperty(pi.Name);
                if (pi2 != null && pi2.CanWrite)
                {
                    object val = baseInfo.GetType().GetProperty(pi.Name).GetValue(baseInfo, null);
                    pi2.SetValue(this, val, null);
                }
            }
        }
        #region Properties
        [XmlAttribute]
        public long ProposalID { get; set; }
        [XmlAttribute]
        public long ProposalItemID { get; set; }
        [XmlAttribute]
        public long BasedOnID { get; set; }
        [XmlAttribute]
        public double ProductPrice { get; set; }
        [XmlAttribute]
        public double Quantity { get; set; }
        [XmlAttribute]
        public double PercentageDiscount { get; set; }
        #endregion

        #region Static Methods
        /// <summary>
        /// Runs Product.Extract on the same row and copies its result onto the new item through
        /// Utility.CopyProperties before reading the proposal-specific columns, so those six
        /// columns are assigned last. Missing columns leave ids at 0 and amounts at 0.0.
        /// </summary>
        public static ProposalItem Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            ProposalItem proposal = new ProposalItem();
            Utility.CopyProperties(Product.Extract(reader, availableColumns), proposal);
            if (availableColumns.Contains("ProposalID"))
            {
                proposal.ProposalID = Utility.ConvertNull(reader["ProposalID"], 0L);
            }
            if (availableColumns.Contains("ProposalItemID"))
            {
                proposal.ProposalItemID = Utility.ConvertNull(reader["ProposalItemID"], 0L);
            }
            if (availableColumns.Contains("BasedOnID"))
            {
                proposal.BasedOnID = Utility.ConvertNull(reader["BasedOnID"], 0L);
            }
            if (availableColumns.Contains("ProductPrice"))
            {
                proposal.ProductPrice = Utility.ConvertNull(reader["ProductPrice"], 0.0);
            }
            if (availableColumns.Contains("Quantity"))
            {
                proposal.Quantity = Utility.ConvertNull(reader["Quantity"], 0.0);
            }
            if (availableColumns.Contains("PercentageDiscount"))
            {
                proposal.PercentageDiscount = Utility.ConvertNull(reader["PercentageDiscount"], 0.0);
            }
            return proposal;
        }
        #endregion

    }
}
