/*
 * Tree of help topics serialized to XML: BIMHelpTopics holds the top-level list and looks topics
 * up by name, and each BIMHelp carries a title, sort order, optional video and nested SubTopics.
 * Body text lives in the internal _TopicText field and is written and read as a single CDATA node
 * through TopicText, while Text gives read-only access to the same string.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

namespace renrara.Revit.ObjectLite {
    [Serializable]
    public class BIMHelpTopics {
        public BIMHelpTopics() {
            Topics = new List<BIMHelp>();
        }

        [XmlArray("HelpTopics")]
        [XmlArrayItem("Topic")]
        public List<BIMHelp> Topics {
            get;
            set;
        }

        [XmlIgnore]
        public BIMHelp this[string topic] {
            get {
                if (Topics.Count == 0) {
                    return null;
                }
                int indx = Topics.FindIndex(match => match.Topic == topic);
                if (indx > -1) {
                    return Topics[indx];
                }
                return null;
            }
            // Only replaces an existing match; an unknown key is ignored and nothing is added.
            set {
                if (Topics.Count == 0) {
                    return;
                }
                int indx = Topics.FindIndex(match => match.Topic == topic);
                if (indx > -1) {
                    Topics[indx] = value;
                }
            }
        }
    }

    [Serializable]
    public class BIMHelp {
        internal string _TopicText;

        public BIMHelp() {
            SubTopics = new List<BIMHelp>();
        }

        public BIMHelp(string topic, string text, int order) : this() {
            Topic = topic;
            _TopicText = text;
            SortOrder = order;
        }

        [XmlAttribute]
        public string Topic {
            get;
            set;
        }

        [XmlIgnore]
        public string Text {
            get {
                return _TopicText;
            }
        }

        [XmlText]
        public XmlNode[] TopicText {
            // A new CDATA section is built on each get, so markup characters in the text are
            // written without escaping.
            get {
                XmlDocument docNode = new XmlDocument();
                return new XmlNode[] { docNode.CreateCDataSection(_TopicText) };
            }
            // Null clears the text, exactly one node supplies its Value, and any other count
            // throws InvalidOperationException.
            set {
                if (value == null) {
                    _TopicText = String.Empty;
                    return;
                }

                if (value.Length != 1) {
                    throw new InvalidOperationException(String.Format("Invalid array length {0}", value.Length));
                }

                _TopicText = value[0].Value;
            }
        }

        [XmlAttribute]
        public int SortOrder {
            get;
            set;
        }
        [XmlAttribute]
        public string HelpVideo {
            get;
            set;
        }

        [XmlArray("SubTopics")]
        [XmlArrayItem("SubTopic")]
        public List<BIMHelp> SubTopics {
            get;
            set;
        }

        public bool HasChildren() {
            // A null SubTopics makes the lifted comparison false, so the result is the same as for
            // an empty list.
            return SubTopics?.Count > 0;
        }

        /// <summary>
        /// Adds a copy built from Topic, text and SortOrder only; the source's HelpVideo and its
        /// own SubTopics are not carried over.
        /// </summary>
        public void AddSubTopic(BIMHelp subTopic) {
            SubTopics?.Add(new BIMHelp(subTopic.Topic, subTopic._TopicText, subTopic.SortOrder));
        }
    }
}
