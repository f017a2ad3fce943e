/*
 * ISpecUser is a user account and preference record, built from a data row by Extract and written
 * to XML mostly as attributes. The constructors chain through the parameterless one, so every
 * instance starts with a UserType, an empty Region and language, and ShowQuickLinks set to true.
 * Two helper properties carry values in XML that are not written directly: PasswordHint wraps
 * PassHint in a CDATA section, and OfflineTimeSpanString writes OfflineTimeSpan as an XML
 * duration. Clone replaces UserType with a clone of it but leaves Client shared with the original.
 */
namespace renrara.Revit.ObjectLite.ISpec {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Xml;
    using System.Xml.Serialization;
    using EnumAdmins;

    [Serializable]
    public class ISpecUser : ICloneable {
        #region Constructor ;
        /// <summary>
        /// These defaults also apply to the user that Extract creates, so columns missing from the
        /// result set leave these values in place.
        /// </summary>
        public ISpecUser() {
            UserType = new UserType();
            Region = default(Region);
            UserLanguage = default(ISpecLanguage);
            ShowQuickLinks = true;
        }

        public ISpecUser(long userID)
            : this() {
            UserID = userID;
        }

        public ISpecUser(long userID, string firstNames)
            : this() {
            UserID = userID;
            FirstNames = firstNames;
        }

        public ISpecUser(long userID, string firstNames, string email, string tel)
            : this(userID, firstNames) {
            Email = email;
            Tel = tel;
        }

        /// <summary>
        /// The copy goes through Helper.CopyProperties after the defaults are set, so any property
        /// that helper does not copy keeps its constructor default.
        /// </summary>
        public ISpecUser(ISpecUser user)
            : this() {
            Helper.CopyProperties(user, this);
        }
        #endregion

       #region ICloneable Members
		public object Clone()
		{
			// MemberwiseClone shares reference members, so UserType is replaced with its own
			// clone; Region and UserLanguage are structs and are already copied by value, while
			// Client remains the same object in both users.
			ISpecUser newInstance = (ISpecUser)MemberwiseClone();
            newInstance.UserType = (UserType)UserType.Clone();
            newInstance.Region = (Region)Region.Clone();
            newInstance.UserLanguage = (ISpecLanguage) UserLanguage.Clone();

			return newInstance;
		}
        #endregion

        #region Fields :

        /// <summary>
        /// Backing field for UserType; it can be null, and the property getter creates an instance
        /// on demand.
        /// </summary>
        UserType _UserType;
        #endregion
        #region Properties :
        #region Data Elements :

        [XmlAttribute]
        public long UserID { get; set; }

        [XmlAttribute]
        public string FirstNames { get; set; }

        [XmlAttribute]
        public string Surname { get; set; }

        [XmlAttribute]
        public string Email { get; set; }

        [XmlAttribute]
        public string Tel { get; set; }
        #endregion

        #region Admin Data Elements :

        [XmlAttribute]
        public bool AdminAccess { get; set; }

        [XmlElement]
        public Client Client { get; set; }

        [XmlAttribute]
        public bool IsActive { get; set; }

        [XmlAttribute]
        public long CreatedBy { get; set; }

        [XmlAttribute]
        public DateTime CreateDate { get; set; }

        [XmlAttribute]
        public string SerialNumber { get; set; }

        [XmlAttribute]
        public DateTime EntryTimestamp { get; set; }

        [XmlAttribute]
        public DateTime LastActivation { get; set; }

        [XmlAttribute]
        public DateTime LastChecked { get; set; }

        [XmlAttribute]
        public DateTime ExpiryDate { get; set; }

        [XmlAttribute]
        public string UserPassword { get; set; }

        /// <summary>
        /// Excluded from XML as a plain property; its value is written and read as the element text
        /// through PasswordHint.
        /// </summary>
        [XmlIgnore]
        public string PassHint { get; set; }
        #endregion

        #region User Preferences :

        [XmlAttribute]
        public bool TermsAndConditions { get; set; }

        [XmlAttribute]
        public bool ShowQuickLinks { get; set; }

        [XmlAttribute]
        public string CurrentVersion { get; set; }

        [XmlAttribute]
        public double AnnualTarget { get; set; }

        [XmlAttribute]
        public bool POPI { get; set; }
        #endregion
        #endregion



        #region XML Serialization Helpers

        /// <summary>
        /// The getter wraps PassHint in a CDATA section from a throwaway XmlDocument, so characters
        /// such as &lt; or &amp; are written without escaping. The setter turns null into an empty
        /// string, accepts exactly one node and takes its Value; two nodes throw "Invalid array
        /// length 2".
        /// </summary>
        [XmlText]
        public XmlNode[] PasswordHint {
            get {
                var dummy = new XmlDocument();
                return new XmlNode[] { dummy.CreateCDataSection(PassHint) };
            }
            set {
                if (value == null) {
                    PassHint = string.Empty;
                    return;
                }
                if (value.Length != 1)
                    throw new InvalidOperationException(String.Format("Invalid array length {0}", value.Length));
                PassHint = value[0].Value;
            }
        }
        #endregion

        #region Predefined Properties (Extended Mode)
        [XmlAttribute]
        public DateTime DateOfBirth { get; set; }

        /// <summary>
        /// The getter creates a new UserType whenever the field is null, so callers never see null,
        /// even after assigning null or after XML that lacks the element.
        /// </summary>
        [XmlElement]
        public UserType UserType {
            get {
                if (_UserType == null)
                    _UserType = new UserType();
                return _UserType;
            }
            set { _UserType = value; }
        }


        [XmlElement]
        public ISpecLanguage UserLanguage { get; set; }

        [XmlAttribute]
        public int ProductLanguage { get; set; }

        [XmlElement]
        public Region Region { get; set; }

        [XmlAttribute]
        public string ActiveDirectoryUserName { get; set; }

        [XmlAttribute]
        public long ParentUserID { get; set; }

        [XmlAttribute]
        public bool AvailableOffline { get; set; }

        [XmlAttribute]
        public int OfflineAllowance { get; set; }

        [XmlAttribute]
        public bool RememberMe { get; set; }

        [XmlIgnore]
        public TimeSpan OfflineTimeSpan { get; set; }

        /// <summary>
        /// XmlConvert uses the ISO 8601 duration form, so 90 minutes is written as "PT1H30M". On
        /// read, null or an empty string becomes TimeSpan.Zero instead of throwing.
        /// </summary>
        [XmlElement(DataType = "duration", ElementName = "OfflineTimeSpan")]
        public string OfflineTimeSpanString {
            get { return XmlConvert.ToString(OfflineTimeSpan); }
            set { OfflineTimeSpan = string.IsNullOrEmpty(value) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(value); }
        }


        [XmlAttribute]
        public bool ManualOffline { get; set; }

        [XmlAttribute]
        public byte ProjectScreenStatus { get; set; }

        [XmlAttribute]
        public byte ProjectScreenGroup { get; set; }

        [XmlAttribute]
        public string ProjectScreenHiddenStatuses { get; set; }

        [XmlAttribute]
        public bool GroupOption { get; set; }
        [XmlAttribute]
        public string AdminFunctions { get; set; }

        [XmlAttribute]
        public string MobileGUID { get; set; }

        [XmlAttribute]
        public bool BIMManager { get; set; }
        #endregion
        /// <summary>
        /// With only the ID set, new ISpecUser(5) prints "ID: 5|Name: |Email: |Admin: False",
        /// because null strings format as empty.
        /// </summary>
        public override string ToString() {
            return String.Format("ID: {0}|Name: {1}|Email: {2}|Admin: {3}", UserID, FirstNames, Email, AdminAccess);
        }

        /// <summary>
        /// Writes the field directly, so passing null is allowed and the next UserType read creates
        /// a fresh instance.
        /// </summary>
        public void SetUserType(UserType type) {
            _UserType = type;
        }

        public void SetUserLanguage(ISpecLanguage language) {
            UserLanguage = language;
        }

        public void SetProductLanguage(int languageID) {
            ProductLanguage = languageID;
        }

        public void SetFirstNames(string firstNames) {
            FirstNames = firstNames;
        }

        public void SetClient(Client client) {
            Client = client;
        }

        public void SetMobileGUID(string guid) {
            MobileGUID = guid;
        }

        public void SetProjectScreenStatus(byte value) {
            ProjectScreenStatus = value;
        }

        public void SetProjectScreenGroup(byte value) {
            ProjectScreenGroup = value;
        }

        public void SetProjectScreenHiddenStatuses(string value) {
            ProjectScreenHiddenStatuses = value;
        }

        public void SetGroupOption(bool option) {
            GroupOption = option;
        }
        public void SetShowQuickLinks(bool show) {
            ShowQuickLinks = show;
        }
        public void SetManualOffline(bool off) {
            ManualOffline = off;
        }
        public void SetOfflineTimeSpan(TimeSpan span) {
            OfflineTimeSpan = span;
        }
        public void SetUserPassword(string password) {
            UserPassword = password;
        }

        /// <summary>
        /// Starts from the constructor defaults and reads a column only if its name is in
        /// availableColumns; DBNull values are replaced by the per-column fallbacks below. Some
        /// column names differ from the property names: UserGUID goes to SerialNumber, ADUserID to
        /// ActiveDirectoryUserName and Telephone to Tel.
        /// </summary>
        public static ISpecUser Extract(IDataReader reader, HashSet<string> availableColumns) {
            var user = new ISpecUser();
            try {
                if (availableColumns.Contains("UserID"))
                    user.UserID = Helper.ConvertNull(reader["UserID"], (long)0);
                // The UserType is rebuilt only when UserTypeID is present; its description and
                // parent ID are read only in that case, otherwise the default UserType stays.
                if (availableColumns.Contains("UserTypeID")) {
                    user.UserType = new UserType();
                    user.UserType.UserTypeID = Helper.ConvertNull(reader["UserTypeID"], 0);
                    if (availableColumns.Contains("UserTypeDescription"))
                        user.UserType.UserTypeDescription = Helper.ConvertNull(reader["UserTypeDescription"], String.Empty);
                    if(availableColumns.Contains("ParentUserTypeID"))
                        user.UserType.ParentUserTypeID = Helper.ConvertNull(reader["ParentUserTypeID"], 0);
                }
                // A Region with a nested Country is built only when RegionID is present; name,
                // country and currency columns that are missing become "" or 0 instead of null.
                if (availableColumns.Contains("RegionID")) {
                    user.Region = new Region {
                        RegionID = Helper.ConvertNull(reader["RegionID"], 0),
                        RegionName = availableColumns.Contains("RegionName") ? Helper.ConvertNull(reader["RegionName"], string.Empty) : "",
                        Country = new Country {
                            CountryID = availableColumns.Contains("CountryID") ? Helper.ConvertNull(reader["CountryID"], 0) : 0,
                            CountryCode = availableColumns.Contains("CountryCode") ? Helper.ConvertNull(reader["CountryCode"], string.Empty) : "",
                            CountryName = availableColumns.Contains("CountryName") ? Helper.ConvertNull(reader["CountryName"], string.Empty) : "",
                            CurrencyCode = availableColumns.Contains("CurrencyCode") ? Helper.ConvertNull(reader["CurrencyCode"], string.Empty) : ""
                        }
                    };
                }
                if (availableColumns.Contains("UserGUID"))
                    user.SerialNumber = Helper.ConvertNull(reader["UserGUID"], String.Empty);
                if (availableColumns.Contains("FirstNames"))
                    user.FirstNames = Helper.ConvertNull(reader["FirstNames"], String.Empty);
                if (availableColumns.Contains("Email"))
                    user.Email = Helper.ConvertNull(reader["Email"], String.Empty);

                // A null expiry falls back to today plus 10 days and a null birth date to today
                // minus 18 years, both computed at read time from the local clock.
                if (availableColumns.Contains("ExpiryDate")) user.ExpiryDate = Helper.ConvertNull(reader["ExpiryDate"], DateTime.Today.AddDays(10));
                if (availableColumns.Contains("DateOfBirth")) user.DateOfBirth = Helper.ConvertNull(reader["DateOfBirth"], DateTime.Today.AddYears(-18));
                if (availableColumns.Contains("AdminAccess"))
                    user.AdminAccess = Helper.ConvertNull(reader["AdminAccess"], false);
                if (availableColumns.Contains("IsActive"))
                    user.IsActive = Helper.ConvertNull(reader["IsActive"], false);
                // A DBNull value gives false here, but if the column is absent the constructor
                // default of true is kept.
                if (availableColumns.Contains("ShowQuickLinks"))
                    user.ShowQuickLinks = Helper.ConvertNull(reader["ShowQuickLinks"], false);
                if (availableColumns.Contains("POPI"))
                    user.POPI = Helper.ConvertNull(reader["POPI"], false);
                if (availableColumns.Contains("BIMManager"))
                    user.BIMManager = Helper.ConvertNull(reader["BIMManager"], false);
                // DBNull values give 1 for both screen bytes and true for GroupOption, unlike the
                // false or empty defaults of most other columns.
                if (availableColumns.Contains("ProjectScreenStatus"))
                    user.ProjectScreenStatus = Helper.ConvertNull(reader["ProjectScreenStatus"], (byte)1);
                if (availableColumns.Contains("ProjectScreenGroup"))
                    user.ProjectScreenGroup = Helper.ConvertNull(reader["ProjectScreenGroup"], (byte)1);
                if (availableColumns.Contains("ProjectScreenHiddenStatuses"))
                    user.ProjectScreenHiddenStatuses = Helper.ConvertNull(reader["ProjectScreenHiddenStatuses"], String.Empty);
                if (availableColumns.Contains("GroupOption"))
                    user.GroupOption = Helper.ConvertNull(reader["GroupOption"], true);
                if (availableColumns.Contains("AdminFunctions"))
                    user.AdminFunctions = Helper.ConvertNull(reader["AdminFunctions"], string.Empty);
                if (availableColumns.Contains("ADUserID"))
                    user.ActiveDirectoryUserName = Helper.ConvertNull(reader["ADUserID"], string.Empty);
                if (availableColumns.Contains("Telephone"))
                    user.Tel = Helper.ConvertNull(reader["Telephone"], string.Empty);
                if (availableColumns.Contains("PasswordHint"))
                    user.PassHint = Helper.ConvertNull(reader["PasswordHint"], string.Empty);
                if (availableColumns.Contains("ParentUserID"))
                    user.ParentUserID = Helper.ConvertNull(reader["ParentUserID"], (long)0);
                // The Client gets only its ClientID, and its other members stay at their defaults.
                if (availableColumns.Contains("ClientID"))
                    user.Client = new Client {
                        ClientID = Helper.ConvertNull(reader["ClientID"], 0)
                    };
                if (availableColumns.Contains("UserPassword"))
                    user.UserPassword = Helper.ConvertNull(reader["UserPassword"], String.Empty);
                if (availableColumns.Contains("CreateDate"))
                    user.CreateDate = Helper.ConvertNull(reader["CreateDate"], DateTime.Today);
                if (availableColumns.Contains("LastActivation"))
                    user.LastActivation = Helper.ConvertNull(reader["LastActivation"], DateTime.Today);
                if (availableColumns.Contains("CreatedBy"))
                    user.CreatedBy = Helper.ConvertNull(reader["CreatedBy"], (long)0);
                if (availableColumns.Contains("AvailableOffline"))
                    user.AvailableOffline = Helper.ConvertNull(reader["AvailableOffline"], false);
                // DBNull gives 48, but an absent column leaves the int default of 0.
                if (availableColumns.Contains("OfflineAllowance"))
                    user.OfflineAllowance = Helper.ConvertNull(reader["OfflineAllowance"], 48);

                if (availableColumns.Contains("MobileGUID"))
                    user.MobileGUID = Helper.ConvertNull(reader["MobileGUID"], string.Empty);

                if (availableColumns.Contains("CurrentVersion"))
                    user.CurrentVersion = Helper.ConvertNull(reader["CurrentVersion"], string.Empty);
                if (availableColumns.Contains("AnnualTarget"))
                    user.AnnualTarget = Helper.ConvertNull(reader["AnnualTarget"], 0.00);

                // UserLanguage is rebuilt only when ISpecLanguageID is present, and its code and
                // name default to "".
                if (availableColumns.Contains("ISpecLanguageID"))
                    user.UserLanguage = new ISpecLanguage {
                        ISpecLanguageID = Helper.ConvertNull(reader["ISpecLanguageID"], 0),
                        LanguageCode = availableColumns.Contains("LanguageCode") ? Helper.ConvertNull(reader["LanguageCode"], String.Empty) : "",
                        LanguageName = availableColumns.Contains("LanguageName") ? Helper.ConvertNull(reader["LanguageName"], String.Empty) : ""
                    };

            }
            catch (Exception ex) {
                // The error is logged and the partly filled user is still returned, so callers
                // cannot tell a failed read from a short result set.
                RevitLogger.Log("ExtractUser()", ex);
            }
            return user;
        }
    }
}
