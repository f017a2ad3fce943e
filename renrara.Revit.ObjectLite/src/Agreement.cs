/*
 * Agreement record written as XML attributes and filled from one data reader row by Extract.
 * AgreementType is not stored; it is derived from the AgreementTypeID byte on every read.
 */
using System;
using System.Data;
using System.Xml.Serialization;


namespace renrara.Revit.ObjectLite {
    public class Agreement {
        [XmlAttribute]
        public int AgreementID { get; set; }
        [XmlAttribute]
        public byte AgreementTypeID { get; set; }
        /// <summary>
        /// Agreemnt Type (enumerator)
        /// </summary>
        [XmlIgnore]
        public AgreementType AgreementType {
            // The cast gives the enum member whose underlying value equals AgreementTypeID; a byte
            // with no named member still comes back as that raw value.
            get {
                try {
                    return (AgreementType)AgreementTypeID;
                } catch {
                    return AgreementType.None;
                }
            }
        }
        [XmlAttribute]
        public string AgreementName { get; set; }
        [XmlAttribute]
        public DateTime EffectiveStartDate { get; set; }
        
        public static Agreement Extract(IDataReader reader) {
            Agreement a = new Agreement();
            // Each column is read only when Helper.HasColumn reports it, so a result set without
            // that column leaves the property at its default. The last ConvertNull argument is the
            // fallback, e.g. DateTime.MinValue for EffectiveStartDate.
            if (Helper.HasColumn(reader, "AgreementID")) {
                a.AgreementID = Helper.ConvertNull<int>(reader["AgreementID"], 0);
            }
            if (Helper.HasColumn(reader, "AgreementTypeID")) {
                a.AgreementTypeID = Helper.ConvertNull<byte>(reader["AgreementTypeID"], 0);
            }
            if (Helper.HasColumn(reader, "AgreementName")) {
                a.AgreementName = Helper.ConvertNull<string>(reader["AgreementName"], String.Empty);
            }
            if (Helper.HasColumn(reader, "EffectiveStartDate")) {
                a.EffectiveStartDate = Helper.ConvertNull<DateTime>(reader["EffectiveStartDate"], DateTime.MinValue);
            }
            return a;
        }
    }
}
