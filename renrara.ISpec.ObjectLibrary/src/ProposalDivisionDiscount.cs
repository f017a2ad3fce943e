/*
 * Holds one value per division of a proposal, keyed by ProposalID and a string DivisionID. It is
 * built from a reader row either by probing each column with Utility.HasColumn or by checking a
 * caller-supplied column-name set. Neither Extract catches exceptions. ToString gives a compact
 * one-line form.
 */
using System.Collections.Generic;
using System.Data;

namespace renrara.ISpec.ObjectLibrary
{
    [System.Serializable]
    public sealed class ProposalDivisionDiscount
    {
        #region [XML fields]

        [System.Xml.Serialization.XmlAttribute]
        public long ProposalID
        {
            get;
            set;
        }

        /// <summary>
        /// DivisionID is text, not a number, and falls back to an empty string.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string DivisionID
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public double DivisionValue
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Extracts a object from IDataReader
        /// </summary>
        /// <param name="reader">IDataReader with data in it</param>
        /// <returns>Object</returns>
        public static ProposalDivisionDiscount Extract(IDataReader reader)
        {
            var ret = new ProposalDivisionDiscount();

            if (Utility.HasColumn(reader, "ProposalID"))
            {
                ret.ProposalID = Utility.ConvertNull<long>(reader["ProposalID"], 0);
            }
            if (Utility.HasColumn(reader, "DivisionID"))
            {
                ret.DivisionID = Utility.ConvertNull<string>(reader["DivisionID"], string.Empty);
            }
            if (Utility.HasColumn(reader, "DivisionValue"))
            {
                // A missing column also leaves 0.0, the double default, so a missing column and
                // the fallback cannot be told apart.
                ret.DivisionValue = Utility.ConvertNull<double>(reader["DivisionValue"], (double)0.0);
            }
            return ret;
        }

        /// <summary>
        /// Extracts a object from IDataReader
        /// </summary>
        /// <param name="reader">IDataReader with data in it</param>
        /// <returns>Object</returns>
        public static ProposalDivisionDiscount Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            // Same mapping as above; building availableColumns once per result set avoids probing
            // the reader on every row.
            var ret = new ProposalDivisionDiscount();

            if (availableColumns.Contains("ProposalID"))
            {
                ret.ProposalID = Utility.ConvertNull<long>(reader["ProposalID"], 0);
            }
            if (availableColumns.Contains("DivisionID"))
            {
                ret.DivisionID = Utility.ConvertNull<string>(reader["DivisionID"], string.Empty);
            }
            if (availableColumns.Contains("DivisionValue"))
            {
                ret.DivisionValue = Utility.ConvertNull<double>(reader["DivisionValue"], (double)0.0);
            }

            return ret;
        }

        public override string ToString()
        {
            // Interpolation formats DivisionValue with the current culture. For example,
            // ProposalID 12, DivisionID "08" and DivisionValue 7.5 give "12: 08=7.5", or "12:
            // 08=7,5" where the decimal separator is a comma.
            return $"{ProposalID}: {DivisionID}={DivisionValue}";
        }
    }
}
