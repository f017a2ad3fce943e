using System;
using System.Data;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite
{
    /// <summary>
    /// Represents a structured object for the SPECIALINSTRUCTIONS table
    /// </summary>
    [Serializable]
    public class SpecialInstruction
    {
        /// <summary>
        /// Parameterless constructor because we're serializing this object as something to
        /// pass around.
        /// </summary>
        public SpecialInstruction()
        { }
        
        /// <summary>
        /// Unique identifier for this Special Instruction.
        /// </summary>
        [XmlAttribute]
        public long SIID { get; set; }

        /// <summary>
        /// Set of instructions (each line item is an array entry).
        /// </summary>
        [XmlArray]
        public string[] Instructions { get; set; }

        /// <summary>
        /// Indicates if these instructions are user specific.
        /// </summary>
        [XmlAttribute]
        public bool IsUserSpecific { get; set; }

        /// <summary>
        /// Indicates if these instructions are version specific.
        /// </summary>
        [XmlAttribute]
        public bool IsVersionSpecific { get; set; }

        /// <summary>
        /// The date/time these special instructions are effective from, which is
        /// at the start of the day.
        /// </summary>
        [XmlAttribute]
        public DateTime EffectiveStart { get; set; } = DateTime.MinValue;

        /// <summary>
        /// If IsUserSpecific == true, then this represents the User ID to match to.
        /// </summary>
        [XmlAttribute]
        public long UserID { get; set; }

        /// <summary>
        /// If IsVersionSpecific == true, then this represents the text-version to match to.
        /// </summary>
        [XmlAttribute]
        public string VersionNumber { get; set; } = string.Empty;

        /// <summary>
        /// Indicates if this instruction is active or not.
        /// </summary>
        [XmlAttribute]
        public bool IsActive { get; set; } = true;

        /// <summary>
        /// When was this instruction created.
        /// </summary>
        [XmlAttribute]
        public DateTime CreateDate { get; set; } = DateTime.MinValue;

        /// <summary>
        /// If the instruction is specific to a Revit version, it is recorded here.
        /// </summary>
        [XmlAttribute]
        public string RevitVersion { get; set; } = string.Empty;

        /// <summary>
        /// Extract SIID, Instructions, IsUserSpecific, IsVersionSpecific, UserID, VersionID, 
        /// EffectiveStart from the data reader.
        /// </summary>
        /// <param name="reader">DataReader containing an SPECIALINSTRUCTION record.</param>
        /// <returns>Structured object containing the current records information.</returns>
        public static SpecialInstruction Extract(IDataReader reader)
        {
            // Absent columns keep the initializers: IsActive true, dates MinValue, VersionNumber
            // and RevitVersion empty. Instructions stays null when the column is absent, while an
            // empty or null value gives an empty array.
            SpecialInstruction si = new SpecialInstruction();

            if (Helper.HasColumn(reader, "SIID"))
            {
                si.SIID = Helper.ConvertNull(reader["SIID"], (long)0);
            }

            if (Helper.HasColumn(reader, "Instructions"))
            {
                string sInstructions = Helper.ConvertNull(reader["Instructions"], string.Empty);
                // Splitting on both CRLF and LF gives the same lines whichever ending was stored.
                // Blank lines are dropped, so "a\r\n\r\nb\n" gives ["a","b"]. A lone CR is not a
                // separator and stays inside its line.
                si.Instructions = sInstructions.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            }

            if (Helper.HasColumn(reader, "IsUserSpecific"))
            {
                si.IsUserSpecific = Helper.ConvertNull(reader["IsUserSpecific"], false);
            }

            if (Helper.HasColumn(reader, "IsVersionSpecific"))
            {
                si.IsVersionSpecific = Helper.ConvertNull(reader["IsVersionSpecific"], false);
            }

            if (Helper.HasColumn(reader, "EffectiveStart"))
            {
                // The value is kept as stored. Nothing here moves it to the start of the day.
                si.EffectiveStart = Helper.ConvertNull(reader["EffectiveStart"], DateTime.MinValue);
            }

            if (Helper.HasColumn(reader, "UserID"))
            {
                si.UserID = Helper.ConvertNull(reader["UserID"], (long)0);
            }

            if (Helper.HasColumn(reader, "VersionNumber"))
            {
                si.VersionNumber = Helper.ConvertNull(reader["VersionNumber"], string.Empty);
            }

            if (Helper.HasColumn(reader, "IsActive"))
            {
                // The fallback true matches the property initializer, so absent and null both read
                // as active.
                si.IsActive = Helper.ConvertNull(reader["IsActive"], true);
            }

            if (Helper.HasColumn(reader, "CreateDate"))
            {
                si.CreateDate = Helper.ConvertNull(reader["CreateDate"], DateTime.MinValue);
            }

            if (Helper.HasColumn(reader, "RevitVersion"))
            {
                si.RevitVersion = Helper.ConvertNull(reader["RevitVersion"], string.Empty);
            }

            return si;
        }
    }
}
