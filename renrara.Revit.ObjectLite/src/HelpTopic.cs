/*
 * Help topic row (ids, parent link, title, flags, sort order, text, URLs and image) written as XML
 * attributes and read from a data reader. ParentTopicID holds another topic's TopicID. Both
 * Extract overloads fill the same nine properties in the same order and swallow any exception, so
 * they always return an object, even when the row could not be read fully.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite {
    [Serializable]
    public class HelpTopic {
        [XmlAttribute]
        public int TopicID {
            get;
            set;
        }
        [XmlAttribute]
        public int ParentTopicID {
            get;
            set;
        }
        [XmlAttribute]
        public string TopicTitle {
            get;
            set;
        }
        [XmlAttribute]
        public bool IsCategory {
            get;
            set;
        }
        [XmlAttribute]
        public bool IsActive {
            get;
            set;
        }
        [XmlAttribute]
        public int SortOrder {
            get;
            set;
        }
        [XmlAttribute]
        public string TopicText {
            get;
            set;
        }
        [XmlAttribute]
        public string TopicURLs {
            get;
            set;
        }
        [XmlAttribute]
        public string TopicImage {
            get;
            set;
        }

        /// <summary>
        /// Properties are set in the order TopicID, ParentTopicID, TopicTitle, IsActive,
        /// IsCategory, SortOrder, TopicText, TopicURLs, TopicImage. If a read fails part way, e.g.
        /// at SortOrder, the five earlier values stay set and the later four keep their defaults (0
        /// or null), and the caller gets no sign of the failure.
        /// </summary>
        static public HelpTopic Extract(IDataReader reader) {
            HelpTopic h = new HelpTopic();
            try {
                // The fallbacks passed to Helper.ConvertNull are 0 for ids and sort order, an
                // empty string for texts and false for flags.
                if (Helper.HasColumn(reader, "TopicID")) {
                    h.TopicID = Helper.ConvertNull<int>(reader["TopicID"], 0);
                }
                if (Helper.HasColumn(reader, "ParentTopicID")) {
                    h.ParentTopicID = Helper.ConvertNull<int>(reader["ParentTopicID"], 0);
                }
                if (Helper.HasColumn(reader, "TopicTitle")) {
                    h.TopicTitle = Helper.ConvertNull<string>(reader["TopicTitle"], string.Empty);
                }
                if (Helper.HasColumn(reader, "IsActive")) {
                    h.IsActive = Helper.ConvertNull<bool>(reader["IsActive"], false);
                }
                if (Helper.HasColumn(reader, "IsCategory")) {
                    h.IsCategory = Helper.ConvertNull<bool>(reader["IsCategory"], false);
                }
                if (Helper.HasColumn(reader, "SortOrder")) {
                    h.SortOrder = Helper.ConvertNull<int>(reader["SortOrder"], 0);
                }
                if (Helper.HasColumn(reader, "TopicText")) {
                    h.TopicText = Helper.ConvertNull<string>(reader["TopicText"], string.Empty);
                }
                if (Helper.HasColumn(reader, "TopicURLs")) {
                    h.TopicURLs = Helper.ConvertNull<string>(reader["TopicURLs"], string.Empty);
                }
                if (Helper.HasColumn(reader, "TopicImage")) {
                    h.TopicImage = Helper.ConvertNull<string>(reader["TopicImage"], string.Empty);
                }
            } catch { }
            return h;
        }
        /// <summary>
        /// Presence is checked against the HashSet, whose comparer decides case sensitivity. A null
        /// set throws inside the try and is swallowed, which gives an all-default topic.
        /// </summary>
        static public HelpTopic Extract(IDataReader reader, HashSet<string> availableColumns) {
            HelpTopic h = new HelpTopic();
            try {
                if (availableColumns.Contains("TopicID")) {
                    h.TopicID = Helper.ConvertNull<int>(reader["TopicID"], 0);
                }
                if (availableColumns.Contains("ParentTopicID")) {
                    h.ParentTopicID = Helper.ConvertNull<int>(reader["ParentTopicID"], 0);
                }
                if (availableColumns.Contains("TopicTitle")) {
                    h.TopicTitle = Helper.ConvertNull<string>(reader["TopicTitle"], string.Empty);
                }
                if (availableColumns.Contains("IsActive")) {
                    h.IsActive = Helper.ConvertNull<bool>(reader["IsActive"], false);
                }
                if (availableColumns.Contains("IsCategory")) {
                    h.IsCategory = Helper.ConvertNull<bool>(reader["IsCategory"], false);
                }
                if (availableColumns.Contains("SortOrder")) {
                    h.SortOrder = Helper.ConvertNull<int>(reader["SortOrder"], 0);
                }
                if (availableColumns.Contains("TopicText")) {
                    h.TopicText = Helper.ConvertNull<string>(reader["TopicText"], string.Empty);
                }
                if (availableColumns.Contains("TopicURLs")) {
                    h.TopicURLs = Helper.ConvertNull<string>(reader["TopicURLs"], string.Empty);
                }
                if (availableColumns.Contains("TopicImage")) {
                    h.TopicImage = Helper.ConvertNull<string>(reader["TopicImage"], string.Empty);
                }
            } catch { }
            return h;
        }
    }
}
