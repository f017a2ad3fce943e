using System;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite {
    /// <summary>
    /// A per-user active setting for one help topic, identified by the pair of UserID and
    /// HelpTopicID.
    /// </summary>
    [Serializable]
    public class HelpTopicVisibility {
        /// <summary>
        /// The Users ID
        /// </summary>
        [XmlAttribute]
        public Int64 UserID {
            get;
            set;
        }
        /// <summary>
        /// The Help Topic ID
        /// </summary>
        [XmlAttribute]
        public int HelpTopicID {
            get;
            set;
        }
        /// <summary>
        /// Setting for if the Topic is Active or not for selected User
        /// </summary>
        [XmlAttribute]
        public bool IsActive {
            get;
            set;
        }
    }
}
