/*
 * Optional criteria for selecting timesheets. They cover a record cap, the owning user, the
 * approver, the organisation, the status, the user who last changed the status, and a time window.
 * Every property is nullable, so a filter made with the parameterless constructor has none of them
 * set.
 */
using System;

namespace BusinessObjects.Filters
{
    public class TimesheetFilter
    {
        /// <summary>
        /// A nullable cap on the number of records; the class sets no default and does not reject
        /// zero or negative values.
        /// </summary>
        private long? maxRecords;
        public long? MaxRecords
        {
            get { return maxRecords; }
            set { maxRecords = value; }
        }
        private long? userId;
        public long? UserId
        {
            get { return userId; }
            set { userId = value; }
        }
        private long? approverUserId;
        public long? ApproverUserId
        {
            get { return approverUserId; }
            set { approverUserId = value; }
        }
        private int? organisationId;
        public int? OrganisationId
        {
            get { return organisationId; }
            set { organisationId = value; }
        }
        /// <summary>
        /// Uses short to match TimesheetStatus.TimesheetStatusId and Timesheet.TimesheetStatusId.
        /// </summary>
        private short? timesheetStatusId;
        public short? TimesheetStatusId
        {
            get { return timesheetStatusId; }
            set { timesheetStatusId = value; }
        }
        private long? statusChangerUserId;
        public long? StatusChangerUserId
        {
            get { return statusChangerUserId; }
            set { statusChangerUserId = value; }
        }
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
        public TimesheetFilter()
        {
        }
    }
}
