/*
 * Represents a user account that can be built from a database row, copied or deep-cloned, and sent
 * as XML. The parameterless constructor fills UserType, Region and UserLanguage, and the other
 * constructors chain to it, so these start non-null. Extract reads only the columns named in the
 * caller's set, so any column it skips keeps the constructor default. OfflineTimeSpan and PassHint
 * are hidden from XmlSerializer and written through OfflineTimeSpanString and PasswordHint. In
 * those, a duration becomes an ISO 8601 string and the hint becomes a CDATA section.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace renrara.ISpec.ObjectLibrary
{
    // The attribute sits before the region directive but still applies to the class declared after
    // it.
    [Serializable]

    #region Public Class ISpecUser

    public class ISpecUser : System.ICloneable
    {
        #region Private Objects

        /// <summary>
        /// Read lazily by the UserType getter and written directly by SetUserType.
        /// </summary>
        private UserType _UserType;
        /// <summary>
        /// Storage behind OfflineTimeSpan, which OfflineTimeSpanString converts to and from its XML
        /// duration text.
        /// </summary>
        TimeSpan m_OfflineTimeSpan;

        #endregion

        #region Constructors

        /// <summary>
        /// Gives every new user non-null UserType, Region and UserLanguage objects, which Clone
        /// needs because it calls Clone on all three. Client is not set here and stays null until
        /// assigned.
        /// </summary>
        public ISpecUser()
        {
            this.UserType = new UserType();
            this.Region = new Region();
            UserLanguage = new ISpecLanguage();
            this.ShowQuickLinks = true;
        }
        
        /// <summary>
        /// Chains to the parameterless constructor so the defaults are set before the ID is
        /// assigned.
        /// </summary>
        public ISpecUser(long userID)
            : this()
        {
            this.UserID = userID;
        }

        public ISpecUser(long userID, string firstNames)
            : this()
        {
            this.UserID = userID;
            this.FirstNames = firstNames;
        }

        /// <summary>
        /// Chains through the (userID, firstNames) constructor, which in turn chains to the
        /// parameterless one, so all defaults and both earlier fields are set before Email and Tel.
        /// </summary>
        public ISpecUser(long userID, string firstNames, string email, string tel)
            : this(userID, firstNames)
        {
             this.Email = email;
            this.Tel = tel;
        }

        /// <summary>
        /// Runs this() first so the default child objects exist before Utility.CopyProperties
        /// copies from the given user.
        /// </summary>
        public ISpecUser(ISpecUser user)
            : this()
        {
            Utility.CopyProperties(user, this);
        }

        #endregion

        #region Deep Clone
        /// <summary>
        /// MemberwiseClone copies every field shallowly, so the copy starts out sharing all
        /// reference-typed members with this user. The three lines after it then replace the shared
        /// child objects with their own clones. Client is not replaced, so the copy and this user
        /// share one Client instance.
        /// </summary>
        public object Clone()
        {
            ISpecUser user = (ISpecUser)this.MemberwiseClone();
            // Reading UserType through the getter never yields null, because the getter creates
            // one when the field is empty. Region and UserLanguage have no such guard and must be
            // non-null here.
            user.UserType = (UserType)this.UserType.Clone();
            user.Region = (Region)this.Region.Clone();
            user.UserLanguage = (ISpecLanguage)this.UserLanguage.Clone(); 
            return user;
        }
        #endregion Deep Clone

        #region Public Methods

        /// <summary>
        /// Assigns the backing field directly. Passing null is allowed: the next read of UserType
        /// replaces it with a new UserType.
        /// </summary>
        public void SetUserType(UserType type)
        {
            this._UserType = type;
        }


        /// <summary>
        /// Like the other Set methods below, this only assigns the matching property, with no
        /// checks on the value.
        /// </summary>
        public void SetUserLanguage(ISpecLanguage language)
        {
            UserLanguage = language; 
        }

        public void SetProductLanguage(int languageID)
        {
            this.ProductLanguage = languageID;
        }

        public void SetFirstNames(string firstNames)
        {
            this.FirstNames = firstNames;
        }

        public void SetClient(Client client)
        {
            this.Client = client;
        }

        public void SetMobileGUID(string guid)
        {
            this.MobileGUID = guid;
        }


        public void SetProjectScreenStatus(byte value)
        {
            this.ProjectScreenStatus = value;
        }

        public void SetProjectScreenGroup(byte value)
        {
            this.ProjectScreenGroup = value;
        }

        public void SetProjectScreenHiddenStatuses(string value)
        {
            this.ProjectScreenHiddenStatuses = value;
        }

        public void SetGroupOption(bool option)
        {
            this.GroupOption= option;
        }

        public void SetShowQuickLinks(bool show)
        {
            this.ShowQuickLinks = show;
        }

        public void SetManualOffline(bool off)
        {
            this.ManualOffline = off;
        }

        public void SetOfflineTimeSpan(TimeSpan span)
        {
            this.OfflineTimeSpan = span; 
        }
        
        public void SetUserPassword(string password)
        {
            this.UserPassword = password;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Unique identifier of the current user
        /// </summary>
        [XmlAttribute]
        public long UserID { get; set; }

        /// <summary>
        /// The first name/s of the current user
        /// </summary>
        [XmlAttribute]
        public string FirstNames { get; set; }

        /// <summary>
        /// The surname of the current user
        /// </summary>
        [XmlAttribute]
        public string Surname { get; set; }

        /// <summary>
        /// The email address of the current user
        /// </summary>
        [XmlAttribute]
        public string Email { get; set; }

        /// <summary>
        /// The telephone number of the current user
        /// </summary>
        [XmlAttribute]
        public string Tel { get; set; }

        /// <summary>
        /// A flag indicating if the current user has administrative access to other user within the systems
        /// </summary>
        [XmlAttribute]
        public bool AdminAccess { get; set; }

        /// <summary>
        /// The client who the current user belongs to
        /// </summary>
        [XmlElement]
        public Client Client { get; set; }

        /// <summary>
        /// Extract falls back to false when the IsActive column holds a null value.
        /// </summary>
        [XmlAttribute]
        public bool IsActive { get; set; }

        [XmlAttribute]
        public long CreatedBy { get; set; }

        [XmlAttribute]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Extract fills this from the UserGUID column, not from a column named SerialNumber.
        /// </summary>
        [XmlAttribute]
        public string SerialNumber { get; set; }
        
        [XmlAttribute]
        public DateTime EntryTimestamp { get; set; }

        [XmlAttribute]
        public DateTime LastActivation { get; set; }

        [XmlAttribute]
        public DateTime LastChecked { get; set; }

        /// <summary>
        /// When the ExpiryDate column is null, Extract passes today plus 10 days as the fallback.
        /// </summary>
        [XmlAttribute]
        public DateTime ExpiryDate { get; set; }

        [XmlAttribute]
        public string UserPassword { get; set; }

        /// <summary>
        /// Hidden from XmlSerializer; the hint is written and read only through PasswordHint as
        /// CDATA.
        /// </summary>
        [XmlIgnore]
        public string PassHint { get; set; }

        [XmlAttribute]
        public bool TermsAndConditions { get; set; }

        /// <summary>
        /// Set to true by the constructor, but Extract passes false as the fallback when the column
        /// is null.
        /// </summary>
        [XmlAttribute]
        public bool ShowQuickLinks { get; set; }

        [XmlAttribute]
        public string CurrentVersion { get; set; }

        [XmlAttribute]
        public double AnnualTarget { get; set; }
        
        [XmlAttribute]
        public bool POPI { get; set; }

        /// <summary>
        /// Holds the little tooltip on the user password textfield
        /// </summary>
        [XmlText]
        public System.Xml.XmlNode[] PasswordHint
        {
            // Wraps PassHint in one CDATA section so that characters such as < and & are written
            // as they are, without entity escaping.
            get
            {
                // The document is used only to create the CDATA node; it is never kept or filled.
                System.Xml.XmlDocument dummy = new System.Xml.XmlDocument();
                return new System.Xml.XmlNode[] { dummy.CreateCDataSection(PassHint) };
            }

            set
            {
                // A missing text node during deserialization leaves the hint empty rather than
                // null.
                if (value == null)
                {
                    PassHint = string.Empty;
                    return;
                }

                // Only a single text node is accepted. Two or more nodes, for example, make
                // deserialization fail with InvalidOperationException.
                if (value.Length != 1)
                    throw new System.InvalidOperationException(
                      string.Format("Invalid array length {0}", value.Length));

                PassHint = value[0].Value;
            }
        }


        [XmlAttribute]
        public DateTime DateOfBirth { get; set; }

        /// <summary>
        /// The type of user that is the current user
        /// </summary>
        [XmlElement]
        public UserType UserType
        {
            get
            {
                // Lazy creation keeps the UserType getter from returning null, even after
                // SetUserType(null) or a null assignment.
                if (this._UserType == null)
                {
                    this._UserType = new UserType();
                }
                return _UserType;
            }
            set
            {
                _UserType = value;
            }
        }

        /// <summary>
        /// The constructor sets this to a new ISpecLanguage, and Extract replaces it only when the
        /// ISpecLanguageID column is present.
        /// </summary>
        [XmlElement]
        public ISpecLanguage UserLanguage { get; set; }

        [XmlAttribute]
        public int ProductLanguage { get; set; }

        /// <summary>
        /// The constructor sets this to a new Region, and Extract replaces it only when the
        /// RegionID column is present.
        /// </summary>
        [XmlElement]
        public Region Region { get; set; }
        
        /// <summary>
        /// Holds the active directory user name
        /// </summary>
        [XmlAttribute]
        public string ActiveDirectoryUserName { get; set; }

        /// <summary>
        /// Holds the id of the parent of the current user who this particular current user depends on
        /// </summary>
        [XmlAttribute]
        public long ParentUserID { get; set; }

        [XmlAttribute]
        public bool AvailableOffline { get; set; }

        /// <summary>
        /// Extract passes 48 as the fallback when the column is null.
        /// </summary>
        [XmlAttribute]
        public int OfflineAllowance { get; set; }



        [XmlAttribute]
        public bool RememberMe { get; set; }


        /// <summary>
        /// Hidden from XmlSerializer; OfflineTimeSpanString carries this value under the element
        /// name OfflineTimeSpan.
        /// </summary>
        [XmlIgnore]
        public TimeSpan OfflineTimeSpan
        {
            get
            {
                return this.m_OfflineTimeSpan;
            }
            set
            {
                this.m_OfflineTimeSpan = value;
            }
        }

        [XmlElement(DataType = "duration", ElementName  ="OfflineTimeSpan")]
        public string OfflineTimeSpanString
        {
            get
            {
                // XmlConvert writes an ISO 8601 duration, so TimeSpan.FromHours(48) becomes "P2D"
                // and 90 minutes becomes "PT1H30M".
                return System.Xml.XmlConvert.ToString(this.OfflineTimeSpan);
            }
            set
            {
                // A missing or empty element gives TimeSpan.Zero instead of a parse error. Text
                // that is not a valid duration still throws from XmlConvert.ToTimeSpan.
                this.OfflineTimeSpan = string.IsNullOrEmpty(value) ? TimeSpan.Zero : System.Xml.XmlConvert.ToTimeSpan(value);
            }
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
        
        #endregion Public Properties

        #region Public Overriden Methods

        /// <summary>
        /// A user with ID 7, first names Sam, no email and no admin access formats as "ID: 7|Name:
        /// Sam|Email: |Admin: False", because string.Format prints null as empty.
        /// </summary>
        public override string ToString()
        {
            return string.Format("ID: {0}|Name: {1}|Email: {2}|Admin: {3}", this.UserID, this.FirstNames, this.Email, this.AdminAccess);
        }

        #endregion

        #region Static Methods
        /// <summary>
        /// Builds a user from the reader's current row. Each column is read only when its name is
        /// in availableColumns, so the set's comparer decides how names match. The reader must
        /// already be positioned on a row.
        /// </summary>
        public static ISpecUser Extract(System.Data.IDataReader reader, HashSet<string> availableColumns)
        {
            ISpecUser objUser = new ISpecUser();
            
            try
            {
                // Each branch passes a fallback value to Utility.ConvertNull, and these fallbacks
                // differ from field to field, as noted below.
                if (availableColumns.Contains("UserID"))
                {
                    objUser.UserID = Utility.ConvertNull<long>(reader["UserID"], 0);
                }

                // A new UserType replaces the constructor's one. UserTypeDescription and
                // ParentUserTypeID are read only inside this branch, so they are ignored when
                // UserTypeID is absent.
                if (availableColumns.Contains("UserTypeID"))
                {
                    //load user type
                    objUser.UserType = new UserType();
                    objUser.UserType.UserTypeID = Utility.ConvertNull<int>(reader["UserTypeID"], 0);
                    
                    if (availableColumns.Contains("UserTypeDescription"))
                    {
                        objUser.UserType.UserTypeDescription = Utility.ConvertNull<string>(reader["UserTypeDescription"], string.Empty);
                    }

                    if (availableColumns.Contains("ParentUserTypeID"))
                    {
                        objUser.UserType.ParentUserTypeID = Utility.ConvertNull<int>(reader["ParentUserTypeID"], 0);
                    }
    
                }
                //load user region
                if (availableColumns.Contains("RegionID"))
                {
                    // A Country is always created along with the Region. Absent country columns
                    // leave 0 or empty strings, and RegionName is likewise read only when RegionID
                    // is present.
                    objUser.Region = new Region()
                    {
                        RegionID = Utility.ConvertNull<int>(reader["RegionID"], 0),
                        RegionName = availableColumns.Contains("RegionName") ? Utility.ConvertNull<string>(reader["RegionName"], string.Empty) : ""                     , 
                        Country = new Country()
                        {
                            CountryID = availableColumns.Contains("CountryID") ? Utility.ConvertNull<int>(reader["CountryID"], 0) : 0,
                            CountryCode = availableColumns.Contains("CountryCode") ? Utility.ConvertNull<string>(reader["CountryCode"], string.Empty) : "",
                            CountryName = availableColumns.Contains("CountryName") ? Utility.ConvertNull<string>(reader["CountryName"], string.Empty) : "", 
                            CurrencyCode = availableColumns.Contains("CurrencyCode") ? Utility.ConvertNull<string>(reader["CurrencyCode"], string.Empty) : ""
                        }
                    };
                }

                if (availableColumns.Contains("UserGUID"))
                {
                    objUser.SerialNumber = Utility.ConvertNull<string>(reader["UserGUID"], string.Empty);
                }

                if (availableColumns.Contains("FirstNames"))
                {
                    objUser.FirstNames = Utility.ConvertNull<string>(reader["FirstNames"], string.Empty);
                }

                if (availableColumns.Contains("Email"))
                {
                    objUser.Email = Utility.ConvertNull<string>(reader["Email"], string.Empty);
                }

                if (availableColumns.Contains("ExpiryDate"))
                {
                    // The fallback is relative to the local date at read time. A null on, say, the
                    // first of a month gives the eleventh of that month.
                    objUser.ExpiryDate = Utility.ConvertNull<DateTime>(reader["ExpiryDate"], DateTime.Today.AddDays(10));
                }

                if (availableColumns.Contains("DateOfBirth"))
                {
                    // The fallback is today's date 18 years back.
                    objUser.DateOfBirth = Utility.ConvertNull<DateTime>(reader["DateOfBirth"], DateTime.Today.AddYears(-18));
                }

                if (availableColumns.Contains("AdminAccess"))
                {
                    objUser.AdminAccess = Utility.ConvertNull<bool>(reader["AdminAccess"], false);
                }

                if (availableColumns.Contains("IsActive"))
                {
                    objUser.IsActive = Utility.ConvertNull<bool>(reader["IsActive"], false);
                }

                if (availableColumns.Contains("ShowQuickLinks"))
                {
                    objUser.ShowQuickLinks = Utility.ConvertNull<bool>(reader["ShowQuickLinks"], false);
                }

                if (availableColumns.Contains("POPI"))
                {
                    objUser.POPI = Utility.ConvertNull<bool>(reader["POPI"], false);
                }

                if (availableColumns.Contains("BIMManager"))
                {
                    objUser.BIMManager = Utility.ConvertNull<bool>(reader["BIMManager"], false);
                }
                

                if (availableColumns.Contains("ProjectScreenStatus"))
                {
                    // ProjectScreenStatus and ProjectScreenGroup both use 1 as their fallback, not
                    // 0.
                    objUser.ProjectScreenStatus = Utility.ConvertNull<byte>(reader["ProjectScreenStatus"], 1);
                }

                if (availableColumns.Contains("ProjectScreenGroup"))
                {
                    objUser.ProjectScreenGroup = Utility.ConvertNull<byte>(reader["ProjectScreenGroup"], 1);
                }

                if (availableColumns.Contains("ProjectScreenHiddenStatuses"))
                {
                    objUser.ProjectScreenHiddenStatuses = Utility.ConvertNull<string>(reader["ProjectScreenHiddenStatuses"], string.Empty);
                }

                if (availableColumns.Contains("GroupOption"))
                {
                    // GroupOption is one of the few bool columns here whose fallback is true.
                    objUser.GroupOption = Utility.ConvertNull<bool>(reader["GroupOption"], true);
                }

                if (availableColumns.Contains("AdminFunctions"))
                {
                    objUser.AdminFunctions = Utility.ConvertNull<string>(reader["AdminFunctions"], string.Empty);
                }

                if (availableColumns.Contains("ADUserID"))
                {
                    // The ADUserID column maps to ActiveDirectoryUserName. Below it, Telephone
                    // maps to Tel and PasswordHint maps to PassHint.
                    objUser.ActiveDirectoryUserName = Utility.ConvertNull<string>(reader["ADUserID"], string.Empty);
                }

                if (availableColumns.Contains("Telephone"))
                {
                    objUser.Tel = Utility.ConvertNull<string>(reader["Telephone"], string.Empty);
                }

                if (availableColumns.Contains("PasswordHint"))
                {
                    objUser.PassHint = Utility.ConvertNull<string>(reader["PasswordHint"], string.Empty);
                }

                if (availableColumns.Contains("ParentUserID"))
                {
                    objUser.ParentUserID = Utility.ConvertNull<long>(reader["ParentUserID"], 0);
                }

                if (availableColumns.Contains("ClientID"))
                {
                    //load user client 
                    objUser.Client = new Client()
                    {
                        ClientID = Utility.ConvertNull<int>(reader["ClientID"], 0)
                    };
                }

                if (availableColumns.Contains("UserPassword"))
                {
                    objUser.UserPassword = Utility.ConvertNull<string>(reader["UserPassword"], string.Empty);
                }

                if (availableColumns.Contains("CreateDate"))
                {
                    objUser.CreateDate = Utility.ConvertNull<DateTime>(reader["CreateDate"], DateTime.Today);
                }

                if (availableColumns.Contains("LastActivation"))
                {
                    objUser.LastActivation = Utility.ConvertNull<DateTime>(reader["LastActivation"], DateTime.Today);
                }

                if (availableColumns.Contains("CreatedBy"))
                {
                    objUser.CreatedBy = Utility.ConvertNull<long>(reader["CreatedBy"], 0);
                }

                if (availableColumns.Contains("AvailableOffline"))
                {
                    objUser.AvailableOffline = Utility.ConvertNull<bool>(reader["AvailableOffline"], false);
                }

                if (availableColumns.Contains("OfflineAllowance"))
                {
                    objUser.OfflineAllowance = Utility.ConvertNull<int>(reader["OfflineAllowance"], 48);
                }

                if (availableColumns.Contains("MobileGUID"))
                {
                    objUser.MobileGUID = Utility.ConvertNull<string>(reader["MobileGUID"], string.Empty);
                }

                if (availableColumns.Contains("CurrentVersion"))
                {
                    objUser.CurrentVersion = Utility.ConvertNull<string>(reader["CurrentVersion"], string.Empty);
                }

                if (availableColumns.Contains("AnnualTarget"))
                {
                    objUser.AnnualTarget = Utility.ConvertNull<double>(reader["AnnualTarget"], 0);
                }

                if (availableColumns.Contains("ISpecLanguageID"))
                {
                    // LanguageCode and LanguageName are read only when ISpecLanguageID is present;
                    // otherwise they are empty strings.
                    objUser.UserLanguage = new ISpecLanguage()
                    {
                        ISpecLanguageID = Utility.ConvertNull<int>(reader["ISpecLanguageID"], 0),
                        LanguageCode = availableColumns.Contains("LanguageCode") ? Utility.ConvertNull<string>(reader["LanguageCode"], string.Empty) : "", 
                        LanguageName = availableColumns.Contains("LanguageName") ? Utility.ConvertNull<string>(reader["LanguageName"], string.Empty) : ""
                    };
                }  
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null availableColumns or a failed
                // conversion, is logged and swallowed. The caller then receives a user whose
                // fields up to the failing step are already filled.
                ISpecLogger.Log("ExtractUser()", ex);
            }

            // Never returns null; on failure the result may hold only some of the columns.
            return objUser;
        }
        #endregion Static Methods
    }

    #endregion

}
