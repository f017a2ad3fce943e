/*
 * Pairs a product's latest data with the quantity and version IDs of a second version, so that the
 * two can be compared. The five-argument constructor copies the Product's properties onto the new
 * object with Utility.CopyProperties, then records both quantities and version IDs. GetDifferences
 * and Clone both walk the public properties of ProductVersion by reflection, including the
 * inherited Product properties.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary.Products
{
    [Serializable]
    public class ProductVersion : Product, ICloneable
    {
        public ProductVersion() { }
        /// <summary>
        /// latestProd supplies the copied properties and also LatestQty, taken from its DefaultQty.
        /// compQty is stored separately as CompareQty.
        /// </summary>
        public ProductVersion(Product latestProd, double compQty, long projID, long latestVersionID, long compVersionID)
        {
            Utility.CopyProperties(latestProd, this);
            LatestQty = latestProd.DefaultQty;
            CompareQty = compQty;
            ProjectID = projID;
            LatestVersionID = latestVersionID;
            CompareVersionID = compVersionID;
        }

        [XmlAttribute]
        public long ProjectID { get; set; }

        [XmlAttribute]
        public long LatestVersionID { get; set; }

        [XmlAttribute]
        public double LatestQty { get; set; }

        [XmlAttribute]
        public long CompareVersionID { get; set; }

        [XmlAttribute]
        public double CompareQty { get; set; }

        /// <summary>
        /// Only value types and strings are compared; lists and other object properties are
        /// skipped. object.Equals compares the boxed values by value. Each difference is appended
        /// as "Name: [a =&gt; b]|" and the final "|" is removed. For example, LatestQty 2 against 3
        /// yields "LatestQty: [2 =&gt; 3]". Identical products yield an empty string.
        /// </summary>
        public static string GetDifferences(ProductVersion prodA, ProductVersion prodB)
        {
            var result = new StringBuilder();
            var baseType = typeof(ProductVersion);
            var properties = new List<PropertyInfo>(baseType.GetProperties());
            foreach (var prop in properties)
            {
                if (prop.PropertyType.IsClass && prop.PropertyType != typeof(string)) continue;
                var valA = prop.GetValue(prodA);
                var valB = prop.GetValue(prodB);
                if (!object.Equals(valA, valB))
                {
                    result.Append(string.Format("{0}: [{1} => {2}]|", prop.Name, valA, valB));
                }
            }
            string prefix = result.ToString();
            return prefix.Length == 0 ? prefix : prefix.Remove(prefix.Length - 1, 1);
        }

        /// <summary>
        /// Copies every public property onto a new instance; properties that hold objects end up
        /// shared between the two. The first setter that throws stops the copy, and the partly
        /// filled object is returned after logging. It is declared new and ICloneable is listed
        /// again, so calls through ICloneable reach this method, but calls through a Product-typed
        /// reference do not.
        /// </summary>
        public new object Clone()
        {
            Product product = new ProductVersion();
            try
            {
                var baseType = typeof(ProductVersion);
                var properties = new List<PropertyInfo>(baseType.GetProperties());
                foreach (var prop in properties)
                {
                    prop.SetValue(product, prop.GetValue(this));
                }
            }
            catch (Exception ioex)
            {
                ISpecLogger.Log("ProductVersion.Clone()", ioex);
            }
            return product;
        }
    }
}
