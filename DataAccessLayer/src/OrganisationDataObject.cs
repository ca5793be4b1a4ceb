using System;
using System.Linq;
using dataAccessLayer = DataAccessLayer;
using businessObjects = BusinessObjects;

namespace DataAccessLayer
{
    /// <summary>
    /// Class that holds all method to access Organisation stored in the database.
    /// </summary>
    public class OrganisationDataObject
    {
        #region Singleton state

        //Volatile
        static volatile OrganisationDataObject instance;
        /// <summary>
        /// Lock object used only while the instance is being created.
        /// </summary>
        static object syncRoot = new object();

        #endregion

        #region Constructors

        /// <summary>
        /// Private so that only Instance can create an object of this class.
        /// </summary>
        private OrganisationDataObject() 
        { 
        }

        #endregion

        #region Properties

        /// <summary>
        /// Provides a reference to the current instance of OrganisationDataObject.
        /// </summary>
        public static OrganisationDataObject Instance 
        {
            get 
            {
                // The outer check skips locking once the instance is set.
                if (instance == null) 
                {
                    lock (syncRoot) 
                    {
                        // The inner check prevents a duplicate instance when threads race past the
                        // outer check.
                        if (instance == null) 
                            instance = new OrganisationDataObject();                            
                    }
                }
                
                return instance;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a new Organisation to the database.
        /// </summary>
        /// <param name="name">Specifies the name of the new Organisation</param>
        /// <returns>The Id of the newly create Organisation</returns>
        public Int32 AddOrganisation(string name)
        {
            try
            {
                // Organisation Ids are Int32, unlike the long Ids of job codes and activities.
                return DataObject.DataAccessor.AddOrganisation(name);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Updates a Organisation in the database.
        /// </summary>
        /// <param name="organisation">Specifies the Organisation to update</param>
        public void UpdateOrganisation(businessObjects.Organisation organisation)
        {
            try
            {
                // The organisation is forwarded without a null check.
                DataObject.DataAccessor.UpdateOrganisation(organisation);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }
        /// <summary>
        /// Deletes a specific Organisation from the database
        /// </summary>
        /// <param name="organisationId">Specifies the Id of the Organisation to be deleted</param>
        public void DeleteOrganisation(Int32 organisationId)
        {
            try
            {
                // A hard delete; DisableOrganisation below keeps the row and only marks it.
                DataObject.DataAccessor.DeleteOrganisation(organisationId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets a specific collection of Organisations from the database, specified by the filter
        /// </summary>
        /// <param name="filter">Specifies the filter to use to return results</param>
        /// <returns>Collection of Organisations</returns>
        public businessObjects.Collections.OrganisationCollection GetOrganisations(businessObjects.Filters.OrganisationFilter filter)
        {
            try
            {
                return DataObject.DataAccessor.GetOrganisations(filter);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets a specific Organisation from the database.
        /// </summary>
        /// <param name="organisationId">Specifies he Id of the Organisation to retrieve</param>
        /// <returns>A Organisation</returns>
        public businessObjects.Organisation GetOrganisation(Int32 organisationId)
        {
            try
            {
                return DataObject.DataAccessor.GetOrganisation(organisationId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// This method marks a specific Organisation as "disabled"
        /// </summary>
        /// <param name="organisationId">Specifies the Id of the Organisation</param>
        public void DisableOrganisation(Int32 organisationId)
        {
            try
            {
                // Marks the organisation as disabled without deleting it.
                DataObject.DataAccessor.DisableOrganisation(organisationId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// This method marks a specific Organisation as "enabled", if it was previously disabled
        /// </summary>
        /// <param name="organisationId">Specifies the Id of the Organisation</param>
        public void EnableOrganisation(Int32 organisationId)
        {
            try
            {
                // The reverse of DisableOrganisation.
                DataObject.DataAccessor.EnableOrganisation(organisationId);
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
