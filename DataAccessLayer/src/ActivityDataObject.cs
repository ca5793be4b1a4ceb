using System;
using dataAccessLayer = DataAccessLayer;
using businessObjects = BusinessObjects;

namespace DataAccessLayer
{
    /// <summary>
    /// Class that holds all methods to access Activity data stored in the database.
    /// </summary>
    public sealed class ActivityDataObject
    {
        #region Singleton state

        //volatile
        static volatile ActivityDataObject instance;
        /// <summary>
        /// Lock object used only during first creation of the instance.
        /// </summary>
        static object syncRoot = new object();

        #endregion

        #region Constructors

        /// <summary>
        /// The private constructor, together with the sealed class, means no other instance or
        /// subclass can exist.
        /// </summary>
        private ActivityDataObject()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Provides a reference to the current instance of ActivityDataObject.
        /// </summary>
        public static ActivityDataObject Instance
        {
            get
            {
                // Fast path: once the instance is set, the lock is never taken again.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // A second check under the lock, because the first check can race with
                        // another thread creating the instance.
                        if (instance == null)
                            instance = new ActivityDataObject();
                    }
                }

                return instance;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method inserts a new record into the Activity table and returns the unique Id of the new row.
        /// </summary>
        /// <param name="jobCodeId">Specifies the Id of the JobCode for the new Activity</param>
        /// <param name="code">Specifies the code for the new Activity</param>
        /// <param name="name">Specifies the name for the new Activity</param>
        /// <returns>The unique Id of the new record in the table</returns>
        public long AddActivity(long jobCodeId, string code, string name)
        {
            try
            {
                // IsNullOrEmpty rejects both null and an empty name, but both cases are reported
                // as ArgumentNullException. The code is not checked.
                if (String.IsNullOrEmpty(name)) { throw new ArgumentNullException("name"); }
                // Only the name is validated here; jobCodeId and code reach the accessor
                // unchecked.
                return DataObject.DataAccessor.AddActivity(jobCodeId, code, name);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Updates an exisiting record in the Activity table.
        /// </summary>
        /// <param name="activity">Specifies the Activity to update</param>
        public void UpdateActivity(businessObjects.Activity activity)
        {
            try
            {
                // Checked inside the try, so a null activity is logged by HandleException before
                // it is rethrown.
                if (activity == null) { throw new ArgumentNullException("activity"); }
                DataObject.DataAccessor.UpdateActivity(activity);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes a specific record in the Activity table.
        /// </summary>
        /// <param name="activityId">Specifies the Id of the Activity</param>
        public void DeleteActivity(long activityId)
        {
            try
            {
                // A hard delete; DisableActivity below is the alternative that only marks the
                // activity.
                DataObject.DataAccessor.DeleteActivity(activityId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets a specific records in the Activity table, specified by the given filter.
        /// </summary>
        /// <param name="filter">Specifies the filter to use</param>
        /// <returns>A collection of Activity objects</returns>
        public businessObjects.Collections.ActivityCollection GetActivities(businessObjects.Filters.ActivityFilter filter)
        {
            try
            {
                return DataObject.DataAccessor.GetActivities(filter);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// This method retrieves an Activity, by the Id of the Activity.
        /// </summary>
        /// <param name="activityId">Specifies the Id of the Activity</param>
        /// <returns>An Activity object</returns>
        public businessObjects.Activity GetActivity(long activityId)
        {
            try
            {
                return DataObject.DataAccessor.GetActivity(activityId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// This method marks an Activity as "disabled".
        /// </summary>
        /// <param name="activityId">Specifies the Id of the Activity</param>
        public void DisableActivity(long activityId)
        {
            try
            {
                // Disabling only marks the activity; the row stays, unlike with DeleteActivity.
                DataObject.DataAccessor.DisableActivity(activityId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// This method marks an Activity as "enabled", if it was previously disabled.
        /// </summary>
        /// <param name="activityId">Specifies the Id of the Activity</param>
        public void EnableActivity(long activityId)
        {
            try
            {
                // The reverse of DisableActivity.
                DataObject.DataAccessor.EnableActivity(activityId);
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
