/*
 * A serializable value type holding a language's numeric ID, code and name, with a copy
 * constructor, a boxed clone, an emptiness test and a readable string form. Extract fills one from
 * the reader's current row, reading only the columns named in the supplied set, and logs any
 * failure while still returning whatever it had filled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public struct ISpecLanguage : ICloneable
    {
        /// <summary>
        /// Because this is a struct, the constructor must assign every auto-property before it
        /// ends, so all three are copied here.
        /// </summary>
        public ISpecLanguage(ISpecLanguage language)
        {
            this.ISpecLanguageID = language.ISpecLanguageID;
            this.LanguageCode = language.LanguageCode;
            this.LanguageName = language.LanguageName;
        }

        public object Clone()
        {
            // MemberwiseClone on a struct returns a boxed copy; the two strings are shared, which
            // has no effect because strings are immutable.
            return this.MemberwiseClone();
        }

        [XmlAttribute]
        public int ISpecLanguageID { get; set; }

        [XmlAttribute]
        public string LanguageCode { get; set; }

        [XmlAttribute]
        public string LanguageName { get; set; }

        /// <summary>
        /// True only when all three parts are unset: default(ISpecLanguage) gives true, while an ID
        /// of 0 with a code of "EN" gives false.
        /// </summary>
        public bool IsEmpty()
        {
            return
                this.ISpecLanguageID == 0 &&
                string.IsNullOrEmpty(this.LanguageCode) &&
                string.IsNullOrEmpty(this.LanguageName);
        }


        public override string ToString()
        {
            return $"ID: [{this.ISpecLanguageID}]; Code: [{this.LanguageCode}]; Name: [{this.LanguageName}]";
        }

        public static ISpecLanguage Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            ISpecLanguage language = new ISpecLanguage();

            try
            {
                // A column missing from the set leaves that property at its default (0 or null),
                // whereas a column that is present uses the fallback passed to ConvertNull (0 or
                // string.Empty).
                if (availableColumns.Contains("ISpecLanguageID"))
                {
                    language.ISpecLanguageID = Utility.ConvertNull<int>(reader["ISpecLanguageID"], 0);
                }
                if (availableColumns.Contains("LanguageCode"))
                {
                    language.LanguageCode = Utility.ConvertNull<string>(reader["LanguageCode"], string.Empty);
                }
                if (availableColumns.Contains("LanguageName"))
                {
                    language.LanguageName = Utility.ConvertNull<string>(reader["LanguageName"], string.Empty);
                }

            }
            catch (Exception ex)
            {
                // The error is logged without waiting and the struct is still returned with the
                // fields set before the failure, so callers cannot tell a failed read from a short
                // row.
                ISpecLogger.Log("ExtractLanguage()", ex);
            }

            return language;
        }
    }
}
