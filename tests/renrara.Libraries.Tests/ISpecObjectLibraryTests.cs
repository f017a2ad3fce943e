using System;
using System.Collections.Generic;
using System.Data;
using renrara.ISpec.ObjectLibrary;
using renrara.ISpec.ObjectLibrary.Reports;
using Xunit;

namespace renrara.Libraries.Tests
{
    /// <summary>renrara.ISpec.ObjectLibrary: specification data objects.</summary>
    public class ISpecObjectLibraryTests
    {
        static IDataReader ProductRow(object modifiedBy) => TestData.Reader(
            ("ProductID", 11L), ("ProductCode", "H100"), ("ProductDescription", "Butt hinge"), ("ListPrice", 12.5m),
            ("IsActive", false), ("CreateDate", new DateTime(2024, 5, 1)), ("CreatedBy", 3L),
            ("ModifiedDate", new DateTime(2024, 6, 1)), ("ModifiedBy", modifiedBy),
            ("CategoryID", 4), ("CategoryName", "Hinges"), ("ReportDivision", "IRON"));

        [Fact]
        public void ProductExtractFillsProductAndCategory()
        {
            Product p = Product.Extract(ProductRow(8L));

            Assert.Equal("[H100] - Butt hinge", p.ToString());
            Assert.Equal(12.5, p.ListPrice);
            Assert.False(p.IsActive);
            Assert.Equal(3L, p.Created.ResponsibleUser.UserID);
            Assert.Equal(new DateTime(2024, 6, 1), p.Modified.ChangeDate);
            Assert.Equal(8L, p.Modified.ResponsibleUser.UserID);
            Assert.Equal("Hinges", p.Category.CategoryName);
            Assert.Equal("IRON", p.Category.ReportDivision);
        }

        [Fact]
        public void ProductExtractKeepsDefaultsForMissingOrNullColumns()
        {
            Product p = Product.Extract(ProductRow(DBNull.Value));
            Assert.Null(p.Modified.ResponsibleUser);

            Product bare = Product.Extract(TestData.Reader(("Unrelated", 1)));
            Assert.Equal(0L, bare.ProductID);
            Assert.Null(bare.ProductCode);
            Assert.False(bare.IsActive);
        }

        [Fact]
        public void ProductsFromTableFollowTheirColumns()
        {
            var table = new DataTable();
            table.Columns.Add("ProductID", typeof(long));
            table.Columns.Add("ProductCode", typeof(string));
            table.Columns.Add("DefaultQty", typeof(decimal));
            table.Columns.Add("CreatedBy", typeof(long));
            table.Columns.Add("CategoryID", typeof(int));
            table.Rows.Add(1L, "A1", 2m, 5L, 4);
            table.Rows.Add(2L, "B2", DBNull.Value, 6L, 4);

            List<Product> products = Product.Extract(table);

            Assert.Equal(2, products.Count);
            Assert.Equal("B2", products[1].ProductCode);
            Assert.Equal(2.0, products[0].DefaultQty);
            Assert.Equal(0.0, products[1].DefaultQty);
            Assert.Equal(6L, products[1].Created.ResponsibleUser.UserID);
            Assert.Equal(4, products[0].CategoryID);
            Assert.Equal(4, products[0].Category.CategoryID);
        }

        [Fact]
        public void ProductsFromTableKeepTheRowsAfterAnEmptyTextCell()
        {
            var table = new DataTable();
            table.Columns.Add("ProductID", typeof(long));
            table.Columns.Add("ProductCode", typeof(string));
            table.Rows.Add(1L, DBNull.Value);
            table.Rows.Add(2L, "B2");

            List<Product> products = Product.Extract(table);

            Assert.Equal(2, products.Count);
            Assert.Null(products[0].ProductCode);
            Assert.Equal("B2", products[1].ProductCode);
        }

        [Fact]
        public void CloneAndGetDifferences()
        {
            Product a = Product.Extract(ProductRow(8L));
            var b = (Product)a.Clone();
            Assert.Equal(string.Empty, Product.GetDifferences(a, b));

            b.ProductCode = "H200";
            b.ListPrice = 13;
            Assert.Equal("ListPrice: [12.5 => 13]|ProductCode: [H100 => H200]", Product.GetDifferences(a, b));
        }

        [Fact]
        public void StructsAreEmptyUntilIdentifiedAndCloneDeep()
        {
            Assert.True(new Region().IsEmpty());
            Assert.False(new Region { RegionName = "Gauteng" }.IsEmpty());
            Assert.True(new ProjectGroup().IsEmpty());
            Assert.False(new ProjectGroup { GroupID = 2 }.IsEmpty());
            Assert.True(new ISpecLanguage().IsEmpty());

            var country = new Country { CountryID = 1, Regions = new List<Region> { new Region { RegionID = 5 } } };
            var copy = (Country)country.Clone();
            copy.Regions[0] = new Region { RegionID = 6 };
            Assert.Equal(5, country.Regions[0].RegionID);

            var user = new ISpecUser(3L, "Ann") { Region = new Region { RegionName = "Cape" } };
            var userCopy = (ISpecUser)user.Clone();
            userCopy.UserType.UserTypeDescription = "Changed";
            Assert.NotEqual("Changed", user.UserType.UserTypeDescription);
            Assert.Equal("Cape", userCopy.Region.RegionName);
        }

        [Fact]
        public void RegionExtractBuildsItsCountry()
        {
            Region r = Region.Extract(TestData.Reader(("RegionID", 9), ("RegionName", "Western Cape"),
                ("CountryID", 27), ("CountryName", "South Africa"), ("CountryCode", "ZA")));

            Assert.Equal("Western Cape", r.ToString());
            Assert.Equal(27, r.Country.CountryID);
            Assert.Equal("South Africa", r.Country.CountryName);
            Assert.Equal("ZA", r.Country.CountryCode);
        }

        [Fact]
        public void PerformanceDivisionsSurviveXml()
        {
            var reader = TestData.Reader(("ProjectID", 4L), ("ProjectName", "Tower"), ("D1", 1234.5), ("D2", DBNull.Value),
                ("NumberDoors", 12), ("CreatedByName", "Ann"));
            var divisions = new List<Division> { new Division { DivisionID = "D1" }, new Division { DivisionID = "D2" }, new Division { DivisionID = "D3" } };

            NewPerformance report = NewPerformance.Extract(reader, divisions);
            Assert.Equal(2, report.Divisions.Count);
            Assert.Equal(1, report.Divisions.FindKey("D2"));

            NewPerformance back = TestData.RoundTrip(report);

            Assert.Equal("Tower", back.ProjectName);
            Assert.Equal(12, back.NumberDoors);
            Assert.Equal(1234.5, back.Divisions["D1"]);
            Assert.Equal(0.0, back.Divisions["D2"]);
            Assert.Equal(-1, back.Divisions.FindKey("D3"));
        }
    }
}
