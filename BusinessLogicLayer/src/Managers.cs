/*
 * Manager gives derived managers a password encryption setting read from the application
 * configuration and a helper that logs exceptions to standard error. RoleManager is a lazily
 * created, process-wide singleton whose create, update, delete and query methods pass their
 * arguments straight to RoleDataObject.Instance. When a data call fails, its exception is logged
 * and then rethrown unchanged, so callers still see the failure.
 */
using System;

using System.Configuration;

using BusinessLogicLayer.Utilities;
using static BusinessLogicLayer.Utilities.Cryptographer;

using DataAccessLayer;

using BusinessObjects;
using BusinessObjects.Collections;
using BusinessObjects.Filters;

namespace BusinessLogicLayer
{
    public class Manager
    {
        #region Protected Members - Common for all Managers

        protected EncryptionType PasswordEncryptionType
        {
            get
            {
                // The setting is read and parsed again on every access, with no caching.
                // Enum.Parse throws if the key is missing or the text names no member. A numeric
                // string parses even when it matches no defined member.
                EncryptionType result = (EncryptionType)Enum.Parse(typeof(EncryptionType), ConfigurationManager.AppSettings["PasswordEncryptionType"]);

                // Only the three listed values are accepted. Any other member, or an undefined
                // numeric value, reaches the default branch and throws.
                switch (result)
                {
                    case (EncryptionType.None):
                    case (EncryptionType.MD5):
                    case (EncryptionType.SHA1):
                        break;
                    default:
                        throw new Exception("Invalid PasswordEncryptionType. Must be None, MD5 or SHA1.");
                }

                return result;
            }
        }

        /// <summary>
        /// Writes the failure to the host's error output.
        /// </summary>
        protected void HandleException(Exception ex)
        {
            Console.Error.WriteLine("Business logic: " + ex);
        }
        #endregion
    }


    // ROLE //

    public sealed class RoleManager : Manager
    {
        #region Singleton implementation

        /// <summary>
        /// The field is volatile so that the unlocked read in Instance sees a fully published
        /// object created by another thread.
        /// </summary>
        private static volatile RoleManager instance;
        private static object syncRoot = new object();

        /// <summary>
        /// The private constructor means the only way to get an instance is through Instance.
        /// </summary>
        private RoleManager()
        {
        }

        /// <summary>
        /// Instance.
        /// </summary>
        public static RoleManager Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // A second check is needed because another thread may have created the
                        // instance while this one waited for the lock.
                        if (instance == null)
                            instance = new RoleManager();
                    }
                }

                return instance;
            }
        }

        #endregion

        #region Public CRUD Methods

        /// <summary>
        /// AddRole().
        /// </summary>
        public short AddRole(short roleId, string name)
        {
            try
            {
                // Returns the short value produced by the data layer.
                return RoleDataObject.Instance.AddRole(roleId, name);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                // A bare throw keeps the original stack trace, so logging does not hide where the
                // failure came from.
                throw;
            }
        }

        /// <summary>
        /// UpdateRole().
        /// </summary>
        public void UpdateRole(Role role)
        {
            try
            {
                RoleDataObject.Instance.UpdateRole(role);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// DeleteRole().
        /// </summary>
        public void DeleteRole(short roleId)
        {
            try
            {
                RoleDataObject.Instance.DeleteRole(roleId);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// GetRole().
        /// </summary>
        public Role GetRole(short roleId)
        {
            try
            {
                return RoleDataObject.Instance.GetRole(roleId);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// GetRoles().
        /// </summary>
        public RoleCollection GetRoles(RoleFilter filter)
        {
            try
            {
                return RoleDataObject.Instance.GetRoles(filter);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                throw;
            }
        }

        #endregion
    }
}
