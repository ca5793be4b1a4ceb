/*
 * Holds one timesheet as readonly fields, so every value is fixed once a constructor finishes. The
 * three constructors fill different subsets. The full one sets every field, while the two shorter
 * ones set only the user and the week end date, plus the id in one case.
 */
using System;

namespace BusinessObjects
{
    [Serializable]
    public class Timesheet
    {
        public readonly long TimesheetId;
        public readonly long UserId;
        public readonly short TimesheetStatusId;
        public readonly long StatusChangerUserId;
        public readonly DateTime WeekEndDate;
        public readonly string StatusChangeDescription;
        public readonly DateTime CreationDateTime;
        public readonly DateTime StatusChangeDateTime;
        public Timesheet(long timesheetId, long userId, short timesheetStatusId, long statusChangerUserId, DateTime weekEndDate, string statusChangeDescription, DateTime creationDateTime, DateTime statusChangeDateTime)
        {
            TimesheetId = timesheetId;
            UserId = userId;
            TimesheetStatusId = timesheetStatusId;
            StatusChangerUserId = statusChangerUserId;
            WeekEndDate = weekEndDate;
            StatusChangeDescription = statusChangeDescription;
            CreationDateTime = creationDateTime;
            StatusChangeDateTime = statusChangeDateTime;
        }

        /// <summary>
        /// Fields this constructor skips keep their defaults. The ids and the status become 0, the
        /// description becomes null, and the timestamps become DateTime.MinValue.
        /// </summary>
        public Timesheet(long userId, DateTime weekEndDate)
        {
            UserId = userId;
            WeekEndDate = weekEndDate;
        }
        /// <summary>
        /// This also leaves the status, the status changer, the description and both timestamps at
        /// their defaults.
        /// </summary>
        public Timesheet(long timesheetId, long userId, DateTime weekEndDate)
        {
            TimesheetId = timesheetId;
            UserId = userId;
            WeekEndDate = weekEndDate;
        }
    }
}
