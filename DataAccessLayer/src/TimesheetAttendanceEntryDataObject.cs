/*
 * Gives one shared instance through which timesheet attendance entries are added, updated, deleted
 * singly or for a whole timesheet, and queried by filter. Every method passes its arguments
 * unchanged to DataObject.DataAccessor and returns what that call returns. If the call throws, the
 * exception is first handed to DataAccessor.HandleException and then rethrown to the caller.
 */
using DataObject = DataAccessLayer.DataObject;
using System;
using BusinessObjects;
using BusinessObjects.Collections;
using BusinessObjects.Filters;

namespace DataAccessLayer
{
	public class TimesheetAttendanceEntryDataObject
	{
        /// <summary>
        /// Marked volatile so that a thread reading it outside the lock sees either null or a fully
        /// built instance, which the unlocked first check in Instance relies on.
        /// </summary>
        private static volatile TimesheetAttendanceEntryDataObject instance;
        private static object syncRoot = new Object();
 
		/// <summary>
		/// Private, so Instance is the only way to get an object of this class.
		/// </summary>
		private TimesheetAttendanceEntryDataObject() {}

        public static TimesheetAttendanceEntryDataObject Instance
        {
            get 
            {
                if (instance == null) 
                {
                    lock (syncRoot) 
                    {
                        // Checked again inside the lock because another thread may have created
                        // the instance between the first check and taking the lock; without this,
                        // two instances could be built.
                        if (instance == null) 
                            instance = new TimesheetAttendanceEntryDataObject();
                    }
                }

                return instance;
            }
        }

        public long AddTimesheetAttendanceEntry(long timesheetId, DateTime startDateTime, DateTime endDateTime)
        {
            try
            {
                return DataObject.DataAccessor.AddTimesheetAttendanceEntry(timesheetId, startDateTime, endDateTime);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                // A bare throw rethrows the same exception with its original stack trace once
                // HandleException has seen it.
                throw;
            }
        }

        public void UpdateTimesheetAttendanceEntry(TimesheetAttendanceEntry timesheetAttendanceEntry)
        {
            try
            {
                DataObject.DataAccessor.UpdateTimesheetAttendanceEntry(timesheetAttendanceEntry);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        public void DeleteTimesheetAttendanceEntry(long timesheetAttendanceEntryId)
        {
            try
            {
                DataObject.DataAccessor.DeleteTimesheetAttendanceEntry(timesheetAttendanceEntryId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Takes a timesheet id, not an entry id, and passes it to the accessor's plural delete.
        /// </summary>
        public void DeleteTimesheetAttendanceEntries(long timesheetId)
        {
            try
            {
                DataObject.DataAccessor.DeleteTimesheetAttendanceEntries(timesheetId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        public TimesheetAttendanceEntryCollection GetTimesheetAttendanceEntries(TimesheetAttendanceEntryFilter filter)
        {
            try
            {
                return DataObject.DataAccessor.GetTimesheetAttendanceEntries(filter);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }
	}
}
