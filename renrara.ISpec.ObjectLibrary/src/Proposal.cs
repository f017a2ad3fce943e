/*
 * Holds a priced proposal for a project version, with its line items, as an XML-serializable
 * object. Extract copies whichever proposal columns the caller lists in availableColumns from the
 * reader's current row and always marks the result as synced. It does not read line items, so
 * Items stays the empty list the constructor creates.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public sealed class Proposal
    {
        public Proposal()
        {
            Items = new List<ProposalItem>();
        }
        [XmlAttribute]
        public long ProposalID { get; set; }
        [XmlAttribute]
        public string ProposalName { get; set; }
        [XmlAttribute]
        public long ProjectID { get; set; }
        [XmlAttribute]
        public long VersionID { get; set; }
        [XmlAttribute]
        public long BasedOnID { get; set; }
        [XmlAttribute]
        public double PercentageDiscount { get; set; }
        [XmlAttribute]
        public bool Synced { get; set; }

        [XmlArray]
        public List<ProposalItem> Items { get; set; }

        /// <summary>
        /// Pipe-separated summary; string.Format uses the current culture, so a discount of 12.5
        /// can print as 12,5 under cultures with a comma decimal separator.
        /// </summary>
        public override string ToString()
        {
            return string.Format("ProjectID: {0}|VersionID: {1}|ProposalID: {2}|Name: {3}|Discount: {4}",
                ProjectID,
                VersionID,
                ProposalID,
                ProposalName,
                PercentageDiscount);
        }

        
        /// <summary>
        /// Any listed name is read from the reader without further checks, so availableColumns must
        /// match the reader's columns. Synced is set to true for every row, whatever the data
        /// holds.
        /// </summary>
        public static Proposal Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            Proposal proposal = new Proposal();
            if (availableColumns.Contains("ProposalID"))
            {
                proposal.ProposalID = Utility.ConvertNull(reader["ProposalID"], 0L);
            }
            if (availableColumns.Contains("ProjectID"))
            {
                proposal.ProjectID = Utility.ConvertNull(reader["ProjectID"], 0L);
            }
            if (availableColumns.Contains("VersionID"))
            {
                proposal.VersionID = Utility.ConvertNull(reader["VersionID"], 0L);
            }
            if (availableColumns.Contains("BasedOnID"))
            {
                proposal.BasedOnID = Utility.ConvertNull(reader["BasedOnID"], 0L);
            }
            if (availableColumns.Contains("ProposalName"))
            {
                proposal.ProposalName = Utility.ConvertNull(reader["ProposalName"], string.Empty);
            }
            if (availableColumns.Contains("PercentageDiscount"))
            {
                proposal.PercentageDiscount = Utility.ConvertNull(reader["PercentageDiscount"], 0.0);
            }
            proposal.Synced = true;
            return proposal;
        }
    }
}
