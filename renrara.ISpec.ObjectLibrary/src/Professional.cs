/*
 * A contact as assigned to a project version, adding project and version IDs, active and report
 * flags, and a sort order. The copy constructor takes over a Contact's fields. Extract first
 * builds a Contact from the same reader row, wraps it, then reads the project-specific columns and
 * the creation user and date, creating the ChangeTracking object if the contact had none.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public sealed class Professional : Contact
    {
        public Professional() : base()
        {

        }
        /// <summary>
        /// Copies the listed Contact fields; Created is copied as a reference, so the Professional
        /// and the source contact share one ChangeTracking object.
        /// </summary>
        public Professional(Contact contact) : base()
        {
            this.ContactID = contact.ContactID;
            this.AccountID = contact.AccountID;
            this.ContactName = contact.ContactName;
            this.LastName = contact.LastName;
            this.Practice = contact.Practice;
            this.Position = contact.Position;
            this.Email = contact.Email;
            this.Cell = contact.Cell;
            this.Tel = contact.Tel;
            this.Fax = contact.Fax;
            this.ContactTypeID = contact.ContactTypeID;
            this.AccountStatusID = contact.AccountStatusID;
            this.IsDeleted = contact.IsDeleted;
            this.PersonalContact = contact.PersonalContact;
            this.Created = contact.Created;
            this.ContactType = contact.ContactType;
        }

        [XmlAttribute]
        public long ProjectID { get; set; }

        [XmlAttribute]
        public long VersionID { get; set; }

        [XmlAttribute]
        public bool IsActive { get; set; }

        [XmlAttribute]
        public bool Synced { get; set; }

        [XmlAttribute]
        public bool ShowOnReport { get; set; }

        [XmlAttribute]
        public int SortOrder { get; set; }

        public static Professional Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            Professional professional = new Professional(Contact.Extract(reader, availableColumns));

            if (availableColumns.Contains("ProjectID"))
            {
                professional.ProjectID = Utility.ConvertNull<long>(reader["ProjectID"], 0);
            }

            if (availableColumns.Contains("VersionID"))
            {
                professional.VersionID = Utility.ConvertNull<long>(reader["VersionID"], 0);
            }

            // Reads ContactID again, so this value replaces the one Contact.Extract produced.
            if (availableColumns.Contains("ContactID"))
            {
                professional.ContactID = Utility.ConvertNull<int>(reader["ContactID"], 0);
            }

            if (availableColumns.Contains("IsActive"))
            {
                // A present but null IsActive or ShowOnReport becomes true, while an absent column
                // leaves the bool default of false.
                professional.IsActive = Utility.ConvertNull<bool>(reader["IsActive"], true);
            }

            if (availableColumns.Contains("ShowOnReport"))
            {
                professional.ShowOnReport = Utility.ConvertNull<bool>(reader["ShowOnReport"], true);
            }

            if (availableColumns.Contains("SortOrder"))
            {
                professional.SortOrder = Utility.ConvertNull<int>(reader["SortOrder"], 0);
            }
            // Creates Created if Contact.Extract left it null, then replaces its ResponsibleUser
            // with a new ISpecUser that carries only the UserID.
            if (availableColumns.Contains("CreatedBy"))
            {
                if (professional.Created == null)
                {
                    professional.Created = new ChangeTracking();
                }
                professional.Created.ResponsibleUser = new ISpecUser() { UserID = Utility.ConvertNull<long>(reader["CreatedBy"], 0) };
            }
            if (availableColumns.Contains("CreateDate"))
            {
                if (professional.Created == null)
                {
                    professional.Created = new ChangeTracking();
                }
                // A null CreateDate becomes DateTime.MinValue; the null check is repeated because
                // a row may have CreateDate without CreatedBy.
                professional.Created.ChangeDate = Utility.ConvertNull<DateTime>(reader["CreateDate"], DateTime.MinValue);
            }

            return professional;
        }

    }
}
