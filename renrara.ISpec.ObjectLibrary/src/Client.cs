/*
 * Client holds one client record, shaped for XML serialization and filled from one database row.
 * Scalar fields serialize as XML attributes and the two ChangeTracking objects serialize as child
 * elements. Extract reads the reader's current row but only touches columns named in a
 * caller-supplied set, so a query may return any subset of the known columns. A property whose
 * column is absent keeps the value left by the constructor or the type default.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Data;
using System.Collections.Generic;

namespace renrara.ISpec.ObjectLibrary
{
    /// <summary>
    /// Data Structure for Client
    /// </summary>
    [Serializable]
    public class Client
    {
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public Client()
        {
            // Both tracking objects exist from construction on, so callers and the serializer can
            // dereference Created and Deleted even when Extract never sees a date column.
            Created = new ChangeTracking();
            Deleted = new ChangeTracking();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Numeric identifier of Client
        /// </summary>
        [XmlAttribute]
        public int ClientID { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Telephone
        /// </summary>
        [XmlAttribute]
        public string Telephone { get; set; }

        /// <summary>
        /// Email 
        /// </summary>
        [XmlAttribute]
        public string Email { get; set; }

        /// <summary>
        /// Address
        /// </summary>
        [XmlAttribute]
        public string Address { get; set; }

        /// <summary>
        /// Active
        /// </summary>
        [XmlAttribute]
        public bool IsActive { get; set; }

        /// <summary>
        /// Change Created
        /// </summary>
        [XmlElement("Created")]
        public ChangeTracking Created { get; set; }

        /// <summary>
        /// Change Deleted
        /// </summary>
        [XmlElement("Deleted")]
        public ChangeTracking Deleted { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the object as string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Only four fields are shown; Telephone, Address and both tracking objects are left
            // out of the text.
            return string.Format("ClientID: [{0}]; Name: [{1}]; Email: [{2}]; IsActive: [{3}]", ClientID, Name, Email, IsActive);
        }
        #endregion

        #region Database Extraction

        /// <summary>
        /// availableColumns must not be null, and the reader must already be on a row. Several
        /// properties read differently named columns: Name comes from ClientName, Email from
        /// ClientEmail and Address from ClientAddress. Each lookup uses the set's own comparer, so
        /// whether name matching ignores case depends on how the caller built the set.
        /// </summary>
        public static Client Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            Client c = new Client();

            if (availableColumns.Contains("ClientID"))
                c.ClientID = Utility.ConvertNull<int>(reader["ClientID"], 0);

            if (availableColumns.Contains("ClientName"))
                c.Name = Utility.ConvertNull<string>(reader["ClientName"], string.Empty);

            if (availableColumns.Contains("Telephone"))
                c.Telephone = Utility.ConvertNull<string>(reader["Telephone"], string.Empty);

            if (availableColumns.Contains("ClientEmail"))
                c.Email = Utility.ConvertNull<string>(reader["ClientEmail"], string.Empty);

            if (availableColumns.Contains("ClientAddress"))
                c.Address = Utility.ConvertNull<string>(reader["ClientAddress"], string.Empty);

            // The fallback is true, but a missing column gives false: with no IsActive in the set
            // the property keeps the bool default.
            if (availableColumns.Contains("IsActive"))
                c.IsActive = Utility.ConvertNull<bool>(reader["IsActive"], true);

            // The tracking object from the constructor is replaced only when the date column is
            // listed; a row without CreatedDate keeps the constructor's instance.
            if (availableColumns.Contains("CreatedDate"))
            {
                c.Created = new ChangeTracking();
                // DateTime.Today is the fallback handed to ConvertNull for this column.
                c.Created.ChangeDate = Utility.ConvertNull<DateTime>(reader["CreatedDate"], DateTime.Today);

                // A user is attached only when CreatedBy is listed. Its name, email and telephone
                // come from optional columns and are empty strings when those columns are absent;
                // the telephone column is CreatedTelephone, not CreatedByTelephone.
                if (availableColumns.Contains("CreatedBy"))
                {
                    c.Created.ResponsibleUser = new ISpecUser
                    {
                        UserID = Utility.ConvertNull<long>(reader["CreatedBy"], 0),
                        FirstNames = (availableColumns.Contains("CreatedByFirstNames")) ? Utility.ConvertNull<string>(reader["CreatedByFirstNames"], string.Empty) : string.Empty,
                        Email = (availableColumns.Contains("CreatedByEmail")) ? Utility.ConvertNull<string>(reader["CreatedByEmail"], string.Empty) : string.Empty,
                        Tel = (availableColumns.Contains("CreatedTelephone")) ? Utility.ConvertNull<string>(reader["CreatedTelephone"], string.Empty) : string.Empty
                    };
                }
            }
            if (availableColumns.Contains("DeletedDate"))
            {
                c.Deleted = new ChangeTracking();
                // Unlike the created date, this fallback is whatever ChangeDate a newly built
                // ChangeTracking holds, not today's date.
                c.Deleted.ChangeDate = Utility.ConvertNull<DateTime>(reader["DeletedDate"], c.Deleted.ChangeDate);

                // This mirrors the CreatedBy block: DeletedFirstNames, DeletedByEmail and
                // DeletedTelephone are each optional.
                if (availableColumns.Contains("DeletedBy"))
                {
                    c.Deleted.ResponsibleUser = new ISpecUser
                    {
                        UserID = Utility.ConvertNull<long>(reader["DeletedBy"], 0),
                        FirstNames = (availableColumns.Contains("DeletedByFirstNames")) ? Utility.ConvertNull<string>(reader["DeletedByFirstNames"], string.Empty) : string.Empty,
                        Email = (availableColumns.Contains("DeletedByEmail")) ? Utility.ConvertNull<string>(reader["DeletedByEmail"], string.Empty) : string.Empty,
                        Tel = (availableColumns.Contains("DeletedTelephone")) ? Utility.ConvertNull<string>(reader["DeletedTelephone"], string.Empty) : string.Empty
                    };
                }
            }

            return c;
        }
        #endregion
    }
}
