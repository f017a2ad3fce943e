using System;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{   
    [Serializable()]
    public class ProductPrice
    {
        /// <summary>
        /// Gets / sets the Product ID
        /// </summary>
        [XmlAttribute()]
        public long ProductID
        {
            get;
            set;
        }
        
        [XmlAttribute()]
        public DateTime PriceDate
        {
            get;
            set;
        }

        [XmlAttribute()]
        public double ListPrice
        {
            get;
            set;
        }

        [XmlAttribute()]
        public long ModifiedBy
        {
            get;
            set;
        }

        public static ProductPrice Extract(System.Data.IDataReader reader)
        {
            ProductPrice productPrice = new ProductPrice();

            if (Utility.HasColumn(reader, "ProductID"))
                productPrice.ProductID = Utility.ConvertNull<long>(reader["ProductID"], 0);
            if (Utility.HasColumn(reader, "ListPrice"))
                productPrice.ListPrice = Utility.ConvertNull<double>(reader["ListPrice"], 0.0);
            if (Utility.HasColumn(reader, "PriceDate"))
                productPrice.PriceDate = Utility.ConvertNull<DateTime>(reader["PriceDate"], DateTime.MinValue);
            if (Utility.HasColumn(reader, "ModifiedBy"))
                productPrice.ModifiedBy = Utility.ConvertNull<long>(reader["ModifiedBy"], 0);

            return productPrice;
        }
    }

    /// <summary>
    /// Contains information about a product and its new price
    /// </summary>
    [Serializable()]
    public class ProductPriceAdjustment : Product
    {
        /// <summary>
        /// Gets / sets the product's current price
        /// </summary>
        [XmlAttribute()]
        public double CurrentPrice
        {
            get;
            set;
        }

        /// <summary>
        /// Gets / sets the product's new price
        /// </summary>
        [XmlAttribute()]
        public double NewPrice
        {
            get;
            set;
        }

        /// <summary>
        /// Gets / sets the ID of the user that is updating the price
        /// </summary>
        [XmlAttribute()]
        public long PriceUpdatedBy
        {
            get;
            set;
        }

        /// <summary>
        /// Gets / sets the change in price - either positive or negative  
        /// </summary>
        [XmlIgnore()]
        public double ChangeInPrice
        {
            get
            {
                if (NewPrice == 0)
                    return 0;
                else
                {
                    if (NewPrice > CurrentPrice)
                        return NewPrice - CurrentPrice;
                    else if (NewPrice < CurrentPrice)
                        return NewPrice - CurrentPrice;
                    else
                        return 0;
                }
            }
            set { NewPrice = CurrentPrice + value; }
        }
    }
}
