/*
 * ISpecLanguage is a small serializable value type holding a language ID, code and name. It is
 * filled from a data row by Extract and treated as absent when IsEmpty is true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using renrara.Revit.ObjectLite.ISpec;

namespace renrara.Revit.ObjectLite.ISpec {
    [Serializable]
    public struct ISpecLanguage : ICloneable {
        public ISpecLanguage(ISpecLanguage language) {
            ISpecLanguageID = language.ISpecLanguageID;
            LanguageCode = language.LanguageCode;
            LanguageName = language.LanguageName;
        }

        #region ICloneable Members
        /// <summary>
        /// A member-wise copy is enough because the struct holds only an int and immutable strings.
        /// </summary>
        public object Clone() { return MemberwiseClone(); }
        #endregion

        [XmlAttribute]
        public int ISpecLanguageID { get; set; }
        [XmlAttribute]
        public string LanguageCode { get; set; }
        [XmlAttribute]
        public string LanguageName { get; set; }
        /// <summary>
        /// True only when the ID is 0 and both code and name are null or empty.
        /// </summary>
        public bool IsEmpty() {
            return ISpecLanguageID == 0 &&
                   string.IsNullOrEmpty(LanguageCode) &&
                   string.IsNullOrEmpty(LanguageName);
        }
        public override string ToString() {
            return String.Format("ID: [{0}]; Code: [{1}]; Name: [{2}]", ISpecLanguageID, LanguageCode, LanguageName);
        }
        /// <summary>
        /// Any exception while reading is logged and swallowed, and the partly filled struct is
        /// returned: fields read before the failure keep their values and the rest stay at
        /// defaults.
        /// </summary>
        public static ISpecLanguage Extract(IDataReader reader, HashSet<string> availableColumns) {
            var lang = new ISpecLanguage();
            try {
                if (availableColumns.Contains("ISpecLanguageID"))
                    lang.ISpecLanguageID = Helper.ConvertNull(reader["ISpecLanguageID"], 0);
                if (availableColumns.Contains("LanguageCode"))
                    lang.LanguageCode = Helper.ConvertNull(reader["LanguageCode"], String.Empty);
                if (availableColumns.Contains("LanguageName"))
                    lang.LanguageName = Helper.ConvertNull(reader["LanguageName"], String.Empty);
            }
            catch (Exception ex) {
                RevitLogger.Log("ExtractLanguage()", ex);
            }
            return lang;
        }
    }
}
