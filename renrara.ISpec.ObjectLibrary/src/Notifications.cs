/*
 * Holds two nested data types for notifications: the notification itself and one user's record of
 * having seen or acknowledged it. Each has a static method that fills a new instance from the
 * reader's current row, reading only columns that Utility.HasColumn reports present.
 * ExtractUserNotification reads the user-level columns and, when NotificationSubject is present,
 * runs ExtractNotification on the same row to fill the nested Notification. Both methods return
 * null on any exception rather than throwing. The free-form action information is sent in XML as a
 * CDATA text node, not as an attribute.
 */
using System;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    /// <summary>
    /// Only a container for the nested types; it declares no members of its own.
    /// </summary>
    public class Notifications
    {
        /// <summary>
        /// The attribute applies to the nested Notification class after the region directive, not
        /// to the outer Notifications class.
        /// </summary>
        [System.Serializable]
        #region Nested Class Notification

        public sealed class Notification
        {
            #region NotificationID
            /// <summary>
            /// Notification ID
            /// </summary>
            [XmlAttribute]
            public int NotificationID { get; set; }
            #endregion

            #region NotificationSubject
            /// <summary>
            /// Notification Subject
            /// </summary>
            [XmlAttribute]
            public string NotificationSubject { get; set; }
            #endregion

            #region NotificationMessage

            /// <summary>
            /// Notification Text
            /// </summary>
            [XmlAttribute]
            public string NotificationMessage { get; set; }
            #endregion

            #region NotificationAction
            /// <summary>
            /// Notification Action Type
            /// </summary>
            [XmlAttribute]
            public string NotificationAction { get; set; }
            #endregion

            #region NotificationActionInformation
            /// <summary>
            /// Notification Action Information
            /// </summary>
            [XmlIgnore]
            public string NotificationActionInformation { get; set; }
            #endregion

            #region NotificationCreated

            /// <summary>
            /// The date that the notification was initially created
            /// </summary>
            [XmlAttribute]
            public DateTime NotificationCreated { get; set; }

            /// <summary>
            /// Carries NotificationActionInformation, which is hidden from XmlSerializer, as one
            /// CDATA section, so markup characters in it pass through unescaped.
            /// </summary>
            [XmlText]
            public System.Xml.XmlNode[] NotificationActionInfo
            {
                get
                {
                    // The document serves only as a factory for the CDATA node.
                    System.Xml.XmlDocument dummy = new System.Xml.XmlDocument();
                    return new System.Xml.XmlNode[] { dummy.CreateCDataSection(NotificationActionInformation) };
                }

                set
                {
                    // With no text node present, the action information becomes an empty string
                    // rather than null.
                    if (value == null)
                    {
                        NotificationActionInformation = string.Empty;
                        return;
                    }

                    // Deserialization accepts exactly one node; any other count throws
                    // InvalidOperationException.
                    if (value.Length != 1)
                        throw new System.InvalidOperationException(
                          string.Format("Invalid array length {0}", value.Length));

                    NotificationActionInformation = value[0].Value;
                }
            }

            #endregion

            #region Static Methods

            /// <summary>
            /// Method that extracts a Notification object from a data reader
            /// </summary>
            /// <param name="reader"></param>
            /// <returns></returns>
            public static Notification ExtractNotification(IDataReader reader)
            {
                // Every exception, including conversion failures, turns into a null return, so
                // callers must check the result for null.
                try
                {
                    Notification objAlert = new Notification();
                    
                    if (Utility.HasColumn(reader, "NotificationID")){
                        objAlert.NotificationID = Utility.ConvertNull<int>(reader["NotificationID"], 0);
                    }

                    if (Utility.HasColumn(reader, "NotificationSubject"))
                    {
                        objAlert.NotificationSubject = Utility.ConvertNull<string>(reader["NotificationSubject"], string.Empty);
                    }

                    if (Utility.HasColumn(reader, "NotificationMessage"))
                    {
                        objAlert.NotificationMessage = Utility.ConvertNull<string>(reader["NotificationMessage"], string.Empty);
                    }

                    if (Utility.HasColumn(reader, "NotificationAction"))
                    {
                        objAlert.NotificationAction = Utility.ConvertNull<string>(reader["NotificationAction"], string.Empty);
                    }

                    // The NotificationActionInfo column fills NotificationActionInformation.
                    // Likewise, NotificationDate fills NotificationCreated, with DateTime.MinValue
                    // as its fallback.
                    if (Utility.HasColumn(reader, "NotificationActionInfo"))
                    {
                        objAlert.NotificationActionInformation = Utility.ConvertNull<string>(reader["NotificationActionInfo"], string.Empty);
                    }

                    if (Utility.HasColumn(reader, "NotificationDate"))
                    {
                        objAlert.NotificationCreated = Utility.ConvertNull<DateTime>(reader["NotificationDate"], DateTime.MinValue);
                    }
                    // Columns absent from the row leave their properties at type defaults: 0, null
                    // or DateTime.MinValue.
                    return objAlert;
                }
                catch
                {
                    return null;
                }
            }

            #endregion Static Methods
        }

        #endregion Nested Class Notification


        [System.Serializable]
        #region Nested Class UserNotification

        public class UserNotification
        {
            /// <summary>
            /// UserID and NotificationID together tie this record to one user and one notification.
            /// </summary>
            [XmlAttribute]
            public long UserID { get; set; }

            [XmlAttribute]
            public long NotificationID { get; set; }

            /// <summary>
            /// Filled by ExtractUserNotification only when the row carries NotificationSubject;
            /// otherwise it stays null.
            /// </summary>
            [XmlElement]
            public Notification NotificationInfo { get; set; }

            [XmlAttribute]
            public bool Acknowledged { get; set; }

            [XmlAttribute]
            public DateTime AcknowledgementDate { get; set; }

            [XmlAttribute]
            public bool NotificationSeen { get; set; }

            [XmlAttribute]
            public DateTime NotificationSeenDate { get; set; }

            /// <summary>
            /// Reads the per-user columns from the current row and then, if present, the
            /// notification details from the same row. The method returns null if any step throws.
            /// </summary>
            public static UserNotification ExtractUserNotification(IDataReader reader)
            {
                try
                {
                    UserNotification userNotification = new UserNotification();

                    if (Utility.HasColumn(reader, "NotificationID"))
                    {
                        // Read as int and then widened to the long NotificationID property.
                        userNotification.NotificationID = Utility.ConvertNull<int>(reader["NotificationID"], 0);
                    }

                    if (Utility.HasColumn(reader, "UserID"))
                    {
                        userNotification.UserID = Utility.ConvertNull<long>(reader["UserID"], 0);
                    }

                    if (Utility.HasColumn(reader, "NotificationSeen"))
                    {
                        userNotification.NotificationSeen = Utility.ConvertNull<bool>(reader["NotificationSeen"], false);
                    }

                    if (Utility.HasColumn(reader, "Acknowledged"))
                    {
                        userNotification.Acknowledged = Utility.ConvertNull<bool>(reader["Acknowledged"], false);
                    }

                    if (Utility.HasColumn(reader, "NotificationSeenDate"))
                    {
                        // Both dates fall back to DateTime.MinValue when null, so MinValue stands
                        // for no recorded date.
                        userNotification.NotificationSeenDate = Utility.ConvertNull<DateTime>(reader["NotificationSeenDate"], DateTime.MinValue);
                    }

                    if (Utility.HasColumn(reader, "AcknowledgementDate"))
                    {
                        userNotification.AcknowledgementDate = Utility.ConvertNull<DateTime>(reader["AcknowledgementDate"], DateTime.MinValue);
                    }

                    //Notification Info
                    if (Utility.HasColumn(reader, "NotificationSubject"))
                    {
                        // NotificationSubject works as the marker that the row holds notification
                        // details. The nested extraction reads NotificationID again from the same
                        // row and returns null on its own failure, leaving NotificationInfo null
                        // while this record is still returned.
                        userNotification.NotificationInfo = Notification.ExtractNotification(reader) ;
                    }

                    return userNotification;
                }
                catch
                {
                    return null;
                }
            }
        }

        #endregion Nested Class UserNotification
    }
}
