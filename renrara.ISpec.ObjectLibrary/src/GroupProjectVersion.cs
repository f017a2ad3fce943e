/*
 * Represents a group within one project version. It adds a version id, a sort position and a
 * product list to GroupProject, and reads its scalar columns from a data-reader row.
 */
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [System.Serializable]
    public class GroupProjectVersion : GroupProject
    {
        public GroupProjectVersion()
        {
            // Starts with an empty list so callers can add products without a null check; Extract
            // does not populate it.
            Products = new List<Product>();
        }

        // Properties
        [XmlAttribute]
        public long VersionID { get; set; }
        [XmlAttribute]
        public int Sort { get; set; }
        [XmlArray("Products")]
        [XmlArrayItem("Product")]
        public List<Product> Products { get; set; }

        /// <summary>
        /// Hides GroupProject.Extract with new. Because both methods are static, the one called
        /// depends on the declared type at the call site, so a call through GroupProject returns a
        /// plain GroupProject without VersionID or Sort.
        /// </summary>
        public static new GroupProjectVersion Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            GroupProjectVersion group = new GroupProjectVersion();
            if (availableColumns.Contains("ProjectID")) group.ProjectID = Utility.ConvertNull(reader["ProjectID"], 0L);
            if (availableColumns.Contains("VersionID")) group.VersionID = Utility.ConvertNull(reader["VersionID"], 0L);
            if (availableColumns.Contains("GroupID")) group.GroupID = Utility.ConvertNull(reader["GroupID"], 0);
            if (availableColumns.Contains("Sort")) group.Sort = Utility.ConvertNull(reader["Sort"], 0);
            if (availableColumns.Contains("GroupName")) group.GroupName = Utility.ConvertNull(reader["GroupName"], string.Empty);
            return group;
        }

        public override string ToString()
        {
            return string.Format("ID:{0}|Name:{1}|Sort:{2}", GroupID, GroupName, Sort);
        }
    }
}
