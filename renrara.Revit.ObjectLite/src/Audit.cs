using System;

namespace renrara.Revit.ObjectLite {
    /// <summary>
    /// One logged event: when it happened, a free-text note and a user ID.
    /// </summary>
    public class Audit {
        /// <summary>
        /// The date and time of the Event being logged
        /// </summary>
        public DateTime AuditDate { get; set; }
        public string AuditNote { get; set; }
        public long UserID { get; set; }
    }
}
