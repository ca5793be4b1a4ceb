/*
 * Splits a list of timesheets into fixed-size pages numbered from 1, so they can be shown one page
 * at a time.
 */
using System;
using System.Collections.Generic;

namespace BusinessObjects.Collections
{
    /// <summary>
    /// Collection of Timesheet objects
    /// </summary>
    [Serializable]
    public class TimesheetCollection : List<Timesheet>
    {
        public int GetTotalPages(int pageSize)
        {
            if (pageSize <= 0)
                throw new ArgumentOutOfRangeException("pageSize");
            // Rounds up. For example, 25 items with pageSize 10 give 2 full pages plus 1 for the
            // remainder, 3 in total; an empty list gives 0.
            int pages = Count / pageSize;
            if (Count % pageSize > 0)
                pages++;

            return pages;
        }
        public TimesheetCollection GetPage(int pageSize, int pageNumber)
        {
            if (pageSize <= 0)
                throw new ArgumentOutOfRangeException("pageSize");
            if (pageNumber <= 0)
                throw new ArgumentOutOfRangeException("pageNumber");
            TimesheetCollection page = new TimesheetCollection();
            // A page that starts past the end yields an empty collection. Otherwise copying stops
            // at the end of the list, so page 3 of 25 items with size 10 holds items 20 to 24.
            if (Count > pageSize * (pageNumber - 1))
                for (int i = 0; i < pageSize; i++)
                {
                    int index = pageSize * (pageNumber - 1) + i;
                    if (Count <= index)
                        break;
                    page.Add(this[index]);
                }
            return page;
        }
    }
}
