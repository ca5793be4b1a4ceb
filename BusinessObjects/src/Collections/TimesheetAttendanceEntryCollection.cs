/*
 * Filters attendance entries by the calendar date of their start time and picks one entry from
 * that day by its position.
 */
using System;
using System.Collections.Generic;

namespace BusinessObjects.Collections
{
    [Serializable]
    public class TimesheetAttendanceEntryCollection : List<TimesheetAttendanceEntry>
    {
        public TimesheetAttendanceEntryCollection GetDateEntries(DateTime date)
        {
            TimesheetAttendanceEntryCollection entries = new TimesheetAttendanceEntryCollection();
            foreach (TimesheetAttendanceEntry entry in this)
            {
                // Only StartDateTime is compared, so an entry that runs past midnight belongs to
                // the day it started.
                if (entry.StartDateTime.Date == date.Date)
                    entries.Add(entry);
            }
            return entries;
        }

        public TimesheetAttendanceEntry GetEntry(DateTime date, int index)
        {
            TimesheetAttendanceEntryCollection entries = this.GetDateEntries(date);
            // An index at or past the day's entry count returns null.
            if (entries.Count > index)
                return entries[index];
            else
                return null;
        }

    
    }
}
