/*
 * Represents a client record that can be written to XML or built from a database row. Extract
 * reads only the columns the caller lists in availableColumns, so one method serves queries that
 * return different column sets. Each absent column leaves its property at the constructor default.
 * Created and Deleted start as empty ChangeTracking objects, so they are non-null even when the
 * row has no dates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite.ISpec
{
    [System.Serializable]
    public class Client
    {
        public Client()
        {
            Created = new ChangeTracking();
            Deleted = new ChangeTracking();
        }

        [XmlAttribute]
        public int ClientID { get; set; }
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public string Telephone { get; set; }
        [XmlAttribute]
        public string Email { get; set; }
        [XmlAttribute]
        public string Address { get; set; }
        [XmlAttribute]
        public bool IsActive { get; set; }
        [XmlElement("Created")]
        public ChangeTracking Created { get; set; }
        [XmlElement("Deleted")]
        public ChangeTracking Deleted { get; set; }

        public override string ToString()
        {
            return String.Format("ClientID: [{0}]; Name: [{1}]; Email: [{2}]; IsActive: [{3}]", ClientID, Name, Email, IsActive);
        }

        /// <summary>
        /// availableColumns should hold the reader's column names; checking it first keeps the
        /// IDataReader indexer from being asked for a name it lacks, which throws. Column names
        /// differ from property names: ClientName fills Name, ClientEmail fills Email and
        /// ClientAddress fills Address.
        /// </summary>
        public static Client Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            Client item = new Client();

            if (availableColumns.Contains("ClientID"))
            {
                item.ClientID = Helper.ConvertNull(reader["ClientID"], 0);
            }
            if (availableColumns.Contains("ClientName"))
            {
                item.Name = Helper.ConvertNull(reader["ClientName"], String.Empty);
            }
            if (availableColumns.Contains("Telephone"))
            {
                item.Telephone = Helper.ConvertNull(reader["Telephone"], String.Empty);
            }
            if (availableColumns.Contains("ClientEmail"))
            {
                item.Email = Helper.ConvertNull(reader["ClientEmail"], String.Empty);
            }
            if (availableColumns.Contains("ClientAddress"))
            {
                item.Address = Helper.ConvertNull(reader["ClientAddress"], String.Empty);
            }
            if (availableColumns.Contains("IsActive"))
            {
                // IsActive passes true as the second argument to Helper.ConvertNull, where the
                // numeric and text columns pass 0 and an empty string.
                item.IsActive = Helper.ConvertNull(reader["IsActive"], true);
            }
            // The creator is read only together with a CreatedDate column, so a CreatedBy column
            // on its own is ignored and Created keeps a null ResponsibleUser.
            if (availableColumns.Contains("CreatedDate"))
            {
                item.Created = new ChangeTracking();
                item.Created.ChangeDate = Helper.ConvertNull(reader["CreatedDate"], DateTime.Today);
                if (availableColumns.Contains("CreatedBy"))
                {
                    // CreatedBy is read as a long through the 0L argument. Each user detail is
                    // read only when its own column is present and is otherwise set to an empty
                    // string.
                    item.Created.ResponsibleUser = new ISpecUser()
                    {
                        UserID = Helper.ConvertNull(reader["CreatedBy"], 0L),
                        FirstNames = availableColumns.Contains("CreatedByFirstNames") ? Helper.ConvertNull(reader["CreatedByFirstNames"], String.Empty) : String.Empty,
                        Email = availableColumns.Contains("CreatedByEmail") ? Helper.ConvertNull(reader["CreatedByEmail"], String.Empty) : String.Empty,
                        Tel = availableColumns.Contains("CreatedTelephone") ? Helper.ConvertNull(reader["CreatedTelephone"], String.Empty) : String.Empty,
                    };
                }
            }
            if (availableColumns.Contains("DeletedDate"))
            {
                item.Deleted = new ChangeTracking();
                // The second argument here is the fresh ChangeTracking's ChangeDate, which is
                // default(DateTime), that is DateTime.MinValue, where CreatedDate passes
                // DateTime.Today instead.
                item.Deleted.ChangeDate = Helper.ConvertNull(reader["DeletedDate"], item.Deleted.ChangeDate);
                if (availableColumns.Contains("DeletedBy"))
                {
                    item.Deleted.ResponsibleUser = new ISpecUser()
                    {
                        UserID = Helper.ConvertNull(reader["DeletedBy"], 0L),
                        FirstNames = availableColumns.Contains("DeletedByFirstNames") ? Helper.ConvertNull(reader["DeletedByFirstNames"], String.Empty) : String.Empty,
                        Email = availableColumns.Contains("DeletedByEmail") ? Helper.ConvertNull(reader["DeletedByEmail"], String.Empty) : String.Empty,
                        Tel = availableColumns.Contains("DeletedTelephone") ? Helper.ConvertNull(reader["DeletedTelephone"], String.Empty) : String.Empty,
                    };
                }
            }
            return item;
        }

    }
}
