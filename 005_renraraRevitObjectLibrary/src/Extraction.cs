using Autodesk.Revit.DB;
using Autodesk.RevitAddIns;
using System;
using System.Collections.Generic;

namespace renrara.Revit.ObjectLibrary
{
    public class Extraction
    {
        public RevitProduct RevitProduct { get; private set; }

        public bool Is2022 => this.RevitProduct.Version >= RevitVersion.Revit2022;

        private static RevitProduct DetermineRevitVersion(Document doc)
        {
            List<RevitProduct> revitProducts = RevitProductUtility.GetAllInstalledRevitProducts();
            int num = revitProducts.FindIndex(match => match.Product == ProductType.Revit && match.Name.Replace(match.Product.ToString(), "").Replace(" ", "").Equals(doc.Application.VersionNumber));

            if (num > -1) 
                return revitProducts[num];

            return null;
        }
        }
}
