/*
 * Business-layer entry point for activities: one lazily created ActivityManager forwards each add,
 * update, delete, lookup, listing, enable and disable call to ActivityDataObject.Instance. Every
 * method uses the same pattern: any exception, including one from its own argument checks, goes to
 * the inherited HandleException and is then rethrown with throw;, which keeps the original stack
 * trace. Only AddActivity and UpdateActivity check their input; the other methods pass their ids
 * and filter on as given.
 */
using System;
using BusinessObjects;
using BusinessObjects.Collections;
using BusinessObjects.Filters;
using DataAccessLayer;

namespace BusinessLogicLayer
{
    public sealed class ActivityManager : Manager
    {
        #region " Construction "

        /// <summary>
        /// Private contructor
        /// </summary>
        private ActivityManager()
            : base()
        {
        }

        #endregion

        #region " Instance member "

        /// <summary>
        /// Marked volatile so that a thread which skips the lock in Instance reads either null or a
        /// fully constructed manager, which the double-checked locking relies on.
        /// </summary>
        private static volatile ActivityManager instance;

        private static object syncRoot = new object();

        public static ActivityManager Instance
        {
            get
            {
                // Double-check locking (as used in the Singleton pattern)
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // This second null test inside the lock stops two threads that both saw
                        // null from each creating a manager, so only the first to enter builds it.
                        if (instance == null)
                        {
                            instance = new ActivityManager();
                        }
                    }
                }
                return instance;
            }
        }

        #endregion

        #region Methods

        #region Data Manipulation

        /// <summary>
        /// Rejects a null or empty code or name with ArgumentNullException before the data layer is
        /// touched. jobCodeId is passed on unchecked, and the returned id is whatever
        /// ActivityDataObject.AddActivity produces.
        /// </summary>
        public long AddActivity(long jobCodeId, string code, string name)
        {
            try
            {
                if (string.IsNullOrEmpty(code))
                {
                    throw new ArgumentNullException("code");
                }

                if (string.IsNullOrEmpty(name))
                {
                    throw new ArgumentNullException("name");
                }

                return ActivityDataObject.Instance.AddActivity(jobCodeId, code, name);
            }
            catch (Exception exc)
            {
                // The validation exceptions above also land here, so HandleException sees every
                // failure before it is rethrown.
                HandleException(exc);
                throw;
            }
        }

        public void UpdateActivity(Activity activity)
        {
            try
            {
                if (activity == null)
                {
                    throw new ArgumentNullException("activity");
                }

                ActivityDataObject.Instance.UpdateActivity(activity);
            }
            catch (Exception exc)
            {
                HandleException(exc);
                throw;
            }
        }

        public void DeleteActivity(long activityId)
        {
            try
            {
                ActivityDataObject.Instance.DeleteActivity(activityId);
            }
            catch (Exception exc)
            {
                HandleException(exc);
                throw;
            }
        }

        #endregion

        #region Data Retrieval

        /// <summary>
        /// The filter is passed through unchanged, so ActivityDataObject decides how it is applied,
        /// including when it is null.
        /// </summary>
        public ActivityCollection GetActivities(ActivityFilter filter)
        {
            try
            {
                return ActivityDataObject.Instance.GetActivities(filter);
            }
            catch (Exception exc)
            {
                HandleException(exc);
                throw;
            }
        }

        public Activity GetActivity(long activityId)
        {
            try
            {
                return ActivityDataObject.Instance.GetActivity(activityId);
            }
            catch (Exception exc)
            {
                HandleException(exc);
                throw;
            }
        }

        #endregion

        #region Data Manipulation - Enabling/ Disabling

        public void DisableActivity(long activityId)
        {
            try
            {
                ActivityDataObject.Instance.DisableActivity(activityId);
            }
            catch (Exception exc)
            {
                HandleException(exc);
                throw;
            }
        }

        public void EnableActivity(long activityId)
        {
            try
            {
                ActivityDataObject.Instance.EnableActivity(activityId);
            }
            catch (Exception exc)
            {
                HandleException(exc);
                throw;
            }
        }

        #endregion

        #endregion
    }
}
