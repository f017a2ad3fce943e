/*
 * Links an ironmongery type, within one project and version, to a door image given by location,
 * URL and name strings. Two Extract overloads fill a new instance from the current reader row: one
 * tests each column with Utility.HasColumn, the other uses a set of column names the caller
 * prepares once. Unlike the help topic readers, neither overload catches exceptions, so failures
 * in the reader or in a conversion reach the caller.
 */
using System;

using System.Data;

using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public class IronmongeryTypeImage : IBaseVersion, IBaseProject
    {
        [XmlAttribute]
        public long IronmongeryTypeID { get; set; }

        [XmlAttribute]
        public long ProjectID { get; set; }

        [XmlAttribute]
        public long VersionID { get; set; }

        [XmlAttribute]
        public string DoorImageLocation { get; set; }

        [XmlAttribute]
        public string DoorImageURL { get; set; }

        [XmlAttribute]
        public string DoorImageName { get; set; }

        /// <summary>
        /// A missing column leaves a string null or an ID at 0. A present column falls back through
        /// ConvertNull to 0 or an empty string.
        /// </summary>
        public static IronmongeryTypeImage Extract(IDataReader reader)
        {

            IronmongeryTypeImage result = new IronmongeryTypeImage();

            if (Utility.HasColumn(reader, "IronmongeryTypeID"))
            {
                result.IronmongeryTypeID = Utility.ConvertNull(reader["IronmongeryTypeID"], (long)0);
            }

            if (Utility.HasColumn(reader, "ProjectID"))
            {
                result.ProjectID = Utility.ConvertNull(reader["ProjectID"], (long)0);
            }

            if (Utility.HasColumn(reader, "VersionID"))
            {
                result.VersionID = Utility.ConvertNull(reader["VersionID"], (long)0);
            }

            if (Utility.HasColumn(reader, "DoorImageLocation"))
            {
                result.DoorImageLocation = Utility.ConvertNull(reader["DoorImageLocation"], string.Empty);
            }

            if (Utility.HasColumn(reader, "DoorImageURL"))
            {
                result.DoorImageURL = Utility.ConvertNull(reader["DoorImageURL"], string.Empty);
            }

            if (Utility.HasColumn(reader, "DoorImageName"))
            {
                result.DoorImageName = Utility.ConvertNull(reader["DoorImageName"], string.Empty);
            }

            return result;
        }

        /// <summary>
        /// Uses the same mapping as above. The set must hold the exact column names used here, such
        /// as DoorImageURL, as its comparer matches them; otherwise that property is silently left
        /// at its default.
        /// </summary>
        public static IronmongeryTypeImage Extract(IDataReader reader, System.Collections.Generic.HashSet<string> availableColumns)
        {

            IronmongeryTypeImage result = new IronmongeryTypeImage();

            if (availableColumns.Contains("IronmongeryTypeID"))
            {
                result.IronmongeryTypeID = Utility.ConvertNull(reader["IronmongeryTypeID"], (long)0);
            }

            if (availableColumns.Contains("ProjectID"))
            {
                result.ProjectID = Utility.ConvertNull(reader["ProjectID"], (long)0);
            }

            if (availableColumns.Contains("VersionID"))
            {
                result.VersionID = Utility.ConvertNull(reader["VersionID"], (long)0);
            }

            if (availableColumns.Contains("DoorImageLocation"))
            {
                result.DoorImageLocation = Utility.ConvertNull(reader["DoorImageLocation"], string.Empty);
            }

            if (availableColumns.Contains("DoorImageURL"))
            {
                result.DoorImageURL = Utility.ConvertNull(reader["DoorImageURL"], string.Empty);
            }

            if (availableColumns.Contains("DoorImageName"))
            {
                result.DoorImageName = Utility.ConvertNull(reader["DoorImageName"], string.Empty);
            }

            return result;
        }
    }
}
