/*
 * Records whether a help topic is active for a given user, as a user ID, a help topic ID and an
 * active flag. Two Extract overloads fill it from the current reader row, checking columns either
 * with Utility.HasColumn or against a set the caller builds. Both log any exception and return
 * whatever was read before it.
 */
using System;
using System.Data;

using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public sealed class HelpTopicVisibility
    {
        [XmlAttribute]
        public long UserID { get; set; }

        [XmlAttribute]
        public int HelpTopicID { get; set; }

        [XmlAttribute]
        public bool IsActive { get; set; }

        /// <summary>
        /// If the IsActive column is missing, or falls back through ConvertNull, the result is
        /// false and the record reads as inactive. UserID is read as a long, while HelpTopicID is
        /// an int, like HelpTopic.TopicID.
        /// </summary>
        public static HelpTopicVisibility Extract(IDataReader reader)
        {

            HelpTopicVisibility helpTopicVisibility = new HelpTopicVisibility();

            try
            {
                if (Utility.HasColumn(reader, "HelpTopicID"))
                {
                    helpTopicVisibility.HelpTopicID = Utility.ConvertNull(reader["HelpTopicID"], 0);
                }

                if (Utility.HasColumn(reader, "UserID"))
                {
                    helpTopicVisibility.UserID = Utility.ConvertNull(reader["UserID"], (long)0);
                }

                if (Utility.HasColumn(reader, "IsActive"))
                {
                    helpTopicVisibility.IsActive = Utility.ConvertNull(reader["IsActive"], false);
                }
            }
            catch (Exception ex)
            {

                ISpecLogger.Log("HelpTopicVisibility.Extract()", ex);
            }

            return helpTopicVisibility;
        }

        /// <summary>
        /// Uses the same mapping, with column presence taken from availableColumns. Its log tag
        /// names this overload.
        /// </summary>
        public static HelpTopicVisibility Extract(IDataReader reader, System.Collections.Generic.HashSet<string> availableColumns)
        {

            HelpTopicVisibility helpTopicVisibility = new HelpTopicVisibility();

            try
            {
                if (availableColumns.Contains("HelpTopicID"))
                {
                    helpTopicVisibility.HelpTopicID = Utility.ConvertNull(reader["HelpTopicID"], 0);
                }

                if (availableColumns.Contains("UserID"))
                {
                    helpTopicVisibility.UserID = Utility.ConvertNull(reader["UserID"], (long)0);
                }

                if (availableColumns.Contains("IsActive"))
                {
                    helpTopicVisibility.IsActive = Utility.ConvertNull(reader["IsActive"], false);
                }
            }
            catch (Exception ex)
            {

                ISpecLogger.Log("HelpTopicVisibility.Extract(availableColumns)", ex);
            }

            return helpTopicVisibility;
        }
    }
}
