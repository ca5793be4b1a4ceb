/*
 * Weeks run Saturday to Friday: for a Wednesday, GetWeekStart steps back to the previous Saturday
 * and GetWeekEnd forward to the next Friday, a date already on that day is returned unchanged, and
 * both drop the time of day.
 */
using System;

namespace TimesheetWebApplication.App_Code
{
    public static class Utilities
    {
        public static DateTime GetWeekStart(DateTime date)
        {
            while (date.DayOfWeek != DayOfWeek.Saturday)
            {
                date = date.AddDays(-1);
            }

            return date.Date;
        }

        public static DateTime GetWeekEnd(DateTime date)
        {
            while (date.DayOfWeek != DayOfWeek.Friday)
            {
                date = date.AddDays(1);
            }

            return date.Date;
        }
    }
}
