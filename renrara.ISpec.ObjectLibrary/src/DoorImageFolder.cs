using System;
using System.Collections.Generic;
using System.Data;

namespace renrara.ISpec.ObjectLibrary
{
    /// <summary>
    ///     Represents a single folder that can hold any number of images and or sub folders of the same type (ie, door or site images)
    /// </summary>
    [Serializable]
    public class DoorImageFolder
    {
        /// <summary>
        ///     Default constructor
        /// </summary>
        public DoorImageFolder()
        {
            // The collections start empty. Extract fills only the three scalar properties, so a
            // folder read from a reader has no images, sub folders or permissions yet.
            Images = new List<DoorImage>();
            Permissions = new List<DoorImageFolderPermission>();
            SubFolders = new List<DoorImageFolder>();
        }

        /// <summary>
        ///     ID of the door image folder
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int DoorImageFolderID { get; set; }

        /// <summary>
        ///     Name of the door image folder
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public String FolderName { get; set; }

        /// <summary>
        ///     ID of the parental image folder
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int ParentImageFolderID { get; set; }

        /// <summary>
        ///     Collection of images that belong to this folder
        /// </summary>
        [System.Xml.Serialization.XmlArray]
        public List<DoorImage> Images { get; set; }

        /// <summary>
        ///     Collection of sub folders that belong to this folder
        /// </summary>
        [System.Xml.Serialization.XmlArray]
        public List<DoorImageFolder> SubFolders { get; set; }

        /// <summary>
        ///     Contains the user permissions for this specific image folder.
        /// </summary>
        [System.Xml.Serialization.XmlArray]
        public List<DoorImageFolderPermission> Permissions { get; set; }

        /// <summary>
        ///     Extracts a DoorImageFolder object based on the ordinal order of the sql
        /// </summary>
        /// <param name="reader">SQL recordset reader</param>
        /// <returns>Populated DoorImageFolder object</returns>
        public static DoorImageFolder Extract(System.Data.IDataReader reader)
        {
            // Each column is optional. A missing FolderName column leaves the name null, while a
            // present column uses String.Empty as its fallback. A missing ID column leaves 0.
            var dif = new DoorImageFolder();

            if (Utility.HasColumn(reader, "DoorImageFolderID"))
            {
                dif.DoorImageFolderID = Utility.ConvertNull(reader["DoorImageFolderID"], 0);
            }

            if (Utility.HasColumn(reader, "ParentImageFolderID"))
            {
                dif.ParentImageFolderID = Utility.ConvertNull(reader["ParentImageFolderID"], 0);
            }

            if (Utility.HasColumn(reader, "FolderName"))
            {
                dif.FolderName = Utility.ConvertNull(reader["FolderName"], String.Empty);
            }

            return dif;
        }

        /// <summary>
        ///     Extracts a DoorImageFolder object based on the values from a hash list (controls columns)
        /// </summary>
        /// <param name="reader">SQL reader</param>
        /// <param name="availableColumns">List of columns to include</param>
        /// <returns>Populated DoorImageFolder object</returns>
        public static DoorImageFolder Extract(IDataReader reader, HashSet<String> availableColumns)
        {
            // The names in availableColumns are not checked against the reader, so each one must
            // exist in it. Matching follows the set's comparer.
            var dif = new DoorImageFolder();

            if (availableColumns.Contains("DoorImageFolderID"))
            {
                dif.DoorImageFolderID = Utility.ConvertNull(reader["DoorImageFolderID"], 0);
            }

            if (availableColumns.Contains("ParentImageFolderID"))
            {
                dif.ParentImageFolderID = Utility.ConvertNull(reader["ParentImageFolderID"], 0);
            }

            if (availableColumns.Contains("FolderName"))
            {
                dif.FolderName = Utility.ConvertNull(reader["FolderName"], String.Empty);
            }

            return dif;
        }

        /// <summary>
        ///     String representation of the Door Image folder
        /// </summary>
        /// <returns>String representation of the Door Image folder</returns>
        public override string ToString()
        {
            // For example, folder 12 named "Site" under folder 3 prints as "ID: [12] - Name:
            // [Site] - ParentID: [3]".
            return String.Format("ID: [{0}] - Name: [{1}] - ParentID: [{2}]", DoorImageFolderID, FolderName,
                                 ParentImageFolderID);
        }
    }
}
