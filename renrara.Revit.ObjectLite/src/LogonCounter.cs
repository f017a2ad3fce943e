/*
 * Holds a per-machine logon record made of a machine identifier, a date and an attempt count,
 * which XML serialization writes as attributes. A static Extract builds one record from the
 * current row of a data reader.
 */
using System;
using System.Data;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite
{
    [Serializable()]
    public class LogonCounter
    {
        #region Properties

        #region MachineIdentifier
        /// <summary>
        /// Gets or sets the MachineIdentifier.
        /// </summary>
        /// <value>The MachineIdentifier.</value>
        [XmlAttribute()]
        public string MachineIdentifier { get; set; }
        #endregion

        #region LogonDate
        /// <summary>
        /// Gets or sets the LogonDate.
        /// </summary>
        /// <value>The LogonDate.</value>
        [XmlAttribute()]
        public DateTime LogonDate { get; set; }
        #endregion

        #region Attempts
        /// <summary>
        /// Gets or sets the Attempts.
        /// </summary>
        /// <value>The Attempts.</value>
        [XmlAttribute()]
        public int Attempts { get; set; }
        #endregion

        #endregion Properties

        #region Extract
        /// <summary>
        /// Starts from a fresh instance and copies only the columns the reader exposes. A query
        /// that omits a column leaves that property at its CLR default: null for MachineIdentifier,
        /// DateTime.MinValue for LogonDate and 0 for Attempts.
        /// </summary>
        public static renrara.Revit.ObjectLite.LogonCounter Extract(IDataReader reader)
        {
            LogonCounter o = new LogonCounter();

            if (Helper.HasColumn(reader, "MachineIdentifier"))
            {
                o.MachineIdentifier = Helper.ConvertNull<string>(reader["MachineIdentifier"], string.Empty);
            }

            if (Helper.HasColumn(reader, "LogonDate"))
            {
                // The second argument given to ConvertNull is today's date at midnight, computed
                // each time this line runs rather than fixed once.
                o.LogonDate = Helper.ConvertNull<DateTime>(reader["LogonDate"], DateTime.Now.Date);
            }

            if (Helper.HasColumn(reader, "Attempts"))
            {
                o.Attempts = Helper.ConvertNull<int>(reader["Attempts"], 0);
            }

            return o;
        }
        #endregion
    }
}
