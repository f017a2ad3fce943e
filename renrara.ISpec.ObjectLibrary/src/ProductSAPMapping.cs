/*
 * Links a product ID to either a SAP kit or a single SAP product, which appear in XML as KIT and
 * PRODUCT elements. It converts them into IronmongeryItem objects in one of three ways: a kit
 * expanded into one item per component, with quantities scaled by door count; a kit collapsed into
 * one item with a summed price and a list of component codes; or a single product. On an exception
 * each method logs it and returns an empty list or null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public class ProductSAPMapping
    {
        [XmlAttribute]
        public long ProductID { get; set; }

        [XmlElement("KIT")]
        public SAPKit SAPKit { get; set; }

        [XmlElement("PRODUCT")]
        public SAPProduct SAPProduct { get; set; }

        /// <summary>
        /// With the default of 0 doors, every quantity comes out 0. A component quantity of 0
        /// counts as 1, so with 3 doors, components of quantity 2 and 0 give 6 and 3.
        /// </summary>
        public List<IronmongeryItem> SAPKit_GetProducts(int numberDoors = 0)
        {
            try
            {
                List<IronmongeryItem> listSAPProduct = new List<IronmongeryItem>();
                // A missing kit or an empty kit code gives an empty list, never null.
                if (this.SAPKit == null)
                {
                    return listSAPProduct;
                }

                if (string.IsNullOrEmpty(SAPKit.SAPKitCode))
                {
                    return listSAPProduct;
                }




                // Every component is included here, even one with an empty product code; a null
                // component list throws and ends up in the catch, which returns an empty list.
                foreach (var kitProduct in SAPKit.SAPKitProducts)
                {
                    IronmongeryItem sapProduct = new IronmongeryItem()
                    {
                        SAPKit = SAPKit,
                        SAPKitCode = SAPKit.SAPKitCode,
                        ProductCode = kitProduct.SAPProductCode,
                        SAPProductID = kitProduct.SAPProductID,
                        ProductDescription = kitProduct.SAPProductDescription,
                        ListPrice = kitProduct.SAPProductPrice,
                        Quantity = numberDoors * (kitProduct.Quantity == 0 ? 1 : kitProduct.Quantity),
                    };

                    listSAPProduct.Add(sapProduct);
                }

                return listSAPProduct;
            }
            catch (Exception ex)
            {
                ISpecLogger.Log("SAPKit_GetProducts()", ex);
                return new List<IronmongeryItem>();
            }
        }

        /// <summary>
        /// Builds a single item for the whole kit; unlike SAPKit_GetProducts, an empty kit code
        /// still produces an item.
        /// </summary>
        public IronmongeryItem SAPKit_ToIronmongeryItem()
        {
            try
            {
                if (this.SAPKit == null)
                {
                    return null;
                }

                StringBuilder sbProducts = new StringBuilder();

                string productDescription = string.Empty;
                double price = 0;

                foreach (var kitProduct in SAPKit.SAPKitProducts)
                {
                    // Components without a code are left out of both the description and the
                    // price.
                    if (string.IsNullOrEmpty(kitProduct.SAPProductCode))
                    {
                        continue;
                    }

                    // Example: component A priced 10 with quantity 2 and component B priced 5 with
                    // quantity 0 give the text "[A]x2,[B]x1," and a price of 10*2 + 5*1 = 25.
                    double quantity = kitProduct.Quantity == 0 ? 1 : kitProduct.Quantity;
                    sbProducts.Append($"[{kitProduct.SAPProductCode}]x{quantity},");

                    price += kitProduct.SAPProductPrice * quantity;
                }
                if (sbProducts.Length > 0)
                {
                    // Drops the trailing comma; if no component had a code, the description stays
                    // empty and the price stays 0.
                    productDescription = sbProducts.ToString().Remove(sbProducts.Length - 1, 1);
                }

                // The kit item always has quantity 1, however many doors there are.
                IronmongeryItem sapProduct = new IronmongeryItem()
                {
                    SAPKit = SAPKit,
                    SAPKitCode = SAPKit.SAPKitCode,
                    ProductCode = SAPKit.SAPKitCode,
                    ListPrice = price,
                    ProductDescription = productDescription,
                    Quantity = 1,
                    DefaultQty = 1,
                };

                return sapProduct;
            }
            catch (Exception ex)
            {
                ISpecLogger.Log("SAPKit_ToIronmongeryItem()", ex);
                return null;
            }
        }

        /// <summary>
        /// Quantity is the door count itself, with no 0-to-1 substitution, so the default of 0
        /// gives quantity 0 while DefaultQty stays 1.
        /// </summary>
        public IronmongeryItem SAPProduct_ToIronmongeryItem(int numberDoors = 0)
        {
            try
            {
                if (this.SAPProduct == null)
                {
                    return null;
                }
                if (string.IsNullOrEmpty(SAPProduct.SAPProductCode))
                {
                    return null;
                }

                // SAPKitCode is set to the literal "None" rather than left null, and SAPKit is not
                // set.
                IronmongeryItem sapProduct = new IronmongeryItem()
                {
                    SAPKitCode = "None",
                    SAPProductID = SAPProduct.SAPProductID,
                    ProductCode = SAPProduct.SAPProductCode,
                    ProductDescription = SAPProduct.SAPProductDescription,
                    ListPrice = SAPProduct.SAPProductPrice,
                    Quantity = numberDoors,
                    DefaultQty = 1,
                };

                return sapProduct;
            }
            catch (Exception ex)
            {
                ISpecLogger.Log("SAPProduct_ToIronmongeryItem()", ex);
                return null;
            }
        }
    }
}
