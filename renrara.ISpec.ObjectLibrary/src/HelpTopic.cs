/*
 * Holds one help topic: a parent topic ID, a category flag, an active flag, a sort position, and
 * text, URL and image strings. Both Extract overloads read the current reader row into a new
 * topic, setting each property only when its column exists. They log and swallow any exception, so
 * a partly filled topic is returned instead of an error.
 */
using System;
using System.Data;

using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public sealed class HelpTopic
    {
        [XmlAttribute]
        public int TopicID { get; set; }

        [XmlAttribute]
        public int ParentTopicID { get; set; }

        [XmlAttribute]
        public string TopicTitle { get; set; }

        [XmlAttribute]
        public bool IsCategory { get; set; }

        [XmlAttribute]
        public bool IsActive { get; set; }

        [XmlAttribute]
        public int SortOrder { get; set; }

        [XmlAttribute]
        public string TopicText { get; set; }

        [XmlAttribute]
        public string TopicURLs { get; set; }

        [XmlAttribute]
        public string TopicImage { get; set; }

        /// <summary>
        /// Column presence is checked with Utility.HasColumn for each column. A missing column
        /// leaves a string null, or a number or flag at 0 or false. A present column falls back
        /// through ConvertNull to an empty string, 0 or false.
        /// </summary>
        public static HelpTopic Extract(IDataReader reader)
        {

            HelpTopic helpTopic = new HelpTopic();

            try
            {
                if (Utility.HasColumn(reader, "TopicID"))
                {
                    helpTopic.TopicID = Utility.ConvertNull(reader["TopicID"], 0);
                }

                if (Utility.HasColumn(reader, "ParentTopicID"))
                {
                    helpTopic.ParentTopicID = Utility.ConvertNull(reader["ParentTopicID"], 0);
                }

                if (Utility.HasColumn(reader, "TopicTitle"))
                {
                    helpTopic.TopicTitle = Utility.ConvertNull(reader["TopicTitle"], string.Empty);
                }

                if (Utility.HasColumn(reader, "IsActive"))
                {
                    helpTopic.IsActive = Utility.ConvertNull(reader["IsActive"], false);
                }

                if (Utility.HasColumn(reader, "IsCategory"))
                {
                    helpTopic.IsCategory = Utility.ConvertNull(reader["IsCategory"], false);
                }

                if (Utility.HasColumn(reader, "SortOrder"))
                {
                    helpTopic.SortOrder = Utility.ConvertNull(reader["SortOrder"], 0);
                }

                if (Utility.HasColumn(reader, "TopicText"))
                {
                    helpTopic.TopicText = Utility.ConvertNull(reader["TopicText"], string.Empty);
                }

                if (Utility.HasColumn(reader, "TopicURLs"))
                {
                    helpTopic.TopicURLs = Utility.ConvertNull(reader["TopicURLs"], string.Empty);
                }

                if (Utility.HasColumn(reader, "TopicImage"))
                {
                    helpTopic.TopicImage = Utility.ConvertNull(reader["TopicImage"], string.Empty);
                }
            }
            catch (Exception ex)
            {

                // Properties read before the failing column keep their values and the rest stay at
                // their defaults. The caller cannot tell from the returned topic that reading
                // failed.
                ISpecLogger.Log("HelpTopic.Extract()", ex);
            }

            return helpTopic;
        }

        /// <summary>
        /// Uses the same mapping, but looks up presence in the caller's column set, which can be
        /// built once for the whole result set. The log tag differs, so the two overloads can be
        /// told apart in the log.
        /// </summary>
        public static HelpTopic Extract(IDataReader reader, System.Collections.Generic.HashSet<string> availableColumns)
        {

            HelpTopic helpTopic = new HelpTopic();

            try
            {
                if (availableColumns.Contains("TopicID"))
                {
                    helpTopic.TopicID = Utility.ConvertNull(reader["TopicID"], 0);
                }

                if (availableColumns.Contains("ParentTopicID"))
                {
                    helpTopic.ParentTopicID = Utility.ConvertNull(reader["ParentTopicID"], 0);
                }

                if (availableColumns.Contains("TopicTitle"))
                {
                    helpTopic.TopicTitle = Utility.ConvertNull(reader["TopicTitle"], string.Empty);
                }

                if (availableColumns.Contains("IsActive"))
                {
                    helpTopic.IsActive = Utility.ConvertNull(reader["IsActive"], false);
                }

                if (availableColumns.Contains("IsCategory"))
                {
                    helpTopic.IsCategory = Utility.ConvertNull(reader["IsCategory"], false);
                }

                if (availableColumns.Contains("SortOrder"))
                {
                    helpTopic.SortOrder = Utility.ConvertNull(reader["SortOrder"], 0);
                }

                if (availableColumns.Contains("TopicText"))
                {
                    helpTopic.TopicText = Utility.ConvertNull(reader["TopicText"], string.Empty);
                }

                if (availableColumns.Contains("TopicURLs"))
                {
                    helpTopic.TopicURLs = Utility.ConvertNull(reader["TopicURLs"], string.Empty);
                }

                if (availableColumns.Contains("TopicImage"))
                {
                    helpTopic.TopicImage = Utility.ConvertNull(reader["TopicImage"], string.Empty);
                }
            }
            catch (Exception ex)
            {

                // Same outcome as the other overload: the partly filled topic is still returned.
                ISpecLogger.Log("HelpTopic.Extract(availableColumns)", ex);
            }

            return helpTopic;
        }
    }
}
