/*
 * A value-type snapshot of an ISpecUser, shaped for XmlSerializer: most scalars become attributes,
 * nested objects become elements, and the password hint becomes CDATA text content. Construction
 * copies matching properties from the source user by reflection, then optionally sets a connection
 * ID. Two properties carry the XML form of values that are ignored directly: PasswordHint for
 * PassHint, and OfflineTimeSpanString for OfflineTimeSpan.
 */
using System;
using System.Xml.Serialization;

namespace renrara.Chat.ObjectLibrary
{
    public struct LocalISpecUser
	{
        private renrara.ISpec.ObjectLibrary.UserType _UserType;

        /// <summary>
        /// Chaining to this() zero-initialises every field, which a struct constructor needs before
        /// it can use this.
        /// </summary>
        public LocalISpecUser(renrara.ISpec.ObjectLibrary.ISpecUser user) : this()
        {
            // Boxing first is required: passing the struct directly would hand CopyProperties a
            // fresh boxed copy, so its writes would be lost; here the same box is filled and then
            // unboxed back into this.
            object boxed = this;
            Utility.CopyProperties(user, boxed);
            this = (LocalISpecUser)boxed;
        }

        /// <summary>
        /// The copy runs first, so connectionId replaces any ConnectionID value copied from user.
        /// </summary>
        public LocalISpecUser(renrara.ISpec.ObjectLibrary.ISpecUser user, string connectionId) : this (user)
        {
            this.ConnectionID = connectionId;
        }

        [System.Xml.Serialization.XmlAttribute]
        public long UserID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string FirstNames { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Surname { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Email { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Tel { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public bool AdminAccess { get; set; }

        [System.Xml.Serialization.XmlElement]
        public renrara.ISpec.ObjectLibrary.Client Client { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public bool IsActive { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public long CreatedBy { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public DateTime CreateDate { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string SerialNumber { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public DateTime EntryTimestamp { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public DateTime LastActivation { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public DateTime LastChecked { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public DateTime ExpiryDate { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string UserPassword { get; set; }

        /// <summary>
        /// Excluded from XML directly; its value travels through PasswordHint below.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string PassHint { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public bool TermsAndConditions { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public bool ShowQuickLinks { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string CurrentVersion { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public double AnnualTarget { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public bool POPI { get; set; }

        /// <summary>
        /// Serialized as the element's text content inside one CDATA section, so the hint is
        /// written verbatim.
        /// </summary>
        [System.Xml.Serialization.XmlText]
        public System.Xml.XmlNode[] PasswordHint
        {
            get
            {
                System.Xml.XmlDocument dummy = new System.Xml.XmlDocument();
                return new System.Xml.XmlNode[] {
                        dummy.CreateCDataSection(this.PassHint)};
            }
            // On deserialization null gives an empty hint; exactly one node is accepted and its
            // Value becomes PassHint; any other count, such as two nodes, throws
            // InvalidOperationException.
            set
            {
                if ((value == null))
                {
                    this.PassHint = string.Empty;
                    return;
                }
                if ((value.Length != 1))
                {
                    throw new System.InvalidOperationException(string.Format("Invalid array length {0}", value.Length));
                }
                this.PassHint = value[0].Value;
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        public DateTime DateOfBirth { get; set; }

        [System.Xml.Serialization.XmlElement]
        public renrara.ISpec.ObjectLibrary.UserType UserType
        {
            // Reading never returns null: an unset value is replaced by a new UserType that is
            // stored in the backing field.
            get
            {
                if ((this._UserType == null))
                {
                    this._UserType = new renrara.ISpec.ObjectLibrary.UserType();
                }
                return this._UserType;
            }
            set
            {
                this._UserType = value;
            }
        }

        [System.Xml.Serialization.XmlElement]
        public renrara.ISpec.ObjectLibrary.ISpecLanguage UserLanguage { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public int ProductLanguage { get; set; }

        [System.Xml.Serialization.XmlElement]
        public renrara.ISpec.ObjectLibrary.Region Region { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ActiveDirectoryUserName { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public long ParentUserID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public bool AvailableOffline { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public int OfflineAllowance { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public bool RememberMe { get; set; }

        /// <summary>
        /// Ignored directly; serialized through OfflineTimeSpanString.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public TimeSpan OfflineTimeSpan { get; set; }

        /// <summary>
        /// XML form of OfflineTimeSpan as an ISO 8601 duration; for example 1 h 30 min is written
        /// as PT1H30M and read back the same way.
        /// </summary>
        [System.Xml.Serialization.XmlElement(DataType = "duration", ElementName = "OfflineTimeSpan")]
        public string OfflineTimeSpanString
        {
            get
            {
                return System.Xml.XmlConvert.ToString(this.OfflineTimeSpan);
            }
            set
            {
                // A missing or empty element yields TimeSpan.Zero instead of a parse exception.
                this.OfflineTimeSpan = string.IsNullOrEmpty(value) ? TimeSpan.Zero : System.Xml.XmlConvert.ToTimeSpan(value);
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        public bool ManualOffline { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public byte ProjectScreenStatus { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public byte ProjectScreenGroup { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ProjectScreenHiddenStatuses { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public bool GroupOption { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string AdminFunctions { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string MobileGUID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public bool BIMManager { get; set; }
        /// <summary>
        /// No XML attribute here, so XmlSerializer writes these as child elements by default.
        /// </summary>
        public string ConnectionID { get; set; }
        public string Status { get; set; }
    }
}
