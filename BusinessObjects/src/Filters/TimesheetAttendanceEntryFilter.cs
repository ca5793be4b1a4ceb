/*
 * Optional criteria for selecting attendance entries by timesheet and by a start and end time,
 * each nullable so it can be left unset.
 */
using System;
namespace BusinessObjects.Filters
{
    public class TimesheetAttendanceEntryFilter
    {
        #region Public Proeprties

        private long? timesheetId;
        public long? TimesheetId
        {
            get { return timesheetId; }
            set { timesheetId = value; }
        }
        /// <summary>
        /// Nothing here requires start to come before end.
        /// </summary>
        private DateTime? startDateTime;
        public DateTime? StartDateTime
        {
            get { return startDateTime; }
            set { startDateTime = value; }
        }

        private DateTime? endDateTime;
        public DateTime? EndDateTime
        {
            get { return endDateTime; }
            set { endDateTime = value; }
        }
        #endregion
    }
}
