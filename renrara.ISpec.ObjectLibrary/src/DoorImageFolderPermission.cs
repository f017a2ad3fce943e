using System;
using System.Collections.Generic;
using System.Data;

namespace renrara.ISpec.ObjectLibrary
{
    /// <summary>
    /// Represents the user permission settings for accessing a given door image folder.
    /// </summary>
    [Serializable]
    public class DoorImageFolderPermission
    {
        /// <summary>
        /// The ID of the door image folder this permission refers to.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int DoorImageFolderID { get; set; }

        /// <summary>
        /// The name of the door image folder.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public String FolderName { get; set; }

        /// <summary>
        /// The ID of the user.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public long UserID { get; set; }

        /// <summary>
        /// True if the permission is active, else false.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool IsActive { get; set; }

        /// <summary>
        /// Extracts a DoorImageFolderPermission object based on the ordinal order of the sql.
        /// </summary>
        /// <param name="reader">SQL recordset reader</param>
        /// <returns>Populated DoorImageFolderPermission object</returns>
        public static DoorImageFolderPermission Extract(System.Data.IDataReader reader)
        {
            // A missing column leaves its property at the type default. In particular, IsActive
            // stays false when there is no IsActive column at all.
            var difp = new DoorImageFolderPermission();

            if (Utility.HasColumn(reader, "DoorImageFolderID"))
            {
                difp.DoorImageFolderID = Utility.ConvertNull(reader["DoorImageFolderID"], 0);
            }

            if (Utility.HasColumn(reader, "UserID"))
            {
                difp.UserID = Utility.ConvertNull(reader["UserID"], 0L);
            }

            if (Utility.HasColumn(reader, "IsActive"))
            {
                // The fallback is true, unlike the false used for the flags on Door. A present but
                // null IsActive value reads as an active permission, while an absent column reads
                // as inactive.
                difp.IsActive = Utility.ConvertNull(reader["IsActive"], true);
            }

            if (Utility.HasColumn(reader, "FolderName"))
            {
                difp.FolderName = Utility.ConvertNull(reader["FolderName"], String.Empty);
            }

            return difp;
        }

        /// <summary>
        /// Extracts a DoorImageFolderPermission object based on the values from a hash set (controls columns).
        /// </summary>
        /// <param name="reader">SQL reader</param>
        /// <param name="availableColumns">List of columns to include</param>
        /// <returns>Populated DoorImageFolderPermission object</returns>
        public static DoorImageFolderPermission Extract(IDataReader reader, HashSet<String> availableColumns)
        {
            // Every name in availableColumns must be a column of the reader, since none is checked
            // here. Matching follows the set's comparer.
            var difp = new DoorImageFolderPermission();

            if (availableColumns.Contains("DoorImageFolderID"))
            {
                difp.DoorImageFolderID = Utility.ConvertNull(reader["DoorImageFolderID"], 0);
            }

            if (availableColumns.Contains("UserID"))
            {
                difp.UserID = Utility.ConvertNull(reader["UserID"], 0L);
            }

            if (availableColumns.Contains("IsActive"))
            {
                // As in the other Extract, a listed but null IsActive value gives true.
                difp.IsActive = Utility.ConvertNull(reader["IsActive"], true);
            }

            if (availableColumns.Contains("FolderName"))
            {
                difp.FolderName = Utility.ConvertNull(reader["FolderName"], String.Empty);
            }

            return difp;
        }

        /// <summary>
        /// Retrieves a string representation of the DoorImageFolderPermission instance.
        /// </summary>
        /// <returns>String representation of the DoorImageFolderPermission instance</returns>
        public override string ToString()
        {
            // For example, folder 12 granted to user 40 prints as "ID: [12] - UserID: [40] -
            // IsActive: [True] - Name: [Site]".
            return String.Format("ID: [{0}] - UserID: [{1}] - IsActive: [{2}] - Name: [{3}]",
                                 DoorImageFolderID, UserID, IsActive, FolderName);
        }
    }
}
