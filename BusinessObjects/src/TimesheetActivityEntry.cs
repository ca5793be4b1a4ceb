/*
 * Records the hours spent on one activity on one day, with every field readonly after
 * construction.
 */
using System;

namespace BusinessObjects
{
    [Serializable]
    public class TimesheetActivityEntry
    {
        public readonly long TimesheetActivityEntryId;
        public readonly long TimesheetId;
        public readonly DateTime CreationDateTime;

        public readonly long ActivityId;
        public readonly decimal Hours;
        public readonly string Description;
        public readonly DateTime Date;
        public TimesheetActivityEntry(long timesheetActivityEntryId, long timesheetId, long activityId, decimal hours, 
                                        string description, DateTime date, DateTime creationDateTime)
        {
            TimesheetActivityEntryId = timesheetActivityEntryId;
            TimesheetId = timesheetId;
            ActivityId = activityId;
            Hours = hours;
            Description = description;
            // Keeps only the date part, so the time of day is dropped and the collection's date
            // comparisons line up. For example, a 14:30 input is stored as midnight of that day.
            Date = date.Date;
            CreationDateTime = creationDateTime;            
        }

        /// <summary>
        /// Leaves TimesheetActivityEntryId, TimesheetId and CreationDateTime at their defaults of
        /// 0, 0 and DateTime.MinValue.
        /// </summary>
        public TimesheetActivityEntry(long activityId, decimal hours, 
                                        string description, DateTime date)
        {
            ActivityId = activityId;
            Hours = hours;
            Description = description;
            Date = date.Date;                    
        }        
    }
}
