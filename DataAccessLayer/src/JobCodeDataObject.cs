using System;
using System.Linq;
using dataAccessLayer = DataAccessLayer;
using businessObjects = BusinessObjects;

namespace DataAccessLayer
{
    /// <summary>
    /// Class that holds all method to access Job Codes stored in the database.
    /// </summary>
    public class JobCodeDataObject
    {
        #region Singleton state

        //Volatile
        static volatile JobCodeDataObject instance;
        /// <summary>
        /// Lock object guarding only the first creation of the instance.
        /// </summary>
        static object syncRoot = new object();

        #endregion

        #region Constructors

        /// <summary>
        /// Private so that the single shared instance comes only from Instance.
        /// </summary>
        private JobCodeDataObject() 
        { 
        }

        #endregion

        #region Properties

        /// <summary>
        /// Provides a reference to the current instance of JobCodeDataObject.
        /// </summary>
        public static JobCodeDataObject Instance 
        {
            get 
            {
                // The outer check avoids the lock on every read after the instance has been
                // created.
                if (instance == null) 
                {
                    lock (syncRoot) 
                    {
                        // The inner check prevents a duplicate when two threads pass the outer
                        // check together.
                        if (instance == null) 
                            instance = new JobCodeDataObject();                            
                    }
                }
                
                return instance;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a new Job Code to the database.
        /// </summary>
        /// <param name="code">Specifies the code of the new Job Code</param>
        /// <param name="name">Specifies the name of the new Job Code</param>
        /// <param name="organisationId">Specifies the Id of the Organisation that owns the Job Code</param>
        /// <returns>The Id of the newly create Job Code</returns>
        public long AddJobCode(string code, string name, int organisationId)
        {
            // Every method here forwards to the shared accessor, has it log any exception, and
            // rethrows with the original stack trace.
            try
            {
                // The organisation Id is an int, matching the Int32 Ids used by
                // OrganisationDataObject.
                return DataObject.DataAccessor.AddJobCode(code, name, organisationId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Updates a Job Code in the database.
        /// </summary>
        /// <param name="jobCode">Specifies the Job Code to update</param>
        public void UpdateJobCode(businessObjects.JobCode jobCode)
        {
            try
            {
                // The job code is forwarded without a null check, so a null reaches the accessor.
                DataObject.DataAccessor.UpdateJobCode(jobCode);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }
        /// <summary>
        /// Deletes a specific Job Code from the database
        /// </summary>
        /// <param name="jobCodeId">Specifies the Id of the Job Code to be deleted</param>
        public void DeleteJobCode(long jobCodeId)
        {
            try
            {
                // A hard delete; DisableJobCode is the alternative that keeps the row.
                DataObject.DataAccessor.DeleteJobCode(jobCodeId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets a specific collection of Job Codes from the database, specified by the filter
        /// </summary>
        /// <param name="filter">Specifies the filter to use to return results</param>
        /// <returns>Collection of Job Codes</returns>
        public businessObjects.Collections.JobCodeCollection GetJobCodes(businessObjects.Filters.JobCodeFilter filter)
        {
            try
            {
                return DataObject.DataAccessor.GetJobCodes(filter);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets a specific Job Code from the database.
        /// </summary>
        /// <param name="jobCodeId">Specifies he Id of the Job Code to retrieve</param>
        /// <returns>A Job Code</returns>
        public businessObjects.JobCode GetJobCode(long jobCodeId)
        {
            try
            {
                return DataObject.DataAccessor.GetJobCode(jobCodeId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// This method marks a specific Job Code as "disabled"
        /// </summary>
        /// <param name="jobCodeId">Specifies the Id of the Job Code</param>
        public void DisableJobCode(long jobCodeId)
        {
            try
            {
                // Only marks the job code as disabled; the row is not removed.
                DataObject.DataAccessor.DisableJobCode(jobCodeId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// This method marks a specific Job Code as "enabled", if it was previously disabled
        /// </summary>
        /// <param name="jobCodeId">Specifies the Id of the Job Code</param>
        public void EnableJobCode(long jobCodeId)
        {
            try
            {
                // The reverse of DisableJobCode.
                DataObject.DataAccessor.EnableJobCode(jobCodeId);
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
