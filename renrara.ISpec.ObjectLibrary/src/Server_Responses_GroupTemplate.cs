/*
 * Defines a group-template hierarchy: GroupTemplate holds a group id and name, GroupUserTemplate
 * adds a user id, and GroupProject adds a project id. Each class has its own static Extract, which
 * reads every column it needs directly, including the inherited GroupID and GroupName, rather than
 * calling the parent's Extract.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public class GroupTemplate
    {
        // Properties
        #region "Properties"
        [XmlAttribute]
        public int GroupID { get; set; }
        [XmlAttribute]
        public string GroupName { get; set; }
        #endregion

        public static GroupTemplate Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            GroupTemplate group = new GroupTemplate();
            if (availableColumns.Contains("GroupID")) group.GroupID = Utility.ConvertNull(reader["GroupID"], 0);
            if (availableColumns.Contains("GroupName")) group.GroupName = Utility.ConvertNull(reader["GroupName"], string.Empty);
            return group;
        }
    }

    [Serializable]
    public class GroupUserTemplate : GroupTemplate
    {
        // Properties
        #region "Properties"
        [XmlAttribute]
        public Int64 UserID { get; set; }
        #endregion

        /// <summary>
        /// new hides GroupTemplate.Extract. Static methods bind by the declared type, so a call
        /// through GroupTemplate returns a base GroupTemplate without UserID.
        /// </summary>
        public static new GroupUserTemplate Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            GroupUserTemplate group = new GroupUserTemplate();
            if (availableColumns.Contains("GroupID")) group.GroupID = Utility.ConvertNull(reader["GroupID"], 0);
            if (availableColumns.Contains("GroupName")) group.GroupName = Utility.ConvertNull(reader["GroupName"], string.Empty);
            if (availableColumns.Contains("UserID")) group.UserID = Utility.ConvertNull(reader["UserID"], 0L);
            return group;
        }
    }

    [Serializable]
    public class GroupProject : GroupTemplate
    {
        // Properties
        #region "Properties"
        [XmlAttribute]
        public Int64 ProjectID { get; set; }
        #endregion

        /// <summary>
        /// As with GroupUserTemplate, each column is read only when the caller's set lists it. A
        /// listed column that the reader lacks makes the indexer throw, and nothing here catches
        /// it.
        /// </summary>
        public static new GroupProject Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            GroupProject group = new GroupProject();
            if (availableColumns.Contains("GroupID")) group.GroupID = Utility.ConvertNull(reader["GroupID"], 0);
            if (availableColumns.Contains("GroupName")) group.GroupName = Utility.ConvertNull(reader["GroupName"], string.Empty);
            if (availableColumns.Contains("ProjectID")) group.ProjectID = Utility.ConvertNull(reader["ProjectID"], 0L);
            return group;
        }
    }
}
