/*
 * Adds lookups that treat a list of activity entries as a grid. Each distinct ActivityId is one
 * row, ordered by where that id first appears in the list, and each calendar date is one column.
 * Every lookup rebuilds its result by scanning the whole list, so nothing is cached and results
 * follow later changes to the list.
 */
using BusinessObjects.Collections;
using System;
using System.Collections.Generic;

namespace BusinessObjects.Collections
{
    [Serializable]
    public class TimesheetActivityEntryCollection : List<TimesheetActivityEntry>
    {
        /// <summary>
        /// Compares only the date parts, so time of day is ignored. Returns an empty collection,
        /// not null, when nothing matches.
        /// </summary>
        public TimesheetActivityEntryCollection GetDateEntries(DateTime date)
        {
            TimesheetActivityEntryCollection entries = new TimesheetActivityEntryCollection();
            foreach (TimesheetActivityEntry entry in this)
            {
                if (entry.Date.Date == date.Date)
                    entries.Add(entry);
            }
            return entries;
        }
        /// <summary>
        /// Collects the distinct ActivityIds in first-seen order, then returns every entry for the
        /// id at the given row. For example, ids 7, 3, 7, 9 give rows [7, 3, 9], so index 1 returns
        /// all entries with ActivityId 3. An index at or past the row count gives an empty
        /// collection.
        /// </summary>
        public TimesheetActivityEntryCollection GetRowIndexEntries(int index)
        {
            TimesheetActivityEntryCollection entries = new TimesheetActivityEntryCollection();
            List<long> activityIds = new List<long>();
            foreach (TimesheetActivityEntry entry in this)
            {
                if (!activityIds.Contains(entry.ActivityId))
                    activityIds.Add(entry.ActivityId);
            }

            if (activityIds.Count > index)
            {
                foreach (TimesheetActivityEntry entry in this)
                {
                    if (entry.ActivityId == activityIds[index])
                        entries.Add(entry);
                }
            }
            return entries;
        }
        /// <summary>
        /// Here the index is a position among that date's entries in list order, not a row number.
        /// An index at or past their count returns null.
        /// </summary>
        public TimesheetActivityEntry GetEntry(DateTime date, int index)
        {
            TimesheetActivityEntryCollection entries = this.GetDateEntries(date);
            if (entries.Count > index)
                return entries[index];
            else
                return null;
        }

        public TimesheetActivityEntry GetEntry(DateTime date, long activityId)
        {
            TimesheetActivityEntryCollection entries = this.GetDateEntries(date);
            foreach (TimesheetActivityEntry entry in entries)
            {
                if (entry.ActivityId == activityId)
                    return entry;
            }
            return null;
        }

        /// <summary>
        /// Uses the same first-seen row order as GetRowIndexEntries, but it indexes the list
        /// directly, so an out-of-range index throws instead of giving an empty result.
        /// </summary>
        public long GetActivityId(int index)
        {
            List<long> activityIds = new List<long>();
            foreach (TimesheetActivityEntry entry in this)
            {
                if (!activityIds.Contains(entry.ActivityId))
                    activityIds.Add(entry.ActivityId);
            }
            return activityIds[index];
        }
    }
}
