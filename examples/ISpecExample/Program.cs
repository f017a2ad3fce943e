using System;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using renrara.ISpec.ObjectLibrary;

namespace ISpecExample
{
    class Program
    {
        static void Main()
        {
            // A product row as a database query would return it.
            var table = new DataTable();
            table.Columns.Add("ProductID", typeof(long));
            table.Columns.Add("ProductCode", typeof(string));
            table.Columns.Add("ProductDescription", typeof(string));
            table.Columns.Add("ListPrice", typeof(decimal));
            table.Columns.Add("CategoryName", typeof(string));
            table.Rows.Add(11L, "H100", "Butt hinge 100mm", 12.50m, "Hinges");

            using (IDataReader reader = table.CreateDataReader())
            {
                reader.Read();
                Product product = Product.Extract(reader);
                Console.WriteLine("Read:    " + product + " in " + product.Category.CategoryName);

                var revised = (Product)product.Clone();
                revised.ListPrice = 13.75;
                Console.WriteLine("Changes: " + Product.GetDifferences(product, revised));

                var xml = new StringWriter();
                new XmlSerializer(typeof(Product)).Serialize(xml, revised);
                var back = (Product)new XmlSerializer(typeof(Product)).Deserialize(new StringReader(xml.ToString()));
                Console.WriteLine("From XML: " + back + " at " + back.ListPrice);
            }
        }
    }
}
