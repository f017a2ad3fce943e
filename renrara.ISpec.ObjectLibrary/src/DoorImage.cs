/*
 * Maps one data-reader row to a DoorImage, filling both the image's own fields and a nested
 * DoorImageFolder read from the same row. There are two Extract overloads: one asks the reader
 * whether each column is present, and the other reads only the columns named in a caller-supplied
 * set. In both, a column that is not read leaves its property at the type default, so ints stay 0
 * and strings stay null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public class DoorImage
    {
        [XmlAttribute]
        public int DoorImageID { get; set; }

        [XmlAttribute]
        public int DoorImageFolderID { get; set; }

        [XmlAttribute]
        public String DoorImageLocation { get; set; }

        [XmlAttribute]
        public String DoorImageURL { get; set; }

        [XmlAttribute]
        public String ImageName { get; set; }

        [XmlElement]
        public DoorImageFolder Folder { get; set; }

        public static DoorImage Extract(IDataReader reader)
        {
            var doorImage = new DoorImage();
            // The folder is read from the same current row, so when DoorImageFolderID is present
            // it ends up both on this image and on Folder.
            doorImage.Folder = DoorImageFolder.Extract(reader);

            if (Utility.HasColumn(reader, "DoorImageID"))
            {
                doorImage.DoorImageID = Utility.ConvertNull(reader["DoorImageID"], 0);
            }

            if (Utility.HasColumn(reader, "DoorImageFolderID"))
            {
                doorImage.DoorImageFolderID = Utility.ConvertNull(reader["DoorImageFolderID"], 0);
            }

            if (Utility.HasColumn(reader, "DoorImageLocation"))
            {
                doorImage.DoorImageLocation = Utility.ConvertNull(reader["DoorImageLocation"], String.Empty);
            }

            if (Utility.HasColumn(reader, "DoorImageURL"))
            {
                doorImage.DoorImageURL = Utility.ConvertNull(reader["DoorImageURL"], String.Empty);
            }

            // Only the ImageName column is read here; the set-based overload also accepts
            // DoorImageName.
            if (Utility.HasColumn(reader, "ImageName"))
            {
                doorImage.ImageName = Utility.ConvertNull(reader["ImageName"], String.Empty);
            }
            return doorImage;
        }

        public static DoorImage Extract(IDataReader reader, HashSet<String> availableColumns)
        {
            var doorImage = new DoorImage();
            // The same set decides which folder columns are read.
            doorImage.Folder = DoorImageFolder.Extract(reader, availableColumns);


            if (availableColumns.Contains("DoorImageID"))
            {
                doorImage.DoorImageID = Utility.ConvertNull(reader["DoorImageID"], 0);
            }

            if (availableColumns.Contains("DoorImageFolderID"))
            {
                doorImage.DoorImageFolderID = Utility.ConvertNull(reader["DoorImageFolderID"], 0);
            }

            if (availableColumns.Contains("DoorImageLocation"))
            {
                doorImage.DoorImageLocation = Utility.ConvertNull(reader["DoorImageLocation"], String.Empty);
            }

            if (availableColumns.Contains("DoorImageURL"))
            {
                doorImage.DoorImageURL = Utility.ConvertNull(reader["DoorImageURL"], String.Empty);
            }

            // DoorImageName takes precedence: if the set holds both DoorImageName and ImageName,
            // only DoorImageName is read.
            if (availableColumns.Contains("DoorImageName"))
            {
                doorImage.ImageName = Utility.ConvertNull(reader["DoorImageName"], String.Empty);
            }
            else if (availableColumns.Contains("ImageName"))
            {
                doorImage.ImageName = Utility.ConvertNull(reader["ImageName"], String.Empty);
            }
            return doorImage;
        }

        public override string ToString()
        {
            // Prints the folder ID first, then the image ID, name, location and URL; unread string
            // properties come out blank.
            return String.Format("FolderID: [{0}] - ID: [{1}] - Name: [{2}] - Location: [{3}] - URL: [{4}]",
                                 DoorImageFolderID, DoorImageID, ImageName, DoorImageLocation, DoorImageURL);
        }
    }
}
