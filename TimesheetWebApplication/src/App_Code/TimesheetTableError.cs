using System;
using System.Web;
using System.Web.UI.WebControls;
using BusinessObjects.Collections;
using BusinessObjects;
using BusinessLogicLayer;

namespace TimesheetWebApplication.App_Code
{
    /// <summary>
    /// One validation failure in a timesheet entry: which row kind failed, what kind of error, and
    /// optionally the day it concerns.
    /// </summary>
    public class TimesheetTableError
    {
        private RowType row;
        private ErrorType error;
        private DateTime? date;

        /// <summary>
        /// Use this form for errors not tied to a day; Date then stays null.
        /// </summary>
        public TimesheetTableError(RowType row, ErrorType error)
        {
            this.row = row;
            this.error = error;
        }

        /// <summary>
        /// Use this form for per-day errors such as IncorrectTotal; Date then holds the given day.
        /// </summary>
        public TimesheetTableError(RowType row, ErrorType error, DateTime date)
        {
            this.row = row;
            this.error = error;
            this.date = date;
        }

        public RowType Row { get { return row; } }
        public ErrorType Error { get { return error; } }
        public DateTime? Date { get { return date; } }

        /// <summary>
        /// Error kinds reported when validating a timesheet entry; each value's summary gives the
        /// rule it stands for.
        /// </summary>
        public enum ErrorType
        {
            /// <summary>
            /// The format is incorrect, for example an input
            /// is not of type integer.
            /// </summary>
            InvalidFormat,
            /// <summary>
            /// The input is not within the required range,
            /// for example negative working hours.
            /// </summary>
            IncorrectRange,
            /// <summary>
            /// The total hours does not summate up to a total
            /// of 24 hours for a day.
            /// </summary>
            IncorrectTotal,
            /// <summary>
            /// A compulsory field has not been filled out,
            /// for example an activity without an activity id.
            /// </summary>
            MissingValue,
            /// <summary>
            /// An activity exists without an activity id,
            /// with or without hours or description.
            /// </summary>
            MissingActivity,
            /// <summary>
            /// A row exist with without hours,
            /// with or without activity id or description.
            /// </summary>
            MissingHours
        }

        /// <summary>
        /// The kind of row the error belongs to: the attendance in row, the attendance out row, or
        /// an activity row.
        /// </summary>
        public enum RowType
        {
            AttendanceIn,
            AttendanceOut,
            Activity
        }
    }
}
