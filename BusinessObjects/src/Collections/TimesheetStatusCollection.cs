using BusinessObjects.Collections;
using System.Collections.Generic;

namespace BusinessObjects.Collections
{
    /// <summary>
    /// Collection of TimesheetStatus objects
    /// </summary>
    public class TimesheetStatusCollection : List<TimesheetStatus>
    {
        #region Public Methods

        /// <summary>
        /// This method returns a status.
        /// </summary>
        /// <param name="timesheetStatusId">Id of the status we want to get</param>
        public TimesheetStatus GetById(short timesheetStatusId)
        {
            // Linear scan that returns the first match when ids repeat, and null when none is
            // found.
            foreach (TimesheetStatus status in this)
                if (status.TimesheetStatusId == timesheetStatusId)
                    return status;
            return null;
        }

        /// <summary>
        /// This method removes a TimesheetStatus.
        /// </summary>
        /// <param name="timesheetStatusId">Id of the status we want to Remove</param>
        public void RemoveById(short timesheetStatusId)
        {
            // Removes only the first match and returns at once, so the index shifting left after
            // RemoveAt never skips an element.
            for (int i = 0; i < Count; ++i)
            {
                TimesheetStatus status = this[i];
                if (status.TimesheetStatusId == timesheetStatusId)
                {
                    this.RemoveAt(i);
                    return;
                }
            }
        }

        #endregion
    }
}
