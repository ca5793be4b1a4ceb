/*
 * Gives one shared instance through which users are created, updated, deleted, looked up by id,
 * email or filter, and switched between enabled, disabled, active and inactive. It also sets
 * passwords and reads the user hierarchy above or below a given user. Every method forwards its
 * arguments unchanged to DataObject.DataAccessor and returns its result. Any exception from that
 * call is passed to DataAccessor.HandleException and then rethrown with its original stack trace.
 */
using DataObject = DataAccessLayer.DataObject;
using System;
using BusinessObjects;
using BusinessObjects.Collections;
using BusinessObjects.Filters;

namespace DataAccessLayer
{
	public class UserDataObject
	{
        /// <summary>
        /// Volatile so the unlocked null check in Instance never sees a partly constructed object.
        /// </summary>
        private static volatile UserDataObject instance;
        private static object syncRoot = new Object();
 
		/// <summary>
		/// Private, so callers must go through Instance.
		/// </summary>
		private UserDataObject() {}

        public static UserDataObject Instance
        {
            get 
            {
                if (instance == null) 
                {
                    // The lock is reached only while instance is still null, so once it is
                    // created, reads skip locking.
                    lock (syncRoot) 
                    {
                        // Repeated under the lock because a thread that waited on the lock may
                        // find the instance already created by the thread ahead of it.
                        if (instance == null) 
                            instance = new UserDataObject();
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Returns the long produced by the accessor; organisationId and approverUserId are
        /// forwarded as given, including null.
        /// </summary>
        public long AddUser(string employeeId, byte genderId, short roleId, string firstname, string surname, string email, string password,
            int? organisationId, long? approverUserId)
        {
            try
            {
                return DataObject.DataAccessor.AddUser(employeeId, genderId, roleId, firstname, surname, email, password, 
                    organisationId, approverUserId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                // Rethrowing after HandleException means callers still receive the failure and
                // must handle it themselves.
                throw;
            }
        }

        public void UpdateUser(User user)
        {
            try
            {
                DataObject.DataAccessor.UpdateUser(user);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        public void DeleteUser(long userId)
        {
            try
            {
                DataObject.DataAccessor.DeleteUser(userId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        public User GetUser(long userId)
        {
            try
            {
                return DataObject.DataAccessor.GetUser(userId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// The GetUser overload is chosen by argument type: a long id goes to the version above, a
        /// string email to this one, and each calls the matching accessor overload.
        /// </summary>
        public User GetUser(string email)
        {
            try
            {
                return DataObject.DataAccessor.GetUser(email);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        public UserCollection GetUsers(UserFilter filter)
        {
            try
            {
                return DataObject.DataAccessor.GetUsers(filter);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Disable, Enable, Activate and Deactivate are four separate accessor calls, and this
        /// class keeps no per-user state between them.
        /// </summary>
        public void DisableUser(long userId)
        {
            try
            {
                DataObject.DataAccessor.DisableUser(userId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        public void EnableUser(long userId)
        {
            try
            {
                DataObject.DataAccessor.EnableUser(userId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        public void ActivateUser(long userId)
        {
            try
            {
                DataObject.DataAccessor.ActivateUser(userId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        public void DeactivateUser(long userId)
        {
            try
            {
                DataObject.DataAccessor.DeactivateUser(userId);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// The value reaches the accessor exactly as given; this method does not transform it.
        /// </summary>
        public void SetUserPassword(long userId, string encryptedPassword)
        {
            try
            {
                DataObject.DataAccessor.SetUserPassword(userId, encryptedPassword);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// The inclusive flag is passed through unchanged, and the accessor decides from it whether
        /// the given user itself appears in the result; GetUserHierachyBelowUser does the same.
        /// </summary>
        public UserCollection GetUserHierachyAboveUser(long userId, bool inclusive)
        {
            try
            {
                return DataObject.DataAccessor.GetUserHierachyAboveUser(userId, inclusive);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }

        public UserCollection GetUserHierachyBelowUser(long userId, bool inclusive)
        {
            try
            {
                return DataObject.DataAccessor.GetUserHierachyBelowUser(userId, inclusive);
            }
            catch (Exception ex)
            {
                DataObject.DataAccessor.HandleException(ex);
                throw;
            }
        }
	}
}
