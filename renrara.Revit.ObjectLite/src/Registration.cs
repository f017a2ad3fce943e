using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite
{
    /// <summary>
    /// Represents a model for registration information, as maintained in the RENRARA USERS table.
    /// </summary>
    [Serializable]
    public class Registration : Country
    {

        /// <summary>
        /// Unique identifier for the user.
        /// </summary>
        [XmlAttribute]
        public long UserID { get; set; }

        /// <summary>
        /// The first name of the user.
        /// </summary>
        [XmlAttribute]
        public string FirstName { get; set; }

        /// <summary>
        /// The last name of the user.
        /// </summary>
        [XmlAttribute]
        public string LastName { get; set; }

        /// <summary>
        /// The primary contact number for the user.
        /// </summary>
        [XmlAttribute]
        public string ContactNumber { get; set; }

        /// <summary>
        /// The primary email address for the user.
        /// </summary>
        [XmlAttribute]
        public string EmailAddress { get; set; }

        /// <summary>
        /// Indicates if this account is a first-time use account.
        /// </summary>
        [XmlAttribute]
        public bool IsFirstUse { get; set; }

        /// <summary>
        /// Indicates if the account is active or not.
        /// </summary>
        [XmlAttribute]
        public bool IsActive { get; set; }

        /// <summary>
        /// The machine identifier hex string for the user.
        /// </summary>
        [XmlAttribute]
        public string MachineIdentifier { get; set; }

        /// <summary>
        /// Indicates if the user always wants to see the details pane of Revit...
        /// </summary>
        [XmlAttribute]
        public bool AlwaysShowDetailsPane { get; set; }

        /// <summary>
        /// The string representation of the current version this user has installed.
        /// </summary>
        [XmlAttribute]
        public string VersionStr { get; set; }

        /// <summary>
        /// The comments the user has provided in relation to this installation.
        /// </summary>
        [XmlAttribute]
        public string Comments { get; set; }

        /// <summary>
        /// The specifiers code for this user.
        /// 
        /// DEPRECATED 02/03/2018
        /// </summary>
        [XmlAttribute]
        public string Specifier { get; set; }

        /// <summary>
        /// The Specifier GUID as maintained in the SPECIFIERS table.
        /// 
        /// DEPRECATED 02/03/2018
        /// </summary>
        [XmlAttribute]
        public string SpecifierGUID { get; set; }

        /// <summary>
        /// The specifiers name for this user.
        /// 
        /// DEPRECATED 02/03/2018
        /// </summary>
        [XmlAttribute]
        public string SpecifierName { get; set; }

        /// <summary>
        /// The ID from the SPECIFIERS table that is associated with this user.
        /// </summary>
        [XmlAttribute]
        public long SpecifierID { get; set; }

        /// <summary>
        /// The specifiers practice for this user.
        /// </summary>
        [XmlAttribute]
        public string Practice { get; set; }

        /// <summary>
        /// The specifiers region for this user.
        /// </summary>
        [XmlAttribute]
        public string Region { get; set; }

        /// <summary>
        /// The activation code for this user.
        /// </summary>
        [XmlAttribute]
        public string ActivationCode { get; set; }

        /// <summary>
        /// The users allocated user password
        /// </summary>
        [XmlAttribute]
        public string UserPassword { get; set; }

        /// <summary>
        /// The time of the last successfull operation when this used in online mode.
        /// </summary>
        [XmlIgnore]
        public DateTime LastOnline { get; set; }

        /// <summary>
        /// The number of hours left in the offline allowance for this user.
        /// </summary>
        [XmlIgnore]
        public int OfflineAllowance { get; set; }

        /// <summary>
        /// The users account identifier.
        /// </summary>
        [XmlAttribute]
        public int AccountID { get; set; }

        /// <summary>
        /// What type of system is this user accessing?
        /// 
        /// 0 = Revit
        /// 1 = AutoCAD
        /// </summary>
        [XmlAttribute]
        public int System { get; set; }

        /// <summary>
        /// Any per-user access rights leveraged to restrict certain functions.
        /// </summary>
        [XmlArray]
        public List<FunctionAccess> Access { get; set; }

        /// <summary>
        /// Indicates if the user has received back an activation code for their email address.
        /// </summary>
        [XmlAttribute]
        public bool Activated { get; set; }

        /// <summary>
        /// Indicates if the user has accepted the terms of use for the product.
        /// </summary>
        [XmlAttribute]
        public bool Terms { get; set; }

        /// <summary>
        /// Indicates if the user has accepted the privacy statement for the product.
        /// </summary>
        [XmlAttribute]
        public bool Privacy { get; set; }

        /// <summary>
        /// The last successful check against the local to remote database.
        /// 
        /// This records the number of ticks that have elapsed since the start of 1970, which is 
        /// also the same as the UNIX epoch value.
        /// 
        /// http://en.wikipedia.org/wiki/Unix_time
        /// </summary>
        [XmlAttribute]
        public long LastCheck { get; set; }
        
        /// <summary>
        /// Gets or sets the challenge code for this registration, which is a replacement for
        /// the MachineIdentifier.
        /// </summary>
        [XmlAttribute]
        public string ChallengeCode { get; set; }

        /// <summary>
        /// Indicates if this user has been deleted or not.
        /// </summary>
        [XmlAttribute]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Extracts from the data reader.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static Registration Extract(IDataReader reader)
        {

            // There is no try/catch here, so any reader exception reaches the caller.
            // Registration's own string properties have no initializers and stay null when their
            // column is absent. Inherited Country strings stay empty instead. ServiceURL, FileURL,
            // APIURL and the key and secret fields are never read here.
            Registration r = new Registration();
            if (Helper.HasColumn(reader, "FirstName"))
            {
                r.FirstName = Helper.ConvertNull(reader["FirstName"], string.Empty);
            }

            if (Helper.HasColumn(reader, "LastName"))
            {
                r.LastName = Helper.ConvertNull(reader["LastName"], string.Empty);
            }

            if (Helper.HasColumn(reader, "UserID"))
            {
                // The cast gives a long fallback to match UserID.
                r.UserID = Helper.ConvertNull(reader["UserID"], (long)0);
            }


            if (Helper.HasColumn(reader, "CountryID"))
            {
                r.CountryIdx = Helper.ConvertNull(reader["CountryID"], (int)0);
            }

            if (Helper.HasColumn(reader, "AccountID"))
            {
                r.AccountID = Helper.ConvertNull(reader["AccountID"], (int)0);
            }

            if (Helper.HasColumn(reader, "CountryName"))
            {
                r.CountryName = Helper.ConvertNull(reader["CountryName"], string.Empty);
            }

            if (Helper.HasColumn(reader, "Website"))
            {
                r.Website = Helper.ConvertNull(reader["Website"], string.Empty);
            }

            if (Helper.HasColumn(reader, "CountryCode"))
            {
                r.CountryCode = Helper.ConvertNull(reader["CountryCode"], string.Empty);
            }

            if (Helper.HasColumn(reader, "IsActive"))
            {
                // true is the fallback for this column, so a row without a usable IsActive value
                // reads as an active account.
                r.IsActive = Helper.ConvertNull(reader["IsActive"], true);
            }

            if (Helper.HasColumn(reader, "IsActivated"))
            {
                // The column is IsActivated while the property is Activated. The fallback is again
                // true.
                r.Activated = Helper.ConvertNull(reader["IsActivated"], true);
            }

            if (Helper.HasColumn(reader, "ContactNumber"))
            {
                r.ContactNumber = Helper.ConvertNull(reader["ContactNumber"], string.Empty);
            }

            if (Helper.HasColumn(reader, "EmailAddress"))
            {
                r.EmailAddress = Helper.ConvertNull(reader["EmailAddress"], string.Empty);
            }

            if (Helper.HasColumn(reader, "MachineIdentifier"))
            {
                r.MachineIdentifier = Helper.ConvertNull(reader["MachineIdentifier"], string.Empty);
            }

            if (Helper.HasColumn(reader, "VersionStr"))
            {
                r.VersionStr = Helper.ConvertNull(reader["VersionStr"], string.Empty);
            }

            if (Helper.HasColumn(reader, "Comments"))
            {
                r.Comments = Helper.ConvertNull(reader["Comments"], string.Empty);
            }

            if (Helper.HasColumn(reader, "Specifier"))
            {
                r.Specifier = Helper.ConvertNull(reader["Specifier"], string.Empty);
            }

            if (Helper.HasColumn(reader, "SpecifierGUID"))
            {
                r.SpecifierGUID = Helper.ConvertNull(reader["SpecifierGUID"], string.Empty);
            }

            if (Helper.HasColumn(reader, "SpecifierName"))
            {
                r.SpecifierName = Helper.ConvertNull(reader["SpecifierName"], string.Empty);
            }

            // The column read is SpecifiedID. A query must expose that exact name, or SpecifierID
            // stays 0.
            if (Helper.HasColumn(reader, "SpecifiedID"))
            {
                r.SpecifierID = Helper.ConvertNull(reader["SpecifiedID"], (long)0);
            }

            if (Helper.HasColumn(reader, "Practice"))
            {
                r.Practice = Helper.ConvertNull(reader["Practice"], string.Empty);
            }

            if (Helper.HasColumn(reader, "Region"))
            {
                r.Region = Helper.ConvertNull(reader["Region"], string.Empty);
            }

            // The Password column fills ActivationCode. UserPassword is filled only from the
            // UserPassword column.
            if (Helper.HasColumn(reader, "Password"))
            {
                r.ActivationCode = Helper.ConvertNull(reader["Password"], string.Empty);
            }

            if (Helper.HasColumn(reader, "UserPassword"))
            {
                r.UserPassword = Helper.ConvertNull(reader["UserPassword"], string.Empty);
            }

            if (Helper.HasColumn(reader, "BIMDB"))
            {
                r.BIMDB = Helper.ConvertNull(reader["BIMDB"], string.Empty);
            }

            if (Helper.HasColumn(reader, "ISpecDB"))
            {
                r.ISpecDB = Helper.ConvertNull(reader["ISpecDB"], string.Empty);
            }

            if (Helper.HasColumn(reader, "LastOnline"))
            {
                // DateTime.MinValue stands for no recorded online time. LastOnline is XmlIgnore,
                // so this value is lost when the object is serialized.
                r.LastOnline = Helper.ConvertNull(reader["LastOnline"], DateTime.MinValue);
            }

            if (Helper.HasColumn(reader, "OfflineAllowance"))
            {
                // The fallback is 168 hours, which is 7 days × 24. Like LastOnline,
                // OfflineAllowance is XmlIgnore.
                r.OfflineAllowance = Helper.ConvertNull(reader["OfflineAllowance"], 168);
            }

            if (Helper.HasColumn(reader, "System"))
            {
                // With a fallback of 0, the System property maps this to Revit.
                r.System = Helper.ConvertNull(reader["System"], (int)0);
            }

            if (Helper.HasColumn(reader, "ChallengeCode"))
            {
                r.ChallengeCode = Helper.ConvertNull(reader["ChallengeCode"], string.Empty);
            }

            if (Helper.HasColumn(reader, "IsDeleted"))
            {
                r.IsDeleted = Helper.ConvertNull(reader["IsDeleted"], false);
            }
            // Terms, Privacy, LastCheck, Access, IsFirstUse and AlwaysShowDetailsPane are never
            // read. They keep false, 0 or null, and Access stays a null list.
            return r;
        }

        /// <summary>
        /// Provides a string-based representation of this object.
        /// </summary>
        /// <returns>String-based representation.</returns>
        public override string ToString()
        {
            // Null names or email show as empty brackets, because string concatenation treats null
            // as empty. For example: First Name: [A]; Last Name: []; Email: [].
            return "First Name: [" + FirstName + "]; Last Name: [" + LastName + "]; Email: [" + EmailAddress + "]";
        }
    }
}
