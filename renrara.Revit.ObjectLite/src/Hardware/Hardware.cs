/*
 * Holds one priced hardware line item (code, product, supplier, finish, quantity, unit, price and
 * total) plus a list of web addresses, and turns it into text in several layouts. Rows come in
 * through the two Extract overloads, which copy only the columns a reader actually has. The URL
 * column is split into the URLs list by SetURLs, and GetURLs and SeperatedURLs join that list back
 * into one comma-separated string. The ToString overloads render the item in a fixed layout, with
 * a delimiter, or through a bracketed-token template. The last two of them recompute Total from
 * Price times Quantity when it is zero and write the result back onto the object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using System.Text;

namespace renrara.Revit.ObjectLite.Hardware
{
    [Serializable]
    public class Hardware
    {
        #region Constructors
        /// <summary>
        /// Starts URLs as an empty list. Both other constructors chain here, so every constructed
        /// item has a non-null list until someone assigns the property.
        /// </summary>
        public Hardware()
        {
            URLs = new List<string>();
        }

        public Hardware(string ironmongeryType)
            : this()
        {
            IronmongeryType = ironmongeryType;
        }

        /// <summary>
        /// Chains through the type constructor, which in turn runs the default one, so the list
        /// setup and the IronmongeryType assignment happen before HardwareDocumentID is set.
        /// </summary>
        public Hardware(int documentID, string type)
        : this(type)
        {
            HardwareDocumentID = documentID;
        }
        #endregion

        #region Public Properties
        [XmlAttribute]
        public int HardwareDocumentID { get; set; }

        /// <summary>
        /// Left out of XML output, so the type exists only in memory after a constructor or Extract
        /// sets it.
        /// </summary>
        [XmlIgnore]
        public string IronmongeryType { get; set; }

        [XmlAttribute]
        public string Image { get; set; }

        [XmlAttribute]
        public string Code { get; set; }

        [XmlAttribute]
        public string Product { get; set; }

        [XmlAttribute]
        public string Supplier { get; set; }

        [XmlAttribute]
        public string Finish { get; set; }

        [XmlAttribute]
        public double Quantity { get; set; }

        [XmlAttribute]
        public string Unit { get; set; }

        [XmlAttribute]
        public double Price { get; set; }

        /// <summary>
        /// Total is stored, not derived; the delimiter and template ToString overloads overwrite it
        /// with Price * Quantity only while it is exactly 0.
        /// </summary>
        [XmlAttribute]
        public double Total { get; set; }


        [XmlAttribute]
        public long ProductID { get; set; }
        
        [XmlAttribute]
        public string Item { get; set; }

        /// <summary>
        /// Urls of Manufacturers Websites ...
        /// </summary>
        [XmlAttribute]
        public List<string> URLs { get; set; }

        [XmlAttribute]
        public string BIMObjectName { get; set; }

        [XmlAttribute]
        public string BIMObjectURL { get; set; }

        /// <summary>
        /// Comma Seperated Urls Manufacturers Websites ...
        /// </summary>
        [XmlIgnore]
        public string SeperatedURLs 
        {
            get
            {
                // Rebuilt from URLs on every read, so it reflects the current list; there is no
                // setter, and changes go through SetURLs or the URLs list.
                return GetURLs();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Sets a Comma Seperated String of URLs to a List
        /// </summary>
        /// <param name="urls"></param>
        public void  SetURLs(string urls)
        {
            try
            {
                // Null or empty input resets URLs to a new empty list rather than keeping the
                // previous entries.
                if (string.IsNullOrEmpty(urls))
                {
                    URLs = new List<string>();
                    return;
                }


                // Splits on commas, drops empty pieces and does no trimming: "a,,b" gives
                // ["a","b"], while "a, b" keeps " b" with its leading space.
                URLs = new List<string>(urls.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gets A Comma Seperated String of URLs From a List
        /// </summary>
        public string GetURLs()
        {
            try
            {
                // A null or empty list, and any exception while building, all give an empty
                // string.
                if (this.URLs == null)
                {
                    return string.Empty;
                }

                if (this.URLs.Count == 0)
                {
                    return string.Empty;
                }

                StringBuilder sb = new StringBuilder();

                // Each entry is followed by a comma and the final comma is then removed: ["a","b"]
                // builds "a,b," and ends as "a,b". An empty-string entry still adds its comma, so
                // ["a","","b"] gives "a,,b", which SetURLs would read back as two entries.
                foreach (var url in URLs)
                {
                    sb.Append($"{url},");
                }

                if (sb.Length > 0)
                {
                    sb = sb.Remove(sb.Length - 1, 1);
                }

                return sb.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        #endregion Methods

        #region Database Interface
        /// <summary>
        /// Extracts a Hardware From Database
        /// </summary>
        public static Hardware Extract(IDataReader reader)
        {
            // Every column is optional and is read only if Helper.HasColumn reports it, so a
            // missing column leaves the constructor default: null strings, 0 numbers and an empty
            // URLs list. Item, BIMObjectName and BIMObjectURL are not read here.
            Hardware object01 = new Hardware();

            //..1. Hardware Document ID
            if (Helper.HasColumn(reader, "HardwareDocumentID"))
            {
                object01.HardwareDocumentID = Helper.ConvertNull<int>(reader["HardwareDocumentID"], 0);
            }

            //..2. IronmongeryType
            if (Helper.HasColumn(reader, "IronmongeryType"))
            {
                object01.IronmongeryType = Helper.ConvertNull<string>(reader["IronmongeryType"], string.Empty);
            }

            //..3. Image
            if (Helper.HasColumn(reader, "Image"))
            {
                object01.Image = Helper.ConvertNull<string>(reader["Image"], string.Empty);
            }

            //..4. Code
            if (Helper.HasColumn(reader, "Code"))
            {
                object01.Code = Helper.ConvertNull<string>(reader["Code"], string.Empty);
            }

            //..5. Product
            if (Helper.HasColumn(reader, "Product"))
            {
                object01.Product = Helper.ConvertNull<string>(reader["Product"], string.Empty);
            }

            //..6. Supplier
            if (Helper.HasColumn(reader, "Supplier"))
            {
                object01.Supplier = Helper.ConvertNull<string>(reader["Supplier"], string.Empty);
            }

            //..7. Finish
            if (Helper.HasColumn(reader, "Finish"))
            {
                object01.Finish = Helper.ConvertNull<string>(reader["Finish"], string.Empty);
            }

            //..8. Unit
            if (Helper.HasColumn(reader, "Unit"))
            {
                object01.Unit = Helper.ConvertNull<string>(reader["Unit"], string.Empty);
            }

            //..9. Quantity
            if (Helper.HasColumn(reader, "Quantity"))
            {
                // Numeric columns pass 0 as the fallback argument to Helper.ConvertNull, text
                // columns pass an empty string.
                object01.Quantity = Helper.ConvertNull<double>(reader["Quantity"], 0);
            }

            //..10. Price
            if (Helper.HasColumn(reader, "Price"))
            {
                object01.Price = Helper.ConvertNull<double>(reader["Price"], 0);
            }

            //..11. Total
            if (Helper.HasColumn(reader, "Total"))
            {
                object01.Total = Helper.ConvertNull<double>(reader["Total"], 0);
            }

            //..12. Product ID
            if (Helper.HasColumn(reader, "ProductID"))
            {
                object01.ProductID = Helper.ConvertNull<long>(reader["ProductID"], 0);
            }

            //..13. Manufacturer's URL...
            if (Helper.HasColumn(reader, "URL"))
            {
                // All addresses arrive in the single URL column; SetURLs splits it on commas into
                // the URLs list, and an empty value yields an empty list.
                object01.SetURLs(Helper.ConvertNull<string>(reader["URL"], string.Empty));
            }
            return object01;
        }

        /// <summary>
        /// Same mapping as the overload above, but presence is checked against a list the caller
        /// builds once, instead of calling Helper.HasColumn on every row. List.Contains compares
        /// ordinally and case-sensitively, so names must match the column names exactly.
        /// </summary>
        public static Hardware Extract(IDataReader reader, List<string> availableColumns)
        {
            Hardware object01 = new Hardware();

            //..1. Hardware Document ID
            if (availableColumns.Contains("HardwareDocumentID"))
            {
                object01.HardwareDocumentID = Helper.ConvertNull<int>(reader["HardwareDocumentID"], 0);
            }

            //..2. IronmongeryType
            if (availableColumns.Contains("IronmongeryType"))
            {
                object01.IronmongeryType = Helper.ConvertNull<string>(reader["IronmongeryType"], string.Empty);
            }

            //..3. Image
            if (availableColumns.Contains("Image"))
            {
                object01.Image = Helper.ConvertNull<string>(reader["Image"], string.Empty);
            }

            //..4. Code
            if (availableColumns.Contains("Code"))
            {
                object01.Code = Helper.ConvertNull<string>(reader["Code"], string.Empty);
            }

            //..5. Product
            if (availableColumns.Contains("Product"))
            {
                object01.Product = Helper.ConvertNull<string>(reader["Product"], string.Empty);
            }

            //..6. Supplier
            if (availableColumns.Contains("Supplier"))
            {
                object01.Supplier = Helper.ConvertNull<string>(reader["Supplier"], string.Empty);
            }

            //..7. Finish
            if (availableColumns.Contains("Finish"))
            {
                object01.Finish = Helper.ConvertNull<string>(reader["Finish"], string.Empty);
            }

            //..8. Unit
            if (availableColumns.Contains("Unit"))
            {
                object01.Unit = Helper.ConvertNull<string>(reader["Unit"], string.Empty);
            }

            //..9. Quantity
            if (availableColumns.Contains("Quantity"))
            {
                object01.Quantity = Helper.ConvertNull<double>(reader["Quantity"], 0);
            }

            //..10. Price
            if (availableColumns.Contains("Price"))
            {
                object01.Price = Helper.ConvertNull<double>(reader["Price"], 0);
            }

            //..11. Total
            if (availableColumns.Contains("Total"))
            {
                object01.Total = Helper.ConvertNull<double>(reader["Total"], 0);
            }

            //..12. Product ID
            if (availableColumns.Contains("ProductID"))
            {
                object01.ProductID = Helper.ConvertNull<long>(reader["ProductID"], 0);
            }

            //..13. Manufacturer's URL...
            if (availableColumns.Contains("URL"))
            {
                object01.SetURLs(Helper.ConvertNull<string>(reader["URL"], string.Empty));
            }

            return object01;
        }
        #endregion
        public override string ToString()
        {
            // Fixed layout with raw numbers: Code "H1", Product "Lever", Quantity 2, Price 5, Unit
            // "No" and Total 10 give "H1 (Lever) x 2 @ 5 No = 10". A call with no arguments binds
            // here rather than to the optional-parameter overload below.
            return $"{Code} ({Product}) x {Quantity} @ {Price} {Unit} = {Total}";
        }

        public string ToString(bool showCode = true)
        {
            // With showCode false only code and quantity remain, e.g. "[H1] x [2]"; unlike the
            // overloads below, this one never touches Total.
            if (showCode)
                return $"{Code} ({Product}) x {Quantity} @ {Price} {Unit} = {Total}";
            else
                return $"[{Code}] x [{Quantity}]";
        }

        public string ToString(bool showCode, string delimiter)
        {
            // A Total of exactly 0 is replaced by Price * Quantity and kept on the object, so
            // Price 12.5 and Quantity 4 leave Total at 50 for this call and every later one.
            if (Total == 0)
            {
                try
                {
                    Total = Price * Quantity;
                }
                catch
                {
                    Total = 0;
                }
            }
            
            if (showCode)
            {
                // The delimiter must not be null, since its Length is read. The literal "[t]"
                // stands for a tab and also moves Product to the front. Any other delimiter puts
                // Code first: ";" gives "H1;Lever;4;12.50;No;50.00". Price and Total use "N2", two
                // decimals with the current culture's separators.
                if (delimiter.Length > 0)
                {
                    if (delimiter == "[t]")
                    {
                        return $"{Product}\t{Code}\t{Quantity}\t{Price.ToString("N2")}\t{Unit}\t{Total.ToString("N2")}";
                    }
                    else
                    {
                        return $"{Code}{delimiter}{Product}{delimiter}{Quantity}{delimiter}{Price.ToString("N2")}{delimiter}{Unit}{delimiter}{Total.ToString("N2")}";
                    }
                }
                else
                {
                    // An empty delimiter falls back to the readable layout, the same as ToString()
                    // but with N2 money values.
                    return $"{Code} ({Product}) x {Quantity} @ {Price.ToString("N2")} {Unit} = {Total.ToString("N2")}";
                }
            }
            else
            {
                // Without codes, a delimiter yields code and quantity only, while the
                // empty-delimiter case shows Product instead of Code, e.g. "[Lever] x [4]".
                if (delimiter.Length > 0)
                {
                    if (delimiter == "[t]")
                    {
                        return $"{Code}\t{Quantity}";
                    }
                    else
                    {
                        return $"{Code}{delimiter}{Quantity}";
                    }
                }
                else
                {
                    return $"[{Product}] x [{Quantity}]";
                }
            }
        }


        public string ToString(string format, string delimiter)
        {
            // Same zero-Total recompute as above, done before the format check, so even the
            // fallback path prints the updated Total.
            if (Total == 0)
            {
                try
                {
                    Total = Price * Quantity;
                }
                catch
                {
                    Total = 0;
                }
            }
            
            // A null or empty template falls back to ToString(true), the fixed layout with raw
            // numbers.
            if(string.IsNullOrEmpty(format))
            {
                return ToString(true);
            }

            // Tokens are replaced in this order, each at every occurrence. [Description] and
            // [Product] both insert Product, and null text fields insert an empty string.
            if (format.Contains("[Description]"))
            {
                format = format.Replace("[Description]", Product ?? "");
            }
            if (format.Contains("[Product]"))
            {
                format = format.Replace("[Product]", Product ?? "");
            }

            if (format.Contains("[Code]"))
            {
                format = format.Replace("[Code]", Code ?? "");
            }

            // Quantity uses default number formatting while [Price] and [Total] use N2. Template
            // "[Code][delimiter][Quantity] @ [Price]" with Code "H1", Quantity 4, Price 12.5 and
            // delimiter "|" gives "H1|4 @ 12.50".
            if (format.Contains("[Quantity]"))
            {
                format = format.Replace("[Quantity]", $"{Quantity}");
            }

            if (format.Contains("[Price]"))
            {
                format = format.Replace("[Price]", $"{Price:N2}");
            }

            if (format.Contains("[Unit]"))
            {
                format = format.Replace("[Unit]", Unit ?? "");
            }

            if (format.Contains("[Total]"))
            {
                format = format.Replace("[Total]", $"{Total:N2}");
            }

            if (format.Contains("[Item]"))
            {
                format = format.Replace("[Item]", Item ?? "");
            }

            // The delimiter is substituted last and as given. Here "[t]" has no special meaning,
            // and a null delimiter simply removes the token.
            if (format.Contains("[delimiter]"))
            {
                format = format.Replace("[delimiter]", delimiter);
            }

            // Any bracketed text that is not one of these tokens is returned as written.
            return format;
        }
    }
}
