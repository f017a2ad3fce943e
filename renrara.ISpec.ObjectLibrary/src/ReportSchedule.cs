/*
 * Holds a scheduled report's recurrence, target filters and delivery address, plus a list of
 * ReportScheduleHistory entries recording send attempts, and builds both from IDataReader rows.
 * ExtractReportSchedule reads the schedule columns of the current row. When that row also carries
 * a Sent column, it reads a history entry from the same row through ExtractReportScheduleHistory.
 * The public methods work over History: the latest entry by SentDateTime, whether any entry falls
 * on today, and a new entry stamped with the current time for this schedule. ReportID is inherited
 * from Report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using renrara.ISpec.ObjectLibrary.Interfaces;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable()]
    public class ReportSchedule : Report
    {
        #region Constructors
        /// <summary>
        /// History starts as an empty list, so the history methods and XML serialization see a list
        /// rather than null on a new schedule.
        /// </summary>
        public ReportSchedule()
        {
            History = new List<ReportScheduleHistory>();
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// ScheduleID [ScheduleID] INT
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public int ScheduleID { get; set; }
        /// <summary>
        /// FrequencyID [FrequencyID] TINYINT
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public byte FrequencyID { get; set; }
        /// <summary>
        /// CountryID [CountryID] INT
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public Int32 CountryID { get; set; }
        /// <summary>
        /// RegionID [RegionID] INT
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public Int32 RegionID { get; set; }
        /// <summary>
        /// UserID [UserID]
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public String UserID { get; set; }
        /// <summary>
        /// ProjectStatusID [ProjectStatusID] VARCHAR(15)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public String ProjectStatusID { get; set; }
        /// <summary>
        /// ReportLabel [ReportLabel] NVARCHAR(50)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public String ReportLabel { get; set; }
        /// <summary>
        /// Interval [Interval] INT
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public Int32 Interval { get; set; }
        /// <summary>
        /// ByMonthDay [ByMonthDay] TINYINT
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public byte ByMonthDay { get; set; }
        /// <summary>
        /// ByDay [ByDay] VARCHAR(10)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public String ByDay { get; set; }
        /// <summary>
        /// WeekOfMonth [WeekOfMonth] NVARCHAR(10)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public String WeekOfMonth { get; set; }
        /// <summary>
        /// EmailAddress [EmailAddress] VARCHAR(1024)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public String EmailAddress { get; set; }
        /// <summary>
        /// Country [CountryID]
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public Country Country { get; set; }
        /// <summary>
        /// Region [RegionID]
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public Region Region { get; set; }
        /// <summary>
        /// User [UserID]
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public ISpecUser User { get; set; }
        /// <summary>
        /// ProjectStatus [ProjectStatusID]
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public ProjectStatus ProjectStatus { get; set; }
        /// <summary>
        /// Serialized as a nested array element. ExtractReportSchedule replaces this list with a
        /// one-entry list when the row holds history columns; otherwise the empty list from the
        /// constructor remains.
        /// </summary>
        [System.Xml.Serialization.XmlArray()]
        public List<ReportScheduleHistory> History { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns null when History is null or empty. Otherwise it sorts by SentDateTime, newest
        /// first, and takes the first entry. OrderByDescending is stable, so of two entries with
        /// the same time the one earlier in the list wins. Failed attempts count too, since the
        /// Sent flag is not checked.
        /// </summary>
        public ReportScheduleHistory GetLastReportScheduleHistory()
        {
            if (History != null)
            {
                if (History.Count == 0)
                    return null;

                return History.OrderByDescending(rsh => rsh.SentDateTime).First();
            }

            return null;
        }

        /// <summary>
        /// Builds an entry but does not store it; the caller adds it to History or saves it.
        /// SentDateTime is DateTime.Now in local time, which ReportSentToday compares against
        /// DateTime.Today.
        /// </summary>
        public ReportScheduleHistory CreateHistoryEntry(bool sent = true, string errorNote = "")
        {
            return new ReportScheduleHistory { ScheduleID = ScheduleID, ReportID = ReportID, SentDateTime = DateTime.Now, Sent = sent, ErrorNote = errorNote };
        }

        /// <summary>
        /// True when any History entry's SentDateTime falls on today's local date, whatever its
        /// Sent flag. E.g. an entry at 09:15 today with Sent false still gives true. Returns false
        /// for a null list.
        /// </summary>
        public Boolean ReportSentToday()
        {
            if (History != null)
                return History.Find(rsh => rsh.SentDateTime.Date == DateTime.Today.Date) != null;
            else
                return false;
        }
        #endregion

        #region Overrides
        public override string ToString()
        {
            // FrequencyID 1 labels the interval as weeks, 2 or 3 as months, and any other value
            // gets no label. E.g. FrequencyID 2, ByDay "MO", Interval 1 and ByMonthDay 0 give
            // "Frequency: 2 - ByDay: MO - Month: 1 - ByMonthDay: 0 - WeekOfMonth: ".
            String period = (this.FrequencyID == 1) ? "Week: " : ((this.FrequencyID == 2 || this.FrequencyID == 3) ? "Month: " : "");
            return String.Format("Frequency: {0} - ByDay: {1} - {2}{3} - ByMonthDay: {4} - WeekOfMonth: {5}",
                this.FrequencyID,
                this.ByDay,
                period,
                this.Interval,
                this.ByMonthDay,
                this.WeekOfMonth);
        }
        #endregion

        #region Extractors
        /// <summary>
        /// Reads the current row; columns absent from it leave the constructor defaults. Fallbacks
        /// for present columns differ per field: FrequencyID 1, CountryID and RegionID -1, other
        /// numbers 0, and strings String.Empty. Any exception yields null rather than a partial
        /// schedule.
        /// </summary>
        public static ReportSchedule ExtractReportSchedule(IDataReader reader)
        {
            try
            {
                ReportSchedule rs = new ReportSchedule();

                if (Utility.HasColumn(reader, "ScheduleID")) rs.ScheduleID = Utility.ConvertNull(reader["ScheduleID"], 0);
                if (Utility.HasColumn(reader, "ReportID")) rs.ReportID = Utility.ConvertNull<byte>(reader["ReportID"], 0);
                if (Utility.HasColumn(reader, "FrequencyID")) rs.FrequencyID = Utility.ConvertNull<byte>(reader["FrequencyID"], 1);
                if (Utility.HasColumn(reader, "CountryID")) rs.CountryID = Utility.ConvertNull(reader["CountryID"], -1);
                if (Utility.HasColumn(reader, "RegionID")) rs.RegionID = Utility.ConvertNull(reader["RegionID"], -1);
                if (Utility.HasColumn(reader, "UserID")) rs.UserID = Utility.ConvertNull(reader["UserID"], String.Empty);
                if (Utility.HasColumn(reader, "ProjectStatusID")) rs.ProjectStatusID = Utility.ConvertNull(reader["ProjectStatusID"], String.Empty);
                if (Utility.HasColumn(reader, "ReportLabel")) rs.ReportLabel = Utility.ConvertNull(reader["ReportLabel"], String.Empty);
                if (Utility.HasColumn(reader, "Interval")) rs.Interval = Utility.ConvertNull(reader["Interval"], 0);
                if (Utility.HasColumn(reader, "ByMonthDay")) rs.ByMonthDay = Utility.ConvertNull<byte>(reader["ByMonthDay"], 0);
                if (Utility.HasColumn(reader, "ByDay")) rs.ByDay = Utility.ConvertNull(reader["ByDay"], String.Empty);
                if (Utility.HasColumn(reader, "WeekOfMonth")) rs.WeekOfMonth = Utility.ConvertNull(reader["WeekOfMonth"], String.Empty);
                if (Utility.HasColumn(reader, "EmailAddress")) rs.EmailAddress = Utility.ConvertNull(reader["EmailAddress"], String.Empty);

                // A Sent column marks a joined history row. The entry is read from this same row,
                // so it shares the ScheduleID and ReportID columns with the schedule.
                if (Utility.HasColumn(reader, "Sent"))
                {
                    ReportScheduleHistory historyEntry = ReportScheduleHistory.ExtractReportScheduleHistory(reader);
                    if (historyEntry != null)
                    {
                        // A fresh list holds only this row's entry, so each row yields its own
                        // schedule object with one entry.
                        rs.History = new List<ReportScheduleHistory>();
                        rs.History.Add(historyEntry);
                    }
                }

                return rs;
            }
            catch { return null; }
        }
        #endregion
    }

    /// <summary>
    /// One send attempt of a schedule, either built by CreateHistoryEntry or read from a row.
    /// </summary>
    [Serializable()]
    public class ReportScheduleHistory
    {
        /// <summary>
        /// ScheduleID [ScheduleID] INT
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public int ScheduleID { get; set; }
        /// <summary>
        /// ReportID [ReportID] INT
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public int ReportID { get; set; }
        /// <summary>
        /// SentDateTime [SentDateTime] DATE
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public DateTime SentDateTime { get; set; }
        /// <summary>
        /// Sent [Sent] BIT
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public bool Sent { get; set; }
        /// <summary>
        /// ErrorNote [ErrorNote] VARCHAR(1024)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public String ErrorNote { get; set; }

        #region Extractors
        /// <summary>
        /// Reads the current row. A present but null SentDateTime becomes DateTime.MinValue, which
        /// sorts last in GetLastReportScheduleHistory. Returns null on any exception, which
        /// ExtractReportSchedule treats as no history.
        /// </summary>
        public static ReportScheduleHistory ExtractReportScheduleHistory(IDataReader reader)
        {
            try
            {
                ReportScheduleHistory rsh = new ReportScheduleHistory();

                if (Utility.HasColumn(reader, "ScheduleID")) rsh.ScheduleID = Utility.ConvertNull(reader["ScheduleID"], 0);
                if (Utility.HasColumn(reader, "ReportID")) rsh.ReportID = Utility.ConvertNull<byte>(reader["ReportID"], 0);
                if (Utility.HasColumn(reader, "Sent")) rsh.Sent = Utility.ConvertNull(reader["Sent"], false);
                if (Utility.HasColumn(reader, "SentDateTime")) rsh.SentDateTime = Utility.ConvertNull(reader["SentDateTime"], DateTime.MinValue);
                if (Utility.HasColumn(reader, "ErrorNote")) rsh.ErrorNote = Utility.ConvertNull(reader["ErrorNote"], String.Empty);

                return rsh;
            }
            catch { return null; }
        }
        #endregion
    }
}
