/*
 * Serializable chat records: a ChatHistory ties two user IDs to a timestamp and an ordered list of
 * ChatHistoryItem messages, each flagged by which side sent it. LocalBIMRegistration extends a
 * Registration with connection and status text, filling itself by copying the base object's
 * properties through Utility.CopyProperties.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace renrara.Chat.ObjectLibrary
{
    [Serializable]
    public class ChatHistory
    {
        public ChatHistory()
        {
            // Defaults to local creation time and an empty list, so entries can be added at once;
            // XmlSerializer runs this constructor and then overwrites these with stored values.
            HistoryDate = DateTime.Now;
            Entries = new List<ChatHistoryItem>();
        }

        public ChatHistory(LocalBIMRegistration bimUser) : this()
        {
            ISpecUserID = bimUser.SpecifierID;
            BIMUserID = bimUser.UserID;
        }

        [XmlAttribute]
        public long ISpecUserID { get; set; }

        [XmlAttribute]
        public long BIMUserID { get; set; }

        [XmlAttribute]
        public DateTime HistoryDate { get; set; }

        [XmlArray]
        public List<ChatHistoryItem> Entries { get; set; }
    }

    [Serializable]
    public class ChatHistoryItem
    {
        public ChatHistoryItem()
        {
            DateTime = DateTime.Now;
        }

        [XmlAttribute]
        public bool FromISpec { get; set; }

        [XmlAttribute]
        public DateTime DateTime { get; set; }

        [XmlAttribute]
        public string Message { get; set; }
    }

    public class LocalBIMRegistration : renrara.Revit.ObjectLite.Registration
    {
        public LocalBIMRegistration() : base()
        {
        }

        public LocalBIMRegistration(renrara.Revit.ObjectLite.Registration data) : this()
        {
            // Only same-named, publicly settable, type-compatible properties are taken from data;
            // any others keep their defaults.
            Utility.CopyProperties(data, this);
        }

        public LocalBIMRegistration(renrara.Revit.ObjectLite.Registration data, string connectionID) : this(data)
        {
            this.ConnectionId = connectionID;
        }

        public string ConnectionId { get; set; }
        public string Status { get; set; }
    }
}
