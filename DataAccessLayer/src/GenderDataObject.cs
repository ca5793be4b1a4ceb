using System;
using System.Linq;
using System.Data.SqlClient;
using dataAccessLayer = DataAccessLayer;
using businessObjects = BusinessObjects;

namespace DataAccessLayer
{
    /// <summary>
    /// Class that holds all methods to access Gender data in the database.
    /// </summary>
    public class GenderDataObject
    {
        #region Singleton State

        // Volatile
        static volatile GenderDataObject instance;
        /// <summary>
        /// Lock object used only while the single instance is being created.
        /// </summary>
        static object syncRoot = new object();

        #endregion

        #region Constructors

        /// <summary>
        /// Private so that instances come only from Instance.
        /// </summary>
        private GenderDataObject()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Provides a reference to the current instance of this object.
        /// </summary>
        public static GenderDataObject Instance
        {
            get
            {
                // Checked once outside the lock, so reads after creation skip locking.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // Checked again inside the lock, because another thread may have created
                        // the instance while this one waited.
                        if (instance == null)
                            instance = new GenderDataObject();
                    }
                }

                return instance;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a new Gender into the database.
        /// </summary>
        /// <param name="genderId">Specifies the Id of the Gender</param>
        /// <param name="name">Specifies the name of the Gender</param>
        /// <returns>The unique Id of the newly created Gender</returns>
        public short AddGender(byte genderId, string name)
        {
            // The accessor returns a byte, which widens to the short this method returns, so no
            // value is lost.
            try
            {
                return DataObject.DataAccessor.AddGender(genderId, name);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                // A bare throw keeps the original stack trace after the accessor has logged the
                // exception.
                throw;
            }
        }

        /// <summary>
        /// Updates the specifies Gender in the database.
        /// </summary>
        /// <param name="gender">Specifies the Gender whose details will be updated.</param>
        public void UpdateGender(businessObjects.Gender gender)
        {
            try
            {
                // The gender is forwarded without a null check; unlike some other classes here,
                // nothing rejects null before the accessor.
                DataObject.DataAccessor.UpdateGender(gender);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes the specified Gender from the database.
        /// </summary>
        /// <param name="genderId">Specifies the Id of the Gender that will be deleted.</param>
        public void DeleteGender(byte genderId)
        {
            try
            {
                DataObject.DataAccessor.DeleteGender(genderId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets a specific Gender from the database.
        /// </summary>
        /// <param name="genderId">Specifies the Id of the Gender to retrieve.</param>
        /// <returns>Gender.</returns>
        public businessObjects.Gender GetGender(byte genderId)
        {
            try
            {
                return DataObject.DataAccessor.GetGender(genderId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets a collection of Genders from the database.
        /// </summary>
        public businessObjects.Collections.GenderCollection GetGenders(businessObjects.Filters.GenderFilter filter)
        {
            try
            {
                // Every exception, including any caused by the filter, is logged once by the
                // accessor and then rethrown unchanged.
                return DataObject.DataAccessor.GetGenders(filter);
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
