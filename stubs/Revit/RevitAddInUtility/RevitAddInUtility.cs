// Stands in for Revit's RevitAddInUtility.dll (Autodesk.RevitAddIns): the installed Revit products.
using System;
using System.Collections.Generic;

namespace Autodesk.RevitAddIns
{
    public enum ProductType
    {
        Unknown = 0,
        Revit = 1,
        Architecture = 2,
        Structure = 3
    }

    public enum RevitVersion
    {
        Unknown = -1,
        Revit2019 = 2019,
        Revit2020 = 2020,
        Revit2021 = 2021,
        Revit2022 = 2022,
        Revit2023 = 2023,
        Revit2024 = 2024,
        Revit2025 = 2025,
        Revit2026 = 2026,
        Revit2027 = 2027
    }

    public class RevitProduct
    {
        internal RevitProduct(ProductType product, RevitVersion version)
        {
            Product = product;
            Version = version;
            Name = "Revit " + (int)version;
        }

        public ProductType Product { get; private set; }
        public RevitVersion Version { get; private set; }
        public string Name { get; private set; }
    }

    public static class RevitProductUtility
    {
        /// <summary>
        /// The stand-in "installs" one product: Revit of the version named by the environment variable
        /// REVIT_STANDIN_VERSION (default 2025), the same version that Application.VersionNumber reports.
        /// </summary>
        public static List<RevitProduct> GetAllInstalledRevitProducts()
        {
            int year;
            if (!int.TryParse(Environment.GetEnvironmentVariable("REVIT_STANDIN_VERSION"), out year))
                year = 2025;
            RevitVersion version = Enum.IsDefined(typeof(RevitVersion), year) ? (RevitVersion)year : RevitVersion.Unknown;
            return new List<RevitProduct> { new RevitProduct(ProductType.Revit, version) };
        }
    }
}
