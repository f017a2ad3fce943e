/*
 * Holds the details of one import notification: the version and notification ids, the user's name
 * and contact details, the project concerned, and when it was received. Extract fills it from a
 * data reader row.
 */
using System;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable()]
    public class BIMImportDetail
    {
        #region Properties
        [XmlAttribute()]
        public long VersionID { get; set; }

        [XmlAttribute()]
        public long NotificationID { get; set; }

        [XmlAttribute()]
        public string Username { get; set; }

        [XmlAttribute()]
        public string ContactNumber { get; set; }

        [XmlAttribute()]
        public string EmailAddress { get; set; }

        [XmlAttribute()]
        public long BIMUserID { get; set; }

        [XmlAttribute()]
        public string ProjectGUID { get; set; }

        [XmlAttribute()]
        public string ProjectName { get; set; }

        [XmlAttribute()]
        public DateTime Received { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Checks the reader for each column and leaves a property at its default when its column
        /// is absent, which for Received is DateTime.MinValue. An exception anywhere discards the
        /// partly built object and returns null, so callers must handle null.
        /// </summary>
        public static BIMImportDetail Extract(IDataReader reader)
        {
            try
            {
                BIMImportDetail o = new BIMImportDetail();

                if (Utility.HasColumn(reader, "NotificationID"))
                    o.NotificationID = Utility.ConvertNull<long>(reader["NotificationID"], 0);

                if (Utility.HasColumn(reader, "VersionID"))
                    o.VersionID = Utility.ConvertNull<long>(reader["VersionID"], 0);

                if (Utility.HasColumn(reader, "BIMUserID"))
                    o.BIMUserID = Utility.ConvertNull<long>(reader["BIMUserID"], 0);

                if (Utility.HasColumn(reader, "ProjectGUID"))
                    o.ProjectGUID = Utility.ConvertNull<string>(reader["ProjectGUID"], string.Empty);

                if (Utility.HasColumn(reader, "ProjectName"))
                    o.ProjectName = Utility.ConvertNull<string>(reader["ProjectName"], string.Empty);

                if (Utility.HasColumn(reader, "Username"))
                    o.Username = Utility.ConvertNull<string>(reader["Username"], string.Empty);

                if (Utility.HasColumn(reader, "ContactNumber"))
                    o.ContactNumber = Utility.ConvertNull<string>(reader["ContactNumber"], string.Empty);

                if (Utility.HasColumn(reader, "EmailAddress"))
                    o.EmailAddress = Utility.ConvertNull<string>(reader["EmailAddress"], string.Empty);

                if (Utility.HasColumn(reader, "Received"))
                    o.Received = Utility.ConvertNull<DateTime>(reader["Received"], DateTime.MinValue);

                return o;
            }
            catch
            {
                return null;
            }
        }
        #endregion
    }
}
