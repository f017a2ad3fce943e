/*
 * Serializable contact records are mapped from database rows: Contact, ContactAccount,
 * ContactStatus and ContactType. Each Extract builds a new object and sets only the properties
 * whose column is present, so a missing column leaves the constructor's value. Contact and
 * ContactAccount have two Extract overloads. One probes the reader with Utility.HasColumn for each
 * column. The other checks a caller-built set of column names and maps the same columns. Contact
 * also defines value comparison through == and != and a matching hash, while nested objects are
 * created up front so callers need not check them for null.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using System.Reflection;

namespace renrara.ISpec.ObjectLibrary
{
    /// <summary>
    /// Data Structure for Contact
    /// </summary>
    [Serializable]
    public class Contact
    {
        #region Members
        /// <summary>
        /// Numeric identifier of Contact
        /// </summary>
        [XmlAttribute]
        public int ContactID { get; set; }

        /// <summary>
        /// Numeric identifier of Contact Account
        /// </summary>
        [XmlAttribute]
        public int AccountID { get; set; }

        /// <summary>
        /// User that created contact
        /// </summary>
        [XmlAttribute]
        public long CreatedBy { get; set; }

        /// <summary>
        /// Full name of Contact
        /// </summary>
        [XmlAttribute]
        public string ContactName { get; set; }

        /// <summary>
        /// Last name of Contact
        /// </summary>
        [XmlAttribute]
        public string LastName { get; set; }

        /// <summary>
        /// Practice Name
        /// </summary>
        [XmlAttribute]
        public string Practice { get; set; }

        /// <summary>
        /// Position within practice
        /// </summary>
        [XmlAttribute]
        public string Position { get; set; }

        /// <summary>
        /// Contact's email
        /// </summary>
        [XmlAttribute]
        public string Email { get; set; }

        /// <summary>
        /// Contact's cell number
        /// </summary>
        [XmlAttribute]
        public string Cell { get; set; }

        /// <summary>
        /// Contact's telephone number
        /// </summary>
        [XmlAttribute]
        public string Tel { get; set; }

        /// <summary>
        /// Contact's fax number
        /// </summary>
        [XmlAttribute]
        public string Fax { get; set; }

        /// <summary>
        /// Contact Type that defines this contact
        /// </summary>
        [XmlAttribute]
        public int ContactTypeID { get; set; }

        /// <summary>
        /// Object of contact type
        /// </summary>
        [XmlElement]
        public ContactType ContactType { get; set; }

        /// <summary>
        /// Account status of contact
        /// </summary>
        [XmlAttribute]
        public int AccountStatusID { get; set; }

        /// <summary>
        /// Information about the contact creator
        /// </summary>
        [XmlElement]
        public ChangeTracking Created { get; set; }

        /// <summary>
        /// Deleted flag
        /// </summary>
        [XmlAttribute]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Is this a personal contact or general contact
        /// </summary>
        [XmlAttribute]
        public bool PersonalContact { get; set; }

        /// <summary>
        /// System Identifier
        /// </summary>
        [XmlAttribute]
        public string ContactGUID { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Default Constructor
        /// </summary>
        public Contact()
        {
            // The nested objects exist from the start; Extract only fills their fields and never
            // replaces them.
            ContactType = new ContactType();
            Created = new ChangeTracking();

            // Reflection sets every public string property to an empty string, so the string
            // comparisons in == and the hash calls in GetHashCode see "" rather than null on a
            // fresh object. The lookup uses typeof(Contact), so string properties added by a
            // subclass are not covered.
            foreach(PropertyInfo info in typeof(Contact).GetProperties())
            {
                if (info.PropertyType == typeof(string))
                    info.SetValue(this, "");
            }
        }
        #endregion

        #region Database Extraction

        /// <summary>
        /// Database Extraction
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static Contact Extract(IDataReader reader)
        {
            // The reader must already be on a row. Every field costs one Utility.HasColumn probe,
            // so the set-based overload is the lighter choice when many rows share one column
            // list.
            Contact oContact = new Contact();

            // The integer fields pass 0 as the fallback to ConvertNull.
            if(Utility.HasColumn(reader, "ContactID"))
            {
                oContact.ContactID = Utility.ConvertNull<int>(reader["ContactID"], 0);
            }

            if(Utility.HasColumn(reader, "AccountID"))
            {
                oContact.AccountID = Utility.ConvertNull<int>(reader["AccountID"], 0);
            }

            if(Utility.HasColumn(reader, "AccountStatusID"))
            {
                oContact.AccountStatusID = Utility.ConvertNull<int>(reader["AccountStatusID"], 0);
            }

            if(Utility.HasColumn(reader, "ContactName"))
            {
                oContact.ContactName = Utility.ConvertNull<string>(reader["ContactName"], string.Empty);
            }

            if(Utility.HasColumn(reader, "LastName"))
            {
                oContact.LastName = Utility.ConvertNull<string>(reader["LastName"], string.Empty);
            }

            // Several properties read differently named columns: Email from ContactEmail, Tel from
            // ContactTel and Cell from ContactMobile.
            if(Utility.HasColumn(reader, "ContactEmail"))
            {
                oContact.Email = Utility.ConvertNull<string>(reader["ContactEmail"], string.Empty);
            }

            if(Utility.HasColumn(reader, "ContactTel"))
            {
                oContact.Tel = Utility.ConvertNull<string>(reader["ContactTel"], string.Empty);
            }

            if(Utility.HasColumn(reader, "ContactMobile"))
            {
                oContact.Cell = Utility.ConvertNull<string>(reader["ContactMobile"], string.Empty);
            }

            if(Utility.HasColumn(reader, "ContactPractice"))
            {
                oContact.Practice = Utility.ConvertNull<string>(reader["ContactPractice"], string.Empty);
            }

            if(Utility.HasColumn(reader, "ContactPosition"))
            {
                oContact.Position = Utility.ConvertNull<string>(reader["ContactPosition"], string.Empty);
            }

            if(Utility.HasColumn(reader, "ContactGUID"))
            {
                oContact.ContactGUID = Utility.ConvertNull<string>(reader["ContactGUID"], string.Empty);
            }

            if(Utility.HasColumn(reader, "PersonalContact"))
            {
                oContact.PersonalContact = Utility.ConvertNull<bool>(reader["PersonalContact"], false);
            }

            if(Utility.HasColumn(reader, "ContactTitle"))
            {
                // Fax is filled from the column named ContactTitle.
                oContact.Fax = Utility.ConvertNull<string>(reader["ContactTitle"], string.Empty);
            }

            if(Utility.HasColumn(reader, "ContactTypeID"))
            {
                oContact.ContactTypeID = Utility.ConvertNull<int>(reader["ContactTypeID"], 0);
                // The nested ContactType gets the same ID, so Contact.ContactTypeID and
                // ContactType.ContactTypeID stay equal after extraction.
                oContact.ContactType.ContactTypeID = oContact.ContactTypeID;
            }

            // These three columns only fill the nested ContactType; Contact itself has no matching
            // properties.
            if(Utility.HasColumn(reader, "ContactTypeName"))
            {
                oContact.ContactType.ContactTypeName = Utility.ConvertNull<string>(reader["ContactTypeName"], string.Empty);
            }

            if(Utility.HasColumn(reader, "ContactTypeDescription"))
            {
                oContact.ContactType.ContactTypeDescription = Utility.ConvertNull<string>(reader["ContactTypeDescription"], string.Empty);
            }

            if(Utility.HasColumn(reader, "ContactTypeCode"))
            {
                oContact.ContactType.ContactTypeCode = Utility.ConvertNull<string>(reader["ContactTypeCode"], string.Empty);
            }

            if(Utility.HasColumn(reader, "CreateDate"))
            {
                // The column is CreateDate, not the CreatedDate that Client reads, and
                // DateTime.Today is the fallback.
                oContact.Created.ChangeDate = Utility.ConvertNull<DateTime>(reader["CreateDate"], DateTime.Today);
            }

            if(Utility.HasColumn(reader, "CreatedBy"))
            {
                // CreatedBy is kept as a flat property here. It is copied into the creator's
                // UserID below only when a FirstNames column also exists.
                oContact.CreatedBy = Utility.ConvertNull<long>(reader["CreatedBy"], 0);
            }

            // The creator user hangs off FirstNames, not CreatedBy. For example, a row with
            // CreatedBy 7 but no FirstNames column sets CreatedBy to 7 and leaves ResponsibleUser
            // unset. A row with FirstNames but no CreatedBy gives a user whose UserID is 0.
            if(Utility.HasColumn(reader, "FirstNames"))
            {
                oContact.Created.ResponsibleUser = new ISpecUser
                {
                    FirstNames = Utility.ConvertNull<string>(reader["FirstNames"], string.Empty),
                    UserID = Utility.HasColumn(reader, "CreatedBy") ? Utility.ConvertNull<long>(reader["CreatedBy"], 0) : 0
                };
            }

            if(Utility.HasColumn(reader, "IsDeleted"))
            {
                oContact.IsDeleted = Utility.ConvertNull<bool>(reader["IsDeleted"], false);
            }

            return oContact;
        }

        /// <summary>
        /// Extract database column
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="availableColumns">sanitized list of "safe" columns for extraction - prevent attempting to extract columns that do not exist, which would cause errors</param>
        /// <returns></returns>
        public static Contact Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            // This overload maps the same columns to the same properties as the probing overload,
            // but checks the caller's set instead of the reader. The set must list only columns
            // the reader really returns, because reader[name] is read for every name found in it.
            // Matching follows the set's comparer.
            Contact oContact = new Contact();

            if (availableColumns.Contains("ContactID"))
            {
                oContact.ContactID = Utility.ConvertNull<int>(reader["ContactID"], 0);
            }

            if (availableColumns.Contains("AccountID"))
            {
                oContact.AccountID = Utility.ConvertNull<int>(reader["AccountID"], 0);
            }

            if (availableColumns.Contains("AccountStatusID"))
            {
                oContact.AccountStatusID = Utility.ConvertNull<int>(reader["AccountStatusID"], 0);
            }

            if (availableColumns.Contains("ContactName"))
            {
                oContact.ContactName = Utility.ConvertNull<string>(reader["ContactName"], string.Empty);
            }

            if (availableColumns.Contains("LastName"))
            {
                oContact.LastName = Utility.ConvertNull<string>(reader["LastName"], string.Empty);
            }

            if (availableColumns.Contains("ContactEmail"))
            {
                oContact.Email = Utility.ConvertNull<string>(reader["ContactEmail"], string.Empty);
            }

            if (availableColumns.Contains("ContactTel"))
            {
                oContact.Tel = Utility.ConvertNull<string>(reader["ContactTel"], string.Empty);
            }

            if (availableColumns.Contains("ContactMobile"))
            {
                oContact.Cell = Utility.ConvertNull<string>(reader["ContactMobile"], string.Empty);
            }

            if (availableColumns.Contains("ContactPractice"))
            {
                oContact.Practice = Utility.ConvertNull<string>(reader["ContactPractice"], string.Empty);
            }

            // ContactGUID is read before ContactPosition here, the other way round from the
            // probing overload. Each assignment touches its own property, so the order has no
            // effect on the result.
            if (availableColumns.Contains("ContactGUID"))
            {
                oContact.ContactGUID = Utility.ConvertNull<string>(reader["ContactGUID"], string.Empty);
            }

            if (availableColumns.Contains("ContactPosition"))
            {
                oContact.Position = Utility.ConvertNull<string>(reader["ContactPosition"], string.Empty);
            }

            if (availableColumns.Contains("PersonalContact"))
            {
                oContact.PersonalContact = Utility.ConvertNull<bool>(reader["PersonalContact"], false);
            }

            if (availableColumns.Contains("ContactTitle"))
            {
                oContact.Fax = Utility.ConvertNull<string>(reader["ContactTitle"], string.Empty);
            }

            if (availableColumns.Contains("ContactTypeID"))
            {
                oContact.ContactTypeID = Utility.ConvertNull<int>(reader["ContactTypeID"], 0);
                oContact.ContactType.ContactTypeID = oContact.ContactTypeID;
            }

            if (availableColumns.Contains("ContactTypeName"))
            {
                oContact.ContactType.ContactTypeName = Utility.ConvertNull<string>(reader["ContactTypeName"], string.Empty);
            }

            if (availableColumns.Contains("ContactTypeDescription"))
            {
                oContact.ContactType.ContactTypeDescription = Utility.ConvertNull<string>(reader["ContactTypeDescription"], string.Empty);
            }

            if (availableColumns.Contains("ContactTypeCode"))
            {
                oContact.ContactType.ContactTypeCode = Utility.ConvertNull<string>(reader["ContactTypeCode"], string.Empty);
            }

            if (availableColumns.Contains("CreateDate"))
            {
                oContact.Created.ChangeDate = Utility.ConvertNull<DateTime>(reader["CreateDate"], DateTime.Today);
            }

            if (availableColumns.Contains("CreatedBy"))
            {
                oContact.CreatedBy = Utility.ConvertNull<long>(reader["CreatedBy"], 0);
            }

            // As in the other overload, the creator user is built only when FirstNames is listed,
            // and UserID falls back to 0 when CreatedBy is not listed.
            if (availableColumns.Contains("FirstNames"))
            {
                oContact.Created.ResponsibleUser = new ISpecUser
                {
                    FirstNames = Utility.ConvertNull<string>(reader["FirstNames"], string.Empty),
                    UserID = availableColumns.Contains("CreatedBy") ? Utility.ConvertNull<long>(reader["CreatedBy"], 0) : 0
                };
            }

            if (availableColumns.Contains("IsDeleted"))
            {
                oContact.IsDeleted = Utility.ConvertNull<bool>(reader["IsDeleted"], false);
            }

            return oContact;
        }

        #endregion

        #region Operator Overloading
        /// <summary>
        /// 2 Contact's are the same if the all their member variables are the same
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static bool operator == (Contact a, Contact b)
        {
            // The cast to object forces a reference comparison and avoids calling this operator
            // again. Two null references, or the same instance, are equal.
            if(((object)a) == ((object)b))
                return true;

            // After the identity check, exactly one null side means the contacts are not equal.
            if(((object)a) == null)
                return false;
            if(((object)b) == null)
                return false;

            // Fourteen fields are compared, strings by value. ContactType, Created, CreatedBy and
            // Fax are not compared, so two contacts that differ only in Fax count as equal.
            return  a.AccountID == b.AccountID &&
                    a.AccountStatusID == b.AccountStatusID &&
                    a.IsDeleted == b.IsDeleted &&
                    a.Cell == b.Cell &&
                    a.ContactID == b.ContactID &&
                    a.ContactName == b.ContactName &&
                    a.ContactTypeID == b.ContactTypeID &&
                    a.Email == b.Email &&
                    a.ContactGUID == b.ContactGUID &&
                    a.LastName == b.LastName &&
                    a.PersonalContact == b.PersonalContact &&
                    a.Position == b.Position &&
                    a.Practice == b.Practice &&
                    a.Tel == b.Tel;
        }

        /// <summary>
        /// 2 Contact's are not the same if any of their member variables are different
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static bool operator != (Contact a, Contact b)
        {
            // The null and identity cases are answered directly; the last line relies on == for
            // the field comparison.
            if(((object)a) == ((object)b))
                return false;
            if(((object)a) == null)
                return true;
            if(((object)b) == null)
                return true;

            return ! (a == b);
        }

        /// <summary>
        /// Inherited
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
           // For a class, base.Equals compares references. Collections such as Dictionary and
           // List.Contains use Equals and GetHashCode, so they match only the same instance even
           // when == would report the contacts equal.
           return base.Equals(obj);
        }

        /// <summary>
        /// Inherited
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash XORs the hashes of the same fourteen fields that == compares, so contacts
            // that are equal under == hash alike. A string field set to null throws a
            // NullReferenceException here, since the constructor's empty strings no longer protect
            // it. Equal parts cancel out: an Int32 hashes to its own value, so AccountID 5 and
            // ContactID 5 give 5 ^ 5 = 0, as if both were 0.
            return AccountID.GetHashCode() ^
                AccountStatusID.GetHashCode() ^
                IsDeleted.GetHashCode() ^
                Cell.GetHashCode() ^
                ContactID.GetHashCode() ^
                ContactName.GetHashCode() ^
                ContactTypeID.GetHashCode() ^
                Email.GetHashCode() ^
                LastName.GetHashCode() ^
                PersonalContact.GetHashCode() ^
                Position.GetHashCode() ^
                Practice.GetHashCode() ^
                Tel.GetHashCode() ^
                ContactGUID.GetHashCode();
        }
        #endregion

        #region ToString Methods
        /// <summary>
        /// Returns the object as string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // For example, name "A", last name "B", cell "1", email "e" and AccountID 12 give "A B
            // - 1 - e [12]".
            return string.Format("{0} {1} - {2} - {3} [{4}]", ContactName, LastName, Cell, Email, AccountID);
        }
        #endregion
    }

    /// <summary>
    /// ContactAccount describes the account a contact belongs to. It carries IDs for country, type
    /// and status next to nested objects that Extract fills from name columns in the same row.
    /// </summary>
    [Serializable]
    public class ContactAccount
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ContactAccount()
        {
            // The three nested objects exist from construction on. Extract replaces one only when
            // its name column is present; otherwise the constructor's empty object stays.
            Country = new Country();
            AccountType = new ContactType();
            AccountStatus = new ContactStatus();
        }

        /// <summary>
        /// Numeric identifier of Contact Account
        /// </summary>
        [XmlAttribute]
        public int AccountID { get; set; }

        /// <summary>
        /// Name of Contact Account
        /// </summary>
        [XmlAttribute]
        public string AccountName { get; set; }

        /// <summary>
        /// Numeric identifier of country
        /// </summary>
        [XmlAttribute]
        public int CountryID { get; set; }

        /// <summary>
        /// Country object
        /// </summary>
        [XmlElement]
        public Country Country { get; set; }

        /// <summary>
        /// City
        /// </summary>
        [XmlAttribute]
        public string City { get; set; }

        /// <summary>
        /// Webpage
        /// </summary>
        [XmlAttribute]
        public string Webpage { get; set; }

        /// <summary>
        /// Street Address
        /// </summary>
        [XmlAttribute]
        public string StreetAddress { get; set; }

        /// <summary>
        /// Street Address 2
        /// </summary>
        [XmlAttribute]
        public string StreetAddress2 { get; set; }

        /// <summary>
        /// Suburb name
        /// </summary>
        [XmlAttribute]
        public string Suburb { get; set; }

        /// <summary>
        /// Office phone
        /// </summary>
        [XmlAttribute]
        public string OfficePhone { get; set; }

        /// <summary>
        /// Postal code
        /// </summary>
        [XmlAttribute]
        public string PostalCode { get; set; }

        /// <summary>
        /// Numeric identifier of account type
        /// </summary>
        [XmlAttribute]
        public int AccountTypeID { get; set; }

        /// <summary>
        /// Account Type object
        /// </summary>
        [XmlElement]
        public ContactType AccountType { get; set; }

        /// <summary>
        /// Synced flag
        /// </summary>
        [XmlAttribute]
        public bool Synced { get; set; }

        /// <summary>
        /// Numeric identifier of account status
        /// </summary>
        [XmlAttribute]
        public int AccountStatusID { get; set; }

        /// <summary>
        /// Account Status object
        /// </summary>
        [XmlElement]
        public ContactStatus AccountStatus { get; set; }

        /// <summary>
        /// Database extraction
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static ContactAccount Extract(IDataReader reader)
        {
            // This overload probes the reader for each column with Utility.HasColumn. The reader
            // must already be on a row.
            ContactAccount oContactAccount = new ContactAccount();

            if(Utility.HasColumn(reader, "AccountID"))
            {
                oContactAccount.AccountID = Utility.ConvertNull<int>(reader["AccountID"], 0);
            }

            if (Utility.HasColumn(reader, "CountryID"))
            {
                oContactAccount.CountryID = Utility.ConvertNull<int>(reader["CountryID"], 0);
            }

            if(Utility.HasColumn(reader, "AccountStatusID"))
            {
                oContactAccount.AccountStatusID = Utility.ConvertNull<int>(reader["AccountStatusID"], 0);
            }

            if (Utility.HasColumn(reader, "ContactTypeID"))
            {
                // AccountTypeID is read from the ContactTypeID column; there is no AccountTypeID
                // column.
                oContactAccount.AccountTypeID = Utility.ConvertNull<int>(reader["ContactTypeID"], 0);
            }

            if (Utility.HasColumn(reader, "AccountName"))
            {
                oContactAccount.AccountName = Utility.ConvertNull<string>(reader["AccountName"], string.Empty);
            }

            if(Utility.HasColumn(reader, "City"))
            {
                oContactAccount.City = Utility.ConvertNull<string>(reader["City"], string.Empty);
            }

            if (Utility.HasColumn(reader, "Webpage"))
            {
                oContactAccount.Webpage = Utility.ConvertNull<string>(reader["Webpage"], string.Empty);
            }

            if (Utility.HasColumn(reader, "StreetAddress"))
            {
                oContactAccount.StreetAddress = Utility.ConvertNull<string>(reader["StreetAddress"], string.Empty);
            }

            if(Utility.HasColumn(reader, "StreetAddress2"))
            {
                oContactAccount.StreetAddress2 = Utility.ConvertNull<string>(reader["StreetAddress2"], string.Empty);
            }

            if(Utility.HasColumn(reader, "Suburb"))
            {
                oContactAccount.Suburb = Utility.ConvertNull<string>(reader["Suburb"], string.Empty);
            }

            if(Utility.HasColumn(reader, "OfficePhone"))
            {
                oContactAccount.OfficePhone = Utility.ConvertNull<string>(reader["OfficePhone"], string.Empty);
            }

            if(Utility.HasColumn(reader, "PostalCode"))
            {
                oContactAccount.PostalCode = Utility.ConvertNull<string>(reader["PostalCode"], string.Empty);
            }

            // This block runs after AccountStatusID has been read, so the new status object can
            // copy that ID. If the AccountStatusID column is absent, StatusID is 0 while
            // StatusDescription still comes from the row.
            if(Utility.HasColumn(reader, "AccountStatus"))
            {
                oContactAccount.AccountStatus = new ContactStatus();
                oContactAccount.AccountStatus.StatusDescription = Utility.ConvertNull<string>(reader["AccountStatus"], string.Empty);
                oContactAccount.AccountStatus.StatusID = oContactAccount.AccountStatusID;
            }

            if(Utility.HasColumn(reader, "Country"))
            {
                // The country object is rebuilt from the Country name column and the CountryID
                // read above; with no CountryID column, CountryID is 0.
                oContactAccount.Country = new Country
                {
                    CountryName = Utility.ConvertNull<string>(reader["Country"], string.Empty),
                    CountryID = oContactAccount.CountryID
                };
            }

            if(Utility.HasColumn(reader, "AccountType"))
            {
                // The AccountType name comes from the AccountType column, and its ID is the
                // AccountTypeID taken earlier from ContactTypeID.
                oContactAccount.AccountType = new ContactType();
                oContactAccount.AccountType.ContactTypeName = Utility.ConvertNull<string>(reader["AccountType"], string.Empty);
                oContactAccount.AccountType.ContactTypeID = oContactAccount.AccountTypeID;
            }

            return oContactAccount;
        }

        /// <summary>
        /// Extracts the Contact Account from SQL with a sanitized column list.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="availableColumns">List of readable columns from the reader</param>
        /// <returns></returns>
        public static ContactAccount Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            // The set-based overload maps the same columns in the same order as the probing one.
            // The set must name only columns the reader returns, because every name found in it is
            // read from the reader.
            ContactAccount oContactAccount = new ContactAccount();

            if (availableColumns.Contains("AccountID"))
            {
                oContactAccount.AccountID = Utility.ConvertNull<int>(reader["AccountID"], 0);
            }

            if (availableColumns.Contains("CountryID"))
            {
                oContactAccount.CountryID = Utility.ConvertNull<int>(reader["CountryID"], 0);
            }

            if (availableColumns.Contains("AccountStatusID"))
            {
                oContactAccount.AccountStatusID = Utility.ConvertNull<int>(reader["AccountStatusID"], 0);
            }

            if (availableColumns.Contains("ContactTypeID"))
            {
                oContactAccount.AccountTypeID = Utility.ConvertNull<int>(reader["ContactTypeID"], 0);
            }

            if (availableColumns.Contains("AccountName"))
            {
                oContactAccount.AccountName = Utility.ConvertNull<string>(reader["AccountName"], string.Empty);
            }

            if (availableColumns.Contains("City"))
            {
                oContactAccount.City = Utility.ConvertNull<string>(reader["City"], string.Empty);
            }

            if (availableColumns.Contains("Webpage"))
            {
                oContactAccount.Webpage = Utility.ConvertNull<string>(reader["Webpage"], string.Empty);
            }

            if (availableColumns.Contains("StreetAddress"))
            {
                oContactAccount.StreetAddress = Utility.ConvertNull<string>(reader["StreetAddress"], string.Empty);
            }

            if (availableColumns.Contains("StreetAddress2"))
            {
                oContactAccount.StreetAddress2 = Utility.ConvertNull<string>(reader["StreetAddress2"], string.Empty);
            }

            if (availableColumns.Contains("Suburb"))
            {
                oContactAccount.Suburb = Utility.ConvertNull<string>(reader["Suburb"], string.Empty);
            }

            if (availableColumns.Contains("OfficePhone"))
            {
                oContactAccount.OfficePhone = Utility.ConvertNull<string>(reader["OfficePhone"], string.Empty);
            }

            if (availableColumns.Contains("PostalCode"))
            {
                oContactAccount.PostalCode = Utility.ConvertNull<string>(reader["PostalCode"], string.Empty);
            }

            // As in the other overload, the status object copies AccountStatusID, so that ID has
            // to be assigned first.
            if (availableColumns.Contains("AccountStatus"))
            {
                oContactAccount.AccountStatus = new ContactStatus();
                oContactAccount.AccountStatus.StatusDescription = Utility.ConvertNull<string>(reader["AccountStatus"], string.Empty);
                oContactAccount.AccountStatus.StatusID = oContactAccount.AccountStatusID;
            }

            if (availableColumns.Contains("Country"))
            {
                oContactAccount.Country = new Country
                {
                    CountryName = Utility.ConvertNull<string>(reader["Country"], string.Empty),
                    CountryID = oContactAccount.CountryID
                };
            }

            // The type ID comes from the ContactTypeID column read near the top of this method.
            if (availableColumns.Contains("AccountType"))
            {
                oContactAccount.AccountType = new ContactType();
                oContactAccount.AccountType.ContactTypeName = Utility.ConvertNull<string>(reader["AccountType"], string.Empty);
                oContactAccount.AccountType.ContactTypeID = oContactAccount.AccountTypeID;
            }

            return oContactAccount;
        }

        /// <summary>
        /// Returns the object as string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // For example, AccountID 3 and name "N" give "3 - N".
            return string.Format("{0} - {1}", AccountID, AccountName);
        }
    }

    /// <summary>
    /// ContactStatus pairs a status ID with its description; ContactAccount nests one, and this
    /// Extract fills it from its own column names.
    /// </summary>
    [Serializable]
    public class ContactStatus
    {
        /// <summary>
        /// Numeric identifier of Contact Status
        /// </summary>
        [XmlAttribute]
        public int StatusID { get; set; }

        /// <summary>
        /// Status description
        /// </summary>
        [XmlAttribute]
        public string StatusDescription { get; set; }

        /// <summary>
        /// Returns the object as string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("ID: [{0}]; Desc: [{1}]", StatusID, StatusDescription);
        }

        /// <summary>
        /// Extracts the Contact Status from SQL with a sanitized column list.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="availableColumns">List of readable columns from the reader</param>
        /// <returns></returns>
        public static ContactStatus Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            // Only StatusID and StatusDescription are looked up. When a column is missing,
            // StatusID stays 0 and StatusDescription stays null.
            ContactStatus oContactStatus = new ContactStatus();

            if (availableColumns.Contains("StatusID"))
            {
                oContactStatus.StatusID = Utility.ConvertNull<int>(reader["StatusID"], 0);
            }

            if (availableColumns.Contains("StatusDescription"))
            {
                oContactStatus.StatusDescription = Utility.ConvertNull<string>(reader["StatusDescription"], string.Empty);
            }

            return oContactStatus;
        }
    }

    /// <summary>
    /// ContactType describes a contact or account type; both Contact and ContactAccount nest one.
    /// </summary>
    [Serializable]
    public class ContactType
    {
        /// <summary>
        /// Numeric Identifier of Contact Type
        /// </summary>
        [XmlAttribute]
        public int ContactTypeID { get; set; }

        /// <summary>
        /// Contact Type Name
        /// </summary>
        [XmlAttribute]
        public string ContactTypeName { get; set; }

        /// <summary>
        /// Contact Type Description
        /// </summary>
        [XmlAttribute]
        public string ContactTypeDescription { get; set; }

        /// <summary>
        /// Contact Type Code
        /// </summary>
        [XmlAttribute]
        public string ContactTypeCode { get; set; }

        /// <summary>
        /// Returns the object as string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("ID: [{0}]; Code: [{1}]; Name: [{2}]; Desc: [{3}]", ContactTypeID, ContactTypeCode, ContactTypeName, ContactTypeDescription);
        }

        /// <summary>
        /// Extracts the Contact Type from SQL with a sanitized column list.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="availableColumns">List of readable columns from the reader</param>
        /// <returns></returns>
        public static ContactType Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            // Columns not in the set leave their properties at the type defaults: 0 for the ID and
            // null for the strings, since this class sets no empty strings in a constructor.
            ContactType oContactType = new ContactType();

            if (availableColumns.Contains("ContactTypeID"))
            {
                oContactType.ContactTypeID = Utility.ConvertNull<int>(reader["ContactTypeID"], 0);
            }

            if (availableColumns.Contains("ContactTypeName"))
            {
                oContactType.ContactTypeName = Utility.ConvertNull<string>(reader["ContactTypeName"], string.Empty);
            }

            if (availableColumns.Contains("ContactTypeDescription"))
            {
                oContactType.ContactTypeDescription = Utility.ConvertNull<string>(reader["ContactTypeDescription"], string.Empty);
            }

            if (availableColumns.Contains("ContactTypeCode"))
            {
                oContactType.ContactTypeCode = Utility.ConvertNull<string>(reader["ContactTypeCode"], string.Empty);
            }

            return oContactType;
        }
    }
}
