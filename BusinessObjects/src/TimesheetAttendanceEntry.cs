/*
 * Records one attendance span with a start and an end time. The ids and the creation time are
 * fixed at construction, while the start and end stay writable.
 */
using System;

namespace BusinessObjects
{
    [Serializable]
    public class TimesheetAttendanceEntry
    {
        public readonly long TimesheetAttendanceEntryId;
        public readonly long TimesheetId;
        public readonly DateTime CreationDateTime;

        /// <summary>
        /// Unlike TimesheetActivityEntry.Date, the full time of day is kept here, and nothing
        /// checks that the end comes after the start.
        /// </summary>
        private DateTime startDateTime;
        public DateTime StartDateTime
        {
            get { return startDateTime; }
            set { startDateTime = value; }
        }

        private DateTime endDateTime;
        public DateTime EndDateTime
        {
            get { return endDateTime; }
            set { endDateTime = value; }
        }
        public TimesheetAttendanceEntry(long timesheetAttendanceEntryId, long timesheetId, DateTime startDateTime, DateTime endDateTime, DateTime creationDateTime)
        {
            TimesheetAttendanceEntryId = timesheetAttendanceEntryId;
            TimesheetId = timesheetId;
            StartDateTime = startDateTime;
            EndDateTime = endDateTime;
            CreationDateTime = creationDateTime;            
        }

        /// <summary>
        /// Sets only the span; the ids stay 0 and CreationDateTime stays DateTime.MinValue.
        /// </summary>
        public TimesheetAttendanceEntry(DateTime startDateTime, DateTime endDateTime)
        {

            StartDateTime = startDateTime;
            EndDateTime = endDateTime;      
        }

    }
}
