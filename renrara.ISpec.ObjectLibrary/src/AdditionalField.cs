/*
 * Keeps a named field whose values live in one semicolon-separated string, FieldValues, which is
 * the only form written to XML. Values parses that string on each read, and AddValue and
 * RemoveValue edit it in place, so FieldValues is the one piece of state all three share. The two
 * Extract overloads fill an instance from a data reader row: one checks the reader for each
 * column, and the other relies on a set of column names the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable()]
    public sealed class AdditionalField
    {
        [XmlAttribute()]
        public string FieldName { get; set; }

        [XmlAttribute()]
        public string FieldValues { get; set; }

        /// <summary>
        /// Builds a new list on every call, so changing that list never changes FieldValues. Empty
        /// segments are dropped, so "a;;b" yields two values.
        /// </summary>
        [XmlIgnore()]
        public List<string> Values
        {
            get
            {
                if (string.IsNullOrEmpty(FieldValues))
                    return new List<string>();

                return new List<string>(FieldValues.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
            }
        }

        /// <summary>
        /// Appends without checking for duplicates or separators. "a" plus "b" gives "a;b", and a
        /// value that contains ';' later reads back as several values.
        /// </summary>
        public void AddValue(string value)
        {
            if (string.IsNullOrEmpty(FieldValues))
            {
                FieldValues = value;
            }
            else
            {
                FieldValues += ";" + value;
            }
        }

        /// <summary>
        /// Removes only the first matching entry and joins the rest again, so removing "a" from
        /// "a;;b;a" leaves "b;a". A value that is not present leaves the string as it was. A null
        /// FieldValues throws in Split, and the empty catch swallows it.
        /// </summary>
        public void RemoveValue(string value)
        {
            try
            {
                List<string> values = new List<string>(FieldValues.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
                if (values.Contains(value))
                {
                    int idx = values.FindIndex(
                        delegate (string match)
                        {
                            return match == value;
                        }
                    );

                    if (idx == -1)
                        return;

                    values.RemoveAt(idx);

                    string r = string.Empty;
                    values.ForEach(
                        delegate (string item)
                        {
                            if (string.IsNullOrEmpty(r))
                            {
                                r = item;
                            }
                            else
                            {
                                r += ";" + item;
                            }
                        }
                    );

                    FieldValues = r;
                }
            }
            catch { }
        }

        [XmlAttribute()]
        public bool IsActive { get; set; }

        public static AdditionalField Extract(IDataReader reader)
        {
            AdditionalField o = new AdditionalField();
            if (Utility.HasColumn(reader, "FieldName"))
                o.FieldName = Utility.ConvertNull<string>(reader["FieldName"], string.Empty);

            if (Utility.HasColumn(reader, "FieldValues"))
                o.FieldValues = Utility.ConvertNull<string>(reader["FieldValues"], string.Empty);

            // ConvertNull gets true as its fallback here, yet IsActive stays false when the column
            // is absent.
            if (Utility.HasColumn(reader, "IsActive"))
                o.IsActive = Utility.ConvertNull<bool>(reader["IsActive"], true);

            return o;
        }

        /// <summary>
        /// Uses the same mapping as the overload above but takes column presence from
        /// availableColumns, so the reader is never queried for its columns.
        /// </summary>
        public static AdditionalField Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            AdditionalField o = new AdditionalField();
            if (availableColumns.Contains("FieldName"))
                o.FieldName = Utility.ConvertNull<string>(reader["FieldName"], string.Empty);

            if (availableColumns.Contains("FieldValues"))
                o.FieldValues = Utility.ConvertNull<string>(reader["FieldValues"], string.Empty);

            if (availableColumns.Contains("IsActive"))
                o.IsActive = Utility.ConvertNull<bool>(reader["IsActive"], true);

            return o;
        }
    }
}
