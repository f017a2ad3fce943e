/*
 * Holds the BIM data objects: country settings, per-user function permissions, user registrations
 * and export records. Each type can build itself from the current row of an IDataReader. Every
 * Extract method creates a fresh object and copies only the columns the row actually has, so one
 * class can be filled from queries that return different column sets. Registration derives from
 * Country and reuses its country fields. The XML attributes control how XmlSerializer writes each
 * object. No Extract method calls Read itself, so the caller must position the reader on a row
 * first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary.BIM
{
    /// <summary>
    /// Plain holder with no Extract method and no XML attributes, so XmlSerializer writes its three
    /// properties as child elements rather than attributes.
    /// </summary>
    public class Audit
    {
        public DateTime AuditDate { get; set; }
        public string AuditNote { get; set; }
        public long UserID { get; set; }
    }

    /// <summary>
    /// Every property carries XmlAttribute, so a serialized Country is a single element whose
    /// settings all appear as attributes.
    /// </summary>
    [Serializable]
    public class Country
    {
        [XmlAttribute]
        public string CountryName { get; set; }

        [XmlAttribute]
        public string BIMDB { get; set; }

        [XmlAttribute]
        public string ISpecDB { get; set; }

        /// <summary>
        /// Both Country.Extract and Registration.Extract fill this from a column named CountryID,
        /// not CountryIdx.
        /// </summary>
        [XmlAttribute]
        public int CountryIdx { get; set; }

        [XmlAttribute]
        public string Website { get; set; }

        [XmlAttribute]
        public string CountryCode { get; set; }

        [XmlAttribute]
        public string ServiceURL { get; set; }

        [XmlAttribute]
        public string BIMServiceURL { get; set; }

        [XmlAttribute]
        public string CombinedBIMServiceURL { get; set; }

        [XmlAttribute]
        public string FileURL { get; set; }

        [XmlAttribute]
        public string EWID { get; set; }

        [XmlAttribute]
        public string EWSecret { get; set; }

        [XmlAttribute]
        public string ISpecID { get; set; }

        [XmlAttribute]
        public string ISpecSecret { get; set; }

        /// <summary>
        /// Each column is read only when HasColumn reports it on the row, with string.Empty or 0
        /// passed to ConvertNull as the fallback. Absent columns leave the property at its type
        /// default: null for strings, 0 for CountryIdx.
        /// </summary>
        public static Country Extract(IDataReader reader)
        {
            Country c = new Country();
            // The empty catch swallows any exception, such as a failed conversion, and the object
            // filled up to that point is still returned. Callers cannot tell a failed read from a
            // row that lacks columns.
            try
            {
                if (Utility.HasColumn(reader, "BIMDB"))
                    c.BIMDB = Utility.ConvertNull<string>(reader["BIMDB"], string.Empty);

                if (Utility.HasColumn(reader, "ISpecDB"))
                    c.ISpecDB = Utility.ConvertNull<string>(reader["ISpecDB"], string.Empty);

                if (Utility.HasColumn(reader, "CountryName"))
                    c.CountryName = Utility.ConvertNull<string>(reader["CountryName"], string.Empty);

                if (Utility.HasColumn(reader, "Website"))
                    c.Website = Utility.ConvertNull<string>(reader["Website"], string.Empty);

                if (Utility.HasColumn(reader, "CountryCode"))
                    c.CountryCode = Utility.ConvertNull<string>(reader["CountryCode"], string.Empty);

                if (Utility.HasColumn(reader, "ServiceURL"))
                    c.ServiceURL = Utility.ConvertNull<string>(reader["ServiceURL"], string.Empty);

                if (Utility.HasColumn(reader, "FileURL"))
                    c.FileURL = Utility.ConvertNull<string>(reader["FileURL"], string.Empty);

                if (Utility.HasColumn(reader, "CountryID"))
                    c.CountryIdx = Utility.ConvertNull<int>(reader["CountryID"], 0);

                if (Utility.HasColumn(reader, "CombinedBIMServiceURL"))
                    c.CombinedBIMServiceURL = Utility.ConvertNull<string>(reader["CombinedBIMServiceURL"], string.Empty);

                if (Utility.HasColumn(reader, "BIMServiceURL"))
                    c.BIMServiceURL = Utility.ConvertNull<string>(reader["BIMServiceURL"], string.Empty);

                if (Utility.HasColumn(reader, "EWID"))
                    c.EWID = Utility.ConvertNull<string>(reader["EWID"], string.Empty);

                if (Utility.HasColumn(reader, "EWSecret"))
                    c.EWSecret = Utility.ConvertNull<string>(reader["EWSecret"], string.Empty);

                if (Utility.HasColumn(reader, "ISpecID"))
                    c.ISpecID = Utility.ConvertNull<string>(reader["ISpecID"], string.Empty);

                if (Utility.HasColumn(reader, "ISpecSecret"))
                    c.ISpecSecret = Utility.ConvertNull<string>(reader["ISpecSecret"], string.Empty);
            }
            catch { }
            return c;
        }

        /// <summary>
        /// A freshly constructed Country formats as "ID:0|Code:|Name:|Service:[]|File:[]", because
        /// null strings are written as nothing. On any formatting exception it returns string.Empty
        /// instead.
        /// </summary>
        public override string ToString()
        {
            try
            {
                return string.Format("ID:{0}|Code:{1}|Name:{2}|Service:[{3}]|File:[{4}]", CountryIdx, CountryCode, CountryName, ServiceURL, FileURL);
            }
            catch
            {
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Records whether one user may use one named function.
    /// </summary>
    [Serializable]
    public class FunctionAccess
    {
        [XmlAttribute]
        public string FunctionName { get; set; }

        [XmlAttribute]
        public long UserID { get; set; }

        [XmlAttribute]
        public bool AllowAccess { get; set; }

        /// <summary>
        /// Extract function access records
        /// </summary>
        /// <param name="reader">Reader with Function Access</param>
        /// <returns>Function Access</returns>
        public static FunctionAccess Extract(IDataReader reader)
        {
            // Probes the reader with HasColumn for each field. Fields whose column is missing keep
            // 0, null or false.
            FunctionAccess access = new FunctionAccess();
            if (Utility.HasColumn(reader, "UserID"))
                access.UserID = Utility.ConvertNull<long>(reader["UserID"], 0L);

            if (Utility.HasColumn(reader, "FunctionName"))
                access.FunctionName = Utility.ConvertNull<string>(reader["FunctionName"], string.Empty);

            if (Utility.HasColumn(reader, "AllowAccess"))
                access.AllowAccess = Utility.ConvertNull<bool>(reader["AllowAccess"], false);
            return access;
        }

        /// <summary>
        /// Extract function access records
        /// </summary>
        /// <param name="reader">Reader with Function Access</param>
        /// <param name="availableColumns"></param>
        /// <returns>Function Access</returns>
        public static FunctionAccess Extract(IDataReader reader, List<string> availableColumns)
        {
            // Same as the single-argument overload, but the caller supplies the column names once.
            // Each field then costs a List lookup instead of a reader probe. The lookup is an
            // exact, case-sensitive string match. A null list throws NullReferenceException at the
            // first Contains.
            FunctionAccess access = new FunctionAccess();
            if (availableColumns.Contains("UserID"))
                access.UserID = Utility.ConvertNull<long>(reader["UserID"], 0L);

            if (availableColumns.Contains("FunctionName"))
                access.FunctionName = Utility.ConvertNull<string>(reader["FunctionName"], string.Empty);

            if (availableColumns.Contains("AllowAccess"))
                access.AllowAccess = Utility.ConvertNull<bool>(reader["AllowAccess"], false);
            return access;
        }
    }

    /// <summary>
    /// Inherits every Country property, so a serialized registration carries the country attributes
    /// alongside the user attributes. LastOnline and OfflineAllowance are left out of the XML.
    /// </summary>
    [Serializable]
    public class Registration : Country
    {
        [XmlAttribute]
        public long UserID { get; set; }

        [XmlAttribute]
        public string FirstName { get; set; }

        [XmlAttribute]
        public string LastName { get; set; }

        [XmlAttribute]
        public string ContactNumber { get; set; }

        [XmlAttribute]
        public string EmailAddress { get; set; }

        [XmlAttribute]
        public bool IsFirstUse { get; set; }

        [XmlAttribute]
        public bool IsActive { get; set; }

        [XmlAttribute]
        public string MachineIdentifier { get; set; }

        [XmlAttribute]
        public bool AlwaysShowDetailsPane { get; set; }

        [XmlAttribute]
        public string VersionStr { get; set; }

        [XmlAttribute]
        public string Comments { get; set; }

        [XmlAttribute]
        public string Specifier { get; set; }

        [XmlAttribute]
        public string SpecifierGUID { get; set; }

        [XmlAttribute]
        public string SpecifierName { get; set; }

        [XmlAttribute]
        public long SpecifierID { get; set; }

        [XmlAttribute]
        public string Practice { get; set; }

        [XmlAttribute]
        public string Region { get; set; }

        [XmlAttribute]
        public string Password{ get; set; }

        [XmlAttribute]
        public string UserPassword { get; set; }

        [XmlIgnore]
        public DateTime LastOnline { get; set; }

        [XmlIgnore]
        public int OfflineAllowance { get; set; }

        [XmlAttribute]
        public int AccountID { get; set; }

        [XmlAttribute]
        public int System { get; set; }

        /// <summary>
        /// No Extract method fills this list, so it stays null until a caller assigns it. XmlArray
        /// writes it as a nested element of FunctionAccess entries.
        /// </summary>
        [XmlArray]
        public List<FunctionAccess> Access { get; set; }

        [XmlAttribute]
        public bool Activated { get; set; }

        [XmlAttribute]
        public bool Terms { get; set; }

        [XmlAttribute]
        public bool Privacy { get; set; }

        [XmlAttribute]
        public long LastCheck { get; set; }

        [XmlAttribute]
        public string ChallengeCode { get; set; }

        /// <summary>
        /// Hides Country.Extract and does not call it. It reads only CountryID, CountryName,
        /// Website, CountryCode, BIMDB and ISpecDB from the country columns. ServiceURL, FileURL,
        /// the BIM service URLs, EWID, EWSecret, ISpecID and ISpecSecret therefore stay null.
        /// IsFirstUse, AlwaysShowDetailsPane, Activated, Terms, Privacy, LastCheck and Access are
        /// not read either. There is no try/catch here, so a conversion exception reaches the
        /// caller.
        /// </summary>
        public static new Registration Extract(IDataReader reader)
        {
            var user = new Registration();
            if (Utility.HasColumn(reader, "FirstName"))
                user.FirstName = Utility.ConvertNull<string>(reader["FirstName"], string.Empty);

            if (Utility.HasColumn(reader, "LastName"))
                user.LastName = Utility.ConvertNull<string>(reader["LastName"], string.Empty);

            if (Utility.HasColumn(reader, "UserID"))
                user.UserID = Utility.ConvertNull<long>(reader["UserID"], 0L);

            if (Utility.HasColumn(reader, "CountryID"))
                user.CountryIdx = Utility.ConvertNull<int>(reader["CountryID"], 0);

            if (Utility.HasColumn(reader, "AccountID"))
                user.AccountID = Utility.ConvertNull<int>(reader["AccountID"], 0);

            if (Utility.HasColumn(reader, "CountryName"))
                user.CountryName = Utility.ConvertNull<string>(reader["CountryName"], string.Empty);

            if (Utility.HasColumn(reader, "Website"))
                user.Website = Utility.ConvertNull<string>(reader["Website"], string.Empty);

            if (Utility.HasColumn(reader, "CountryCode"))
                user.CountryCode = Utility.ConvertNull<string>(reader["CountryCode"], string.Empty);

            // A present but empty IsActive value falls back to true, while a missing column leaves
            // the bool default false.
            if (Utility.HasColumn(reader, "IsActive"))
                user.IsActive = Utility.ConvertNull<bool>(reader["IsActive"], true);

            if (Utility.HasColumn(reader, "ContactNumber"))
                user.ContactNumber = Utility.ConvertNull<string>(reader["ContactNumber"], string.Empty);

            if (Utility.HasColumn(reader, "EmailAddress"))
                user.EmailAddress = Utility.ConvertNull<string>(reader["EmailAddress"], string.Empty);

            if (Utility.HasColumn(reader, "MachineIdentifier"))
                user.MachineIdentifier = Utility.ConvertNull<string>(reader["MachineIdentifier"], string.Empty);

            if (Utility.HasColumn(reader, "VersionStr"))
                user.VersionStr = Utility.ConvertNull<string>(reader["VersionStr"], string.Empty);

            if (Utility.HasColumn(reader, "Comments"))
                user.Comments = Utility.ConvertNull<string>(reader["Comments"], string.Empty);

            if (Utility.HasColumn(reader, "Specifier"))
                user.Specifier = Utility.ConvertNull<string>(reader["Specifier"], string.Empty);

            if (Utility.HasColumn(reader, "SpecifierGUID"))
                user.SpecifierGUID = Utility.ConvertNull<string>(reader["SpecifierGUID"], string.Empty);

            if (Utility.HasColumn(reader, "SpecifierName"))
                user.SpecifierName = Utility.ConvertNull<string>(reader["SpecifierName"], string.Empty);

            // SpecifierID is filled from the column SpecifiedID.
            if (Utility.HasColumn(reader, "SpecifiedID"))
                user.SpecifierID = Utility.ConvertNull<long>(reader["SpecifiedID"], 0L);

            if (Utility.HasColumn(reader, "Practice"))
                user.Practice = Utility.ConvertNull<string>(reader["Practice"], string.Empty);

            if (Utility.HasColumn(reader, "Region"))
                user.Region = Utility.ConvertNull<string>(reader["Region"], string.Empty);

            if (Utility.HasColumn(reader, "Password"))
                user.Password = Utility.ConvertNull<string>(reader["Password"], string.Empty);

            if (Utility.HasColumn(reader, "UserPassword"))
                user.UserPassword = Utility.ConvertNull<string>(reader["UserPassword"], string.Empty);

            if (Utility.HasColumn(reader, "BIMDB"))
                user.BIMDB = Utility.ConvertNull<string>(reader["BIMDB"], string.Empty);

            if (Utility.HasColumn(reader, "ISpecDB"))
                user.ISpecDB = Utility.ConvertNull<string>(reader["ISpecDB"], string.Empty);

            // An empty LastOnline becomes DateTime.MinValue.
            if (Utility.HasColumn(reader, "LastOnline"))
                user.LastOnline = Utility.ConvertNull<DateTime>(reader["LastOnline"], DateTime.MinValue);

            // Two defaults apply here: an empty value in the column falls back to 168, but a
            // missing column leaves OfflineAllowance at 0.
            if (Utility.HasColumn(reader, "OfflineAllowance"))
                user.OfflineAllowance = Utility.ConvertNull<int>(reader["OfflineAllowance"], 168);

            if (Utility.HasColumn(reader, "System"))
                user.System = Utility.ConvertNull<int>(reader["System"], 0);

            if (Utility.HasColumn(reader, "ChallengeCode"))
                user.ChallengeCode = Utility.ConvertNull<string>(reader["ChallengeCode"], string.Empty);
            return user;
        }

        /// <summary>
        /// Only the name and email are included; for a new object this returns "First Name: [];
        /// Last Name: []; Email: []".
        /// </summary>
        public override string ToString()
        {
            return "First Name: [" + FirstName + "]; Last Name: [" + LastName + "]; Email: [" + EmailAddress + "]";
        }
    }

    /// <summary>
    /// Records one export of a project by a user from a given machine.
    /// </summary>
    [Serializable]
    public class UserExport
    {
        [XmlAttribute]
        public long UserID { get; set; }

        [XmlAttribute]
        public string MachineIdentifier { get; set; }

        [XmlAttribute]
        public string ProjectIdentifier { get; set; }

        [XmlAttribute]
        public string ProjectGUID { get; set; }

        [XmlAttribute]
        public string ProjectName { get; set; }

        [XmlAttribute]
        public DateTime ExportDate { get; set; }

        [XmlAttribute]
        public string FileLocation { get; set; }

        /// <summary>
        /// Extract user export records
        /// </summary>
        /// <param name="reader">Reader containing User Exports</param>
        /// <returns>User Export</returns>
        public static UserExport Extract(IDataReader reader, System.Collections.Generic.HashSet<string> availableColumns)
        {
            // The lookups use whatever comparer the caller built the HashSet with, so case
            // handling of column names is decided by the caller.
            var export = new UserExport();
            if (availableColumns.Contains("UserID"))
                export.UserID = Utility.ConvertNull<long>(reader["UserID"], 0L);

            if (availableColumns.Contains("MachineIdentifier"))
                export.MachineIdentifier = Utility.ConvertNull<string>(reader["MachineIdentifier"], string.Empty);

            if (availableColumns.Contains("ProjectIdentifier"))
                export.ProjectIdentifier = Utility.ConvertNull<string>(reader["ProjectIdentifier"], string.Empty);

            if (availableColumns.Contains("ProjectGUID"))
                export.ProjectGUID = Utility.ConvertNull<string>(reader["ProjectGUID"], string.Empty);

            if (availableColumns.Contains("ProjectName"))
                export.ProjectName = Utility.ConvertNull<string>(reader["ProjectName"], string.Empty);

            if (availableColumns.Contains("ExportDate"))
                export.ExportDate = Utility.ConvertNull<DateTime>(reader["ExportDate"], DateTime.MinValue);

            if (availableColumns.Contains("FileLocation"))
                export.FileLocation = Utility.ConvertNull<string>(reader["FileLocation"], string.Empty);
            return export;
        }
    }
}
