/*
 * Describes one inspection image, tied to a door by project, version and door ID, with an image
 * ID, a location string and a ByteCode number. Two Extract overloads read it from the current
 * reader row and differ only in how they check whether a column is present. DoorInspection.Extract
 * filters lists of these by their three keys.
 */
using System;
using System.Data;

using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public class DoorInspectionImage
    {
        /// <summary>
        /// IsNew is marked XmlIgnore, so objects created by XML deserialization keep the false set
        /// here.
        /// </summary>
        public DoorInspectionImage()
        {
            IsNew = false;
        }

        [XmlAttribute]
        public long ProjectID { get; set; }

        [XmlAttribute]
        public long VersionID { get; set; }

        [XmlAttribute]
        public int ImageID { get; set; }

        [XmlAttribute]
        public long DoorID { get; set; }

        [XmlAttribute]
        public string ImageLocation { get; set; }

        [XmlAttribute]
        public long ByteCode { get; set; }

        [XmlIgnore]
        public bool IsNew { get; set; }

        /// <summary>
        /// Sets each property only when Utility.HasColumn finds its column, with a fallback of 0 or
        /// an empty string. A missing column leaves ImageLocation null or the number at 0. IsNew is
        /// not read and stays false.
        /// </summary>
        public static DoorInspectionImage Extract(IDataReader reader)
        {

            DoorInspectionImage result = new DoorInspectionImage();

            if (Utility.HasColumn(reader, "DoorID"))
            {
                result.DoorID = Utility.ConvertNull(reader["DoorID"], (long)0);
            }

            if (Utility.HasColumn(reader, "ProjectID"))
            {
                result.ProjectID = Utility.ConvertNull(reader["ProjectID"], (long)0);
            }

            if (Utility.HasColumn(reader, "VersionID"))
            {
                result.VersionID = Utility.ConvertNull(reader["VersionID"], (long)0);
            }

            if (Utility.HasColumn(reader, "ByteCode"))
            {
                result.ByteCode = Utility.ConvertNull(reader["ByteCode"], (long)0);
            }

            if (Utility.HasColumn(reader, "ImageID"))
            {
                result.ImageID = Utility.ConvertNull(reader["ImageID"], 0);
            }

            if (Utility.HasColumn(reader, "ImageLocation"))
            {
                result.ImageLocation = Utility.ConvertNull(reader["ImageLocation"], string.Empty);
            }

            return result;
        }

        /// <summary>
        /// Uses the same mapping, checked against a column set the caller builds. Neither overload
        /// catches exceptions, so a failure in the reader or in a conversion reaches the caller.
        /// </summary>
        public static DoorInspectionImage Extract(IDataReader reader, System.Collections.Generic.HashSet<string> availableColumns)
        {

            DoorInspectionImage result = new DoorInspectionImage();

            if (availableColumns.Contains("DoorID"))
            {
                result.DoorID = Utility.ConvertNull(reader["DoorID"], (long)0);
            }

            if (availableColumns.Contains("ProjectID"))
            {
                result.ProjectID = Utility.ConvertNull(reader["ProjectID"], (long)0);
            }

            if (availableColumns.Contains("VersionID"))
            {
                result.VersionID = Utility.ConvertNull(reader["VersionID"], (long)0);
            }

            if (availableColumns.Contains("ByteCode"))
            {
                result.ByteCode = Utility.ConvertNull(reader["ByteCode"], (long)0);
            }

            if (availableColumns.Contains("ImageID"))
            {
                result.ImageID = Utility.ConvertNull(reader["ImageID"], 0);
            }

            if (availableColumns.Contains("ImageLocation"))
            {
                result.ImageLocation = Utility.ConvertNull(reader["ImageLocation"], string.Empty);
            }

            return result;
        }

        /// <summary>
        /// IsNew is included in this text even though it is not written to XML.
        /// </summary>
        public override string ToString()
        {
            return string.Format("ProjectID: [{0}]; VersionID: [{1}]; ImageID: [{2}]; DoorID: [{3}]; Location: [{4}]; ByteCode: [{5}]; IsNew: [{6}]",
                                 this.ProjectID, this.VersionID, this.ImageID, this.DoorID, this.ImageLocation, this.ByteCode, this.IsNew);
        }
    }
}
