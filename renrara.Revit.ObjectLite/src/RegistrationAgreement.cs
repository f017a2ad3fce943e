/*
 * An agreement as it applies to one user, adding the user id, acceptance date and an
 * AgreementExists flag to the base Agreement fields. Extract reads the base columns through
 * Agreement.Extract and copies them in with the copying constructor. It then reads the three user
 * columns from the same row.
 */
using System;
using System.Data;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite {
    public class RegistrationAgreement : Agreement {
        [XmlAttribute]
        public long UserID { get; set; }
        /// <summary>
        /// The date the User accepted the agreement
        /// </summary>
        [XmlAttribute]
        public DateTime AgreementDate { get; set; }
        [XmlAttribute]
        public bool AgreementExists { get; set; }
        
        public RegistrationAgreement() { }

        /// <summary>
        /// Copies the four stored fields; AgreementType follows from AgreementTypeID, so it needs
        /// no copy. A null agreement throws NullReferenceException.
        /// </summary>
        public RegistrationAgreement(Agreement agreement) {
            AgreementID = agreement.AgreementID;
            AgreementName = agreement.AgreementName;
            AgreementTypeID = agreement.AgreementTypeID;
            EffectiveStartDate = agreement.EffectiveStartDate;
        }
        
        static public RegistrationAgreement Extract(IDataReader reader) {
            RegistrationAgreement a = new RegistrationAgreement(Agreement.Extract(reader));
            if (Helper.HasColumn(reader, "UserID")) {
                a.UserID = Helper.ConvertNull<long>(reader["UserID"], 0);
            }
            if (Helper.HasColumn(reader, "AgreementExists")) {
                a.AgreementExists = Helper.ConvertNull<bool>(reader["AgreementExists"], false);
            }
            // A missing column leaves AgreementDate at default(DateTime), the same value as the
            // DateTime.MinValue fallback.
            if (Helper.HasColumn(reader, "AgreementDate")) {
                a.AgreementDate = Helper.ConvertNull<DateTime>(reader["AgreementDate"], DateTime.MinValue);
            }
            return a;
        }
    }
}
