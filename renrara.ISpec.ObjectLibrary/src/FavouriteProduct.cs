/*
 * Builds a favourite-product record from the current data-reader row. Product.Extract reads the
 * shared product columns, and Utility.CopyProperties takes that result and the new
 * FavouriteProduct. UserID and the FPActive flag are then set when the caller's column set lists
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public class FavouriteProduct : Product
    {
        // Properties
        #region "Properties"
        [XmlAttribute]
        public Int64 UserID { get; set; }
        #endregion

        public static FavouriteProduct Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            FavouriteProduct fav = new FavouriteProduct();
            Utility.CopyProperties(Product.Extract(reader, availableColumns), fav);
            if (availableColumns.Contains("UserID")) fav.UserID = Utility.ConvertNull(reader["UserID"], 0L);
            // Runs after the copy, so when FPActive is present it replaces the IsActive taken from
            // the product columns.
            if (availableColumns.Contains("FPActive")) fav.IsActive = Utility.ConvertNull(reader["FPActive"], false);
            return fav;
        }
    }
}
