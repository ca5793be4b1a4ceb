using System;
using System.Collections.Generic;
using BusinessObjects;
using BusinessObjects.Collections;

namespace BusinessLogicLayer
{
    /// <summary>
    /// A full record of the three main tables of a timesheet.
    /// </summary>
    [Serializable]
    public class FullTimesheet
    {
        // The main fields of the object: 
        private Timesheet timesheet;
        private TimesheetAttendanceEntryCollection timesheetAttendanceEntries;
        private TimesheetActivityEntryCollection timesheetActivityEntries;

        /// <summary>
        /// Initalise a full timesheet with a timesheet, attendance entries and activity entries
        /// </summary>
        public FullTimesheet(Timesheet timesheet, TimesheetAttendanceEntryCollection timesheetAttendanceEntries, TimesheetActivityEntryCollection timesheetActivityEntries)
        {
            // The collections are stored by reference as passed in. Null is accepted here, and the
            // count members and GetInOutsInDay treat a null collection as empty.
            this.timesheet = timesheet;
            this.timesheetAttendanceEntries = timesheetAttendanceEntries;
            this.timesheetActivityEntries = timesheetActivityEntries;
        }

        /// <summary>
        /// Create a new object using the user's id and the date
        /// </summary>
        /// <param name="userId">the user's id</param>
        /// <param name="weekEndDate">the when the timesheets week ended</param>
        public FullTimesheet(long userId, DateTime weekEndDate)
        {
            // Starts with both entry collections empty, so every count begins at zero.
            timesheet = new Timesheet(userId, weekEndDate);
            timesheetAttendanceEntries = new TimesheetAttendanceEntryCollection();
            timesheetActivityEntries = new TimesheetActivityEntryCollection();
        }

        /// <summary>
        /// Get the timesheet
        /// </summary>
        public Timesheet TimeSheet
        {
            get { return timesheet; }
        }

        /// <summary>
        /// Get the time sheets values
        /// </summary>
        public TimesheetAttendanceEntryCollection TimesheetAttendanceEntries
        {
            get { return timesheetAttendanceEntries; }
        }

        /// <summary>
        /// Get the timesheets activities
        /// </summary>
        public TimesheetActivityEntryCollection TimesheetActivityEntries
        {
            get { return timesheetActivityEntries; }
        }

        /// <summary>
        /// Gets the Maximum no of times logged in any day.
        /// </summary>
        public int MaxInOutsInDay
        {
            get
            {
                // Counts attendance entries per calendar day of their start time, ignoring the
                // time of day. For example, entries at Monday 09:00, Monday 13:30 and Tuesday
                // 08:00 give 2. With no entries the result is 0.
                Dictionary<DateTime, int> days = new Dictionary<DateTime, int>();
                int res = 0;
                //sum the days
                if (timesheetAttendanceEntries != null)
                {
                    foreach (TimesheetAttendanceEntry ent in timesheetAttendanceEntries)
                    {
                        if (days.ContainsKey(ent.StartDateTime.Date))
                        {
                            days[ent.StartDateTime.Date] += 1;
                            if ((days[ent.StartDateTime.Date] > res))
                            {
                                res = days[ent.StartDateTime.Date];
                            }
                        }
                        else
                        {
                            days.Add(ent.StartDateTime.Date, 1);
                            // A newly added day has a count of 1, so any non-empty collection
                            // yields at least 1.
                            if ((days[ent.StartDateTime.Date] > res))
                            {
                                res = days[ent.StartDateTime.Date];
                            }
                        }
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Get the maximum amount of activies any day.
        /// </summary>
        public int MaxActivitiesInDay
        {
            get
            {
                // Same per-day maximum as MaxInOutsInDay, but keyed on each activity entry's Date
                // with its time part dropped.
                Dictionary<DateTime, int> days = new Dictionary<DateTime, int>();
                int res = 0;
                //sum the days
                if (timesheetActivityEntries != null)
                {
                    foreach (TimesheetActivityEntry ent in timesheetActivityEntries)
                    {
                        // check if there if the date values exsits
                        if (days.ContainsKey(ent.Date.Date))
                        {
                            // increment the amount of days.
                            days[ent.Date.Date] += 1;
                            if ((days[ent.Date.Date] > res))
                            {
                                res = days[ent.Date.Date];
                            }
                        }
                        else
                        {
                            // add the new value.
                            days.Add(ent.Date.Date, 1);
                            if ((days[ent.Date.Date] > res))
                            {
                                res = days[ent.Date.Date];
                            }
                        }
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Get the total amount of activities
        /// </summary>
        public int TotalActivityRows
        {
            get
            {
                // create a temp list of all the activitiy Ids
                List<long> ids = new List<long>();
                
                //sum the rows
                if (timesheetActivityEntries != null)
                {
                    // Counts distinct ActivityId values across all days, so one activity logged on
                    // several days is a single row. For example, ids 4, 9, 4 give 2.
                    foreach (TimesheetActivityEntry ent in timesheetActivityEntries)
                    {
                        // if any Ids don't exist force add to the collection
                        if (!ids.Contains(ent.ActivityId))
                        {
                            ids.Add(ent.ActivityId);
                        }
                    }
                }
                return ids.Count;
            }
        }

        /// <summary>
        /// Gets the start date
        /// </summary>
        public DateTime StartDate
        {
            // The week is the seven days ending on WeekEndDate inclusive, so it starts six days
            // earlier. A week ending on a Sunday starts on the Monday. The time part is dropped
            // first.
            get { return timesheet.WeekEndDate.Date.AddDays(-6); }
        }

        /// <summary>
        /// Get the number of ins outs in a given day
        /// </summary>
        public int GetInOutsInDay(DateTime date)
        {
            int count = 0;
            if (timesheetAttendanceEntries != null)
            {
                foreach (TimesheetAttendanceEntry ent in timesheetAttendanceEntries)
                {
                    if (ent.StartDateTime.Date == date.Date)
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Get the attendence entry in a given date
        /// </summary>
        public TimesheetAttendanceEntry GetTimesheetAttendanceEntry(DateTime date, int sequenceIndex)
        {
            // sequenceIndex is a zero-based position among that day's entries ordered by start
            // time. For example, with starts at 13:00 and 09:00, index 0 returns the 09:00 entry.
            List<DateTime> dateTimes = new List<DateTime>();
            
            foreach (TimesheetAttendanceEntry ent in timesheetAttendanceEntries)
            {
                if (ent.StartDateTime.Date == date.Date)
                {
                    dateTimes.Add(ent.StartDateTime);
                }
            }
            
            // sort the records
            if ((dateTimes.Count - 1) >= sequenceIndex)
            {
                // Sorting only happens once the index is known to fall within that day's entries.
                // Otherwise null is returned.
                dateTimes.Sort();
                
                // find the entry with that start time
                foreach (TimesheetAttendanceEntry entry in timesheetAttendanceEntries)
                {
                    // Compares the full start date and time, which picks out the entry at the
                    // sorted position.
                    if (entry.StartDateTime == dateTimes[sequenceIndex])
                    {
                        return entry;
                    }
                }
            }

            return null;
        }
    }
}
