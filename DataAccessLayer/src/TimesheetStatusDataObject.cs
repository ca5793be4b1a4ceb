using System;
using dataAccessLayer = DataAccessLayer;
using businessObjects = BusinessObjects;

namespace DataAccessLayer
{
    /// <summary>
    /// Class that holds all methods to access the data stored in the Timesheet Status table in the database.
    /// </summary>
    public class TimesheetStatusDataObject
    {
        #region Singleton State

        //Volatile 
        static volatile TimesheetStatusDataObject instance;
        /// <summary>
        /// Lock object used only while the instance is being created.
        /// </summary>
        static object syncRoot = new object();

        #endregion

        #region Constructors

        /// <summary>
        /// Private so that every caller uses the shared instance.
        /// </summary>
        private TimesheetStatusDataObject()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Provides a reference to the current instance of TimesheetStatusDataObject.
        /// </summary>
        public static TimesheetStatusDataObject Instance
        {
            get
            {
                // Once the instance exists, this check returns it without locking.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // Checked again inside the lock, because another thread may have created
                        // the instance in the meantime.
                        if (instance == null)
                            instance = new TimesheetStatusDataObject();
                    }
                }

                return instance;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method adds a new Timesheet Status to the system.
        /// </summary>
        /// <param name="timesheetStatusId">Specifies the Id of the Timesheet Status</param>
        /// <param name="name">Specifies the name of the Timesheet Status</param>
        public short AddTimesheetStatus(short timesheetStatusId, string name)
        {
            // The caller supplies the Id, and the return type matches it, so status Ids range over
            // short values.
            try
            {
                // The method returns whatever Id the accessor reports for the new status.
                return DataObject.DataAccessor.AddTimesheetStatus(timesheetStatusId, name);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// This method updates a specific Timesheet Status.
        /// </summary>
        /// <param name="timesheetStatus">Specifies the Timesheet Status object</param>
        public void UpdateTimesheetStatus(businessObjects.TimesheetStatus timesheetStatus)
        {
            try
            {
                // The status is forwarded without a null check.
                DataObject.DataAccessor.UpdateTimesheetStatus(timesheetStatus);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// This method deletes a Timesheet Status.
        /// </summary>
        /// <param name="timesheetStatusId">Specifies the Id of the Timesheet Status to delete</param>
        public void DeleteTimesheetStatus(short timesheetStatusId)
        {
            try
            {
                // Timesheets refer to statuses by this Id, so removing one that is in use depends
                // on what the accessor and database allow.
                DataObject.DataAccessor.DeleteTimesheetStatus(timesheetStatusId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// This method retrieves a specific collection of Timesheet Statuses.
        /// </summary>
        /// <param name="filter">Specifies the Timesheet Status Filter to use</param>
        /// <returns>A collection of Timesheet Status objects</returns>
        public businessObjects.Collections.TimesheetStatusCollection GetTimesheetStatuses(businessObjects.Filters.TimesheetStatusFilter filter)
        {
            try
            {
                return DataObject.DataAccessor.GetTimesheetStatuses(filter);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// This method retrieves a specific Timesheet Status.
        /// </summary>
        /// <param name="timesheetStatusId">Specifies the Id of the Timesheet Status</param>
        /// <returns>A Timesheet Status</returns>
        public businessObjects.TimesheetStatus GetTimesheetStatus(short timesheetStatusId)
        {
            try
            {
                // Any failure, including a lookup failure, is logged once by the accessor and then
                // rethrown.
                return DataObject.DataAccessor.GetTimesheetStatus(timesheetStatusId);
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
