using System;
using dataAccessLayer = DataAccessLayer;
using businessObjects = BusinessObjects;

namespace DataAccessLayer
{
    /// <summary>
    /// Class that holds all methods to access Timesheet Activity Entry data stored in the database.
    /// </summary>
    public class TimesheetActivityEntryDataObject
    {
        #region Singleton State

        //volatile
        static volatile TimesheetActivityEntryDataObject instance;
        /// <summary>
        /// Lock object that guards only the creation of the single instance.
        /// </summary>
        static object syncRoot = new object();

        #endregion

        #region Constructors

        /// <summary>
        /// Private so that all callers share the instance from Instance.
        /// </summary>
        private TimesheetActivityEntryDataObject()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Provides a reference to the current instance of TimesheetActivityEntryDataObject.
        /// </summary>
        public static TimesheetActivityEntryDataObject Instance
        {
            get
            {
                // This outer check avoids taking the lock on every access once the instance
                // exists.
                if (instance == null) 
                {
                    lock (syncRoot) 
                    {
                        // The inner check stops a second instance being built by a thread that
                        // waited on the lock.
                        if (instance == null) 
                            instance = new TimesheetActivityEntryDataObject();                            
                    }
                }
                
                return instance;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method adds a new Timesheet Activity Entry for a given Timesheet.
        /// </summary>
        /// <param name="timesheetId">Specifies the Id of the Timesheet</param>
        /// <param name="activityId">Specifies the Id of the Activity assoicated to this Timesheet Activity Entry</param>
        /// <param name="hours">Specifies the duration in hours worked for this Timesheet Activity Entry</param>
        /// <param name="description">Specifies the description for this Timesheet Activity Entry</param>
        /// <param name="date">Specifies the date on which this Timesheet Activity Entry was worked on</param>
        /// <returns>The Id of the newly created Timesheet Activity Entry</returns>
        public long AddTimesheetActivityEntry(long timesheetId, long activityId, decimal hours, string description, DateTime date)
        {
            try
            {
                // Hours are a decimal, so fractional values such as 7.5 are passed to the accessor
                // exactly as given.
                return DataObject.DataAccessor.AddTimesheetActivityEntry(timesheetId, activityId, hours, description, date);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// This method updates a Timesheet Activity Entry for a specific Timesheet.
        /// </summary>
        /// <param name="timesheetActivityEntry">Specifies the Timesheet Activity Entry to be updated</param>
        public void UpdateTimesheetActivityEntry(businessObjects.TimesheetActivityEntry timesheetActivityEntry)
        {
            try
            {
                // The entry is forwarded as given; the accessor needs its Id to know which row to
                // change.
                DataObject.DataAccessor.UpdateTimesheetActivityEntry(timesheetActivityEntry);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// This method deletes a specific Timesheet Activity Entry.
        /// </summary>
        /// <param name="timesheetActivityEntryId">Specifies the Id of the Timesheet Activity Entry to be deleted</param>
        public void DeleteTimesheetActivityEntry(long timesheetActivityEntryId)
        {
            try
            {
                // Removes one entry by its own Id; DeleteTimesheetActivityEntries below removes
                // every entry of a timesheet.
                DataObject.DataAccessor.DeleteTimesheetActivityEntry(timesheetActivityEntryId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// This method deletes all Timeshet Activity Entries associated to the given Timesheet's Id.
        /// </summary>
        /// <param name="timesheetId">Specifies the Id of the Timesheet</param>
        public void DeleteTimesheetActivityEntries(long timesheetId)
        {
            try
            {
                // Deletes by timesheet Id, so every activity entry of that timesheet is removed in
                // a single call.
                DataObject.DataAccessor.DeleteTimesheetActivityEntries(timesheetId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                // A bare throw keeps the stack trace; the accessor has already logged the error.
                throw;
            }
        }

        /// <summary>
        /// This method gets a collection of Timesheet Activity Entries that match the specified filter.
        /// </summary>
        /// <param name="filter">Specifies the filter to use</param>
        /// <returns>A collection of Timesheet Activity Entries</returns>
        public businessObjects.Collections.TimesheetActivityEntryCollection GetTimesheetActivityEntries(businessObjects.Filters.TimesheetActivityEntryFilter filter)
        {
            try
            {
                return DataObject.DataAccessor.GetTimesheetActivityEntries(filter);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        #endregion
    }
}
