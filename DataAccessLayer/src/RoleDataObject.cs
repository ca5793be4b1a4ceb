using System;
using System.Linq;
using dataAccessLayer = DataAccessLayer;
using businessObjects = BusinessObjects;

namespace DataAccessLayer
{
    /// <summary>
    /// Class that holds all methods to access the data stored in the Role and associated tables in the database.
    /// </summary>
    public class RoleDataObject
    {
        #region Singleton State

        //Volatile 
        static volatile RoleDataObject instance;
        /// <summary>
        /// Lock object that guards only the creation of the instance.
        /// </summary>
        static object syncRoot = new object();

        #endregion

        #region Constructors

        /// <summary>
        /// Private so that the single instance comes from Instance.
        /// </summary>
        private RoleDataObject()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Provides a reference to the current instance of RoleDataObject.
        /// </summary>
        public static RoleDataObject Instance
        {
            get
            {
                // This check avoids the lock after the instance has been created.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // The second check under the lock stops two threads from each creating an
                        // instance.
                        if (instance == null)
                            instance = new RoleDataObject();
                    }
                }

                return instance;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method adds a new Role to the system.
        /// </summary>
        /// <param name="roleId">Specifies the Id of the Role</param>
        /// <param name="name">Specifies the name of the Role</param>
        public short AddRole(short roleId, string name)
        {
            try
            {
                // The caller chooses the role Id, so the method returns a short that matches the
                // given Id type.
                return DataObject.DataAccessor.AddRole(roleId, name);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// This method updates a Role's details. 
        /// </summary>
        /// <param name="role">Specifies the Role</param>
        public void UpdateRole(businessObjects.Role role)
        {
            try
            {
                // The role is passed on without a null check.
                DataObject.DataAccessor.UpdateRole(role);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// This method deletes a Role from the system.
        /// </summary>
        /// <param name="roleId">Specifies the Id of the Role to delete</param>
        public void DeleteRole(short roleId)
        {
            try
            {
                 // Users are created with a role Id, so whether a role that is still assigned can
                 // be removed is left to the accessor.
                 DataObject.DataAccessor.DeleteRole(roleId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// This method retrieves a specific Role.
        /// </summary>
        /// <param name="roleId">Specifies the Id of the Role</param>
        /// <returns>A Role object</returns>
        public businessObjects.Role GetRole(short roleId)
        {
            try
            {
                return DataObject.DataAccessor.GetRole(roleId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// This method retrieves a specific collection of Roles.
        /// </summary>
        /// <param name="filter">Specifies the Role Filter to use</param>
        /// <returns>A collection of Role objects</returns>
        public businessObjects.Collections.RoleCollection GetRoles(businessObjects.Filters.RoleFilter filter)
        {
            try
            {
                // Exceptions are logged by the accessor and rethrown with their stack trace
                // intact.
                return DataObject.DataAccessor.GetRoles(filter);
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
