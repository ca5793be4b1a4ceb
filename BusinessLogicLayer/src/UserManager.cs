/*
 * Manages users for the business layer: one lazily created UserManager checks input, turns
 * passwords into stored form with Cryptographer.Encrypt and the inherited PasswordEncryptionType,
 * and forwards storage work to UserDataObject.Instance. AddUser, SetUserPassword and
 * AuthenticateUser all use the same Encrypt call, so a login matches only when the stored value
 * was made under the same setting. Failures go to HandleException and are rethrown, except that
 * AuthenticateUser returns false and ResetPassword by email returns null. GetNewPassword supplies
 * the random passwords for the add and reset paths.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using BusinessObjects;
using BusinessObjects.Collections;
using BusinessObjects.Filters;
using DataAccessLayer;
using BusinessLogicLayer.Utilities;

namespace BusinessLogicLayer
{
    /// <summary>
    /// The user object manager
    /// </summary>
    public sealed class UserManager : Manager
    {
        #region " Construction "

        /// <summary>
        /// Initialise the user manager
        /// </summary>
        private UserManager()
            : base()
        {
        }

        #endregion

        #region " Instance member "

        /// <summary>
        /// Thread safe object holder.
        /// </summary>
        private static volatile UserManager instance;

        /// <summary>
        /// Lock object for the double-checked creation in Instance; together with the volatile
        /// field it ensures at most one UserManager is built.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Get the user manager instance.
        /// </summary>
        public static UserManager Instance
        {
            get
            {
                // Double-check locking (as used in the Singleton pattern)
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new UserManager();
                        }
                    }
                }
                return instance;
            }
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Get a new password.
        /// </summary>
        public static string GetNewPassword()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The generator is disposed when the using block ends, and the 4-byte buffer is
            // overwritten on each round.
            using (RandomNumberGenerator rng = new RNGCryptoServiceProvider())
            {
                byte[] buffer = new byte[4];
                for (int i = 0; i < CommonConstants.MinPasswordLength; i++)
                {
                    rng.GetBytes(buffer);
                    // Each letter comes from 4 random bytes read as a UInt32, taken modulo 26 and
                    // added to 65, which gives 'A' to 'Z'. For example, a draw of 100 gives 100 %
                    // 26 = 22, and 65 + 22 = 87 is 'W'.
                    char c = Convert.ToChar(65 + (int)(BitConverter.ToUInt32(buffer, 0) % 26));
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        #endregion



        #region Data Manipulation.

        /// <summary>
        /// Add a new user with a specific password
        /// </summary>
        public long AddUser(string employeeId, byte genderId, short roleId, string firstname, string surname, string email, string password, int? organisationId, long? approverUserId)
        {
            try
            {
                // The checks stop at the first failure. An empty employeeId gives
                // ArgumentNullException, while a bad name, email or password gives
                // ArgumentException with the field name as its message.
                if (string.IsNullOrEmpty(employeeId)) { throw new ArgumentNullException("employeeId"); }
                if (!Validators.IsValidName(firstname)) { throw new ArgumentException("firstname"); }
                if (!Validators.IsValidName(surname)) { throw new ArgumentException("surname"); }
                if (!Validators.IsValidEmail(email)) { throw new ArgumentException("email"); }
                if (!Validators.IsValidPassword(password)) { throw new ArgumentException("password"); }

                // With the two-argument Encrypt, None keeps the text and MD5 or SHA1 give a Base64
                // hash. DES, RC2, RSA and TripleDES throw InvalidOperationException, which makes
                // the add fail.
                string encryptedPassword = Cryptographer.Encrypt(password, PasswordEncryptionType);

                return UserDataObject.Instance.AddUser(employeeId, genderId, roleId, firstname, surname, email, encryptedPassword, organisationId, approverUserId);
            }
            catch (Exception exc)
            {
                HandleException(exc);
                throw;
            }
        }
        
        /// <summary>
        /// Add a user with a random password
        /// </summary>
        public long AddUser(string employeeId, byte genderId, short roleId, string firstname, string surname, string email, int? organisationId, long? approverUserId)
        {
            // The generated password goes through the same validation and encryption as one the
            // caller supplies; only the new user id is returned.
            string password = GetNewPassword();
            return AddUser(employeeId, genderId, roleId, firstname, surname, email, password, organisationId, approverUserId);
        }


        /// <summary>
        /// Update a user
        /// </summary>
        public void UpdateUser(User user)
        {
            try
            {
                // Only the names and email are checked; the user's password field is neither
                // validated nor encrypted here.
                if (!Validators.IsValidName(user.Firstname)) { throw new ArgumentException("Firstname"); }
                if (!Validators.IsValidName(user.Surname)) { throw new ArgumentException("Surname"); }
                if (!Validators.IsValidEmail(user.Email)) { throw new ArgumentException("Email"); }

                UserDataObject.Instance.UpdateUser(user);
            }
            catch (Exception exc)
            {
                HandleException(exc);
                throw;
            }
        }

        public void DeleteUser(long userId)
        {
            try
            {
                UserDataObject.Instance.DeleteUser(userId);
            }
            catch (Exception exc)
            {
                HandleException(exc);
                throw;
            }
        }

        #endregion

        #region Data Retrieval.

        public UserCollection GetUsers(UserFilter filter)
        {
            try
            {
                return UserDataObject.Instance.GetUsers(filter);
            }
            catch (Exception exc)
            {
                HandleException(exc);
                throw;
            }
        }

        #endregion

        #region Data Manipulation - Enabling/ Disabling

        public void DisableUser(long userId)
        {
            try
            {
                UserDataObject.Instance.DisableUser(userId);
            }
            catch (Exception exc)
            {
                HandleException(exc);
                throw;
            }
        }

        public void EnableUser(long userId)
        {
            try
            {
                UserDataObject.Instance.EnableUser(userId);
            }
            catch (Exception exc)
            {
                HandleException(exc);
                throw;
            }
        }

        public void ActivateUser(long userId)
        {
            try
            {
                UserDataObject.Instance.ActivateUser(userId);
            }
            catch (Exception exc)
            {
                HandleException(exc);
                throw;
            }
        }

        public void DeactivateUser(long userId)
        {
            try
            {
                UserDataObject.Instance.DeactivateUser(userId);
            }
            catch (Exception exc)
            {
                HandleException(exc);
                throw;
            }
        }

        public void SetUserPassword(long userId, string password)
        {
            try
            {
                // Unlike AddUser, this runs no Validators check. A null password makes Encrypt
                // throw ArgumentNullException, which is handled and rethrown.
                UserDataObject.Instance.SetUserPassword(userId, Cryptographer.Encrypt(password, PasswordEncryptionType));
            }
            catch (Exception exc)
            {
                HandleException(exc);
                throw;
            }
        }

        #endregion

        #region Misc Methods.

        public bool AuthenticateUser(string email, string password)
        {
            try
            {
                User user = UserDataObject.Instance.GetUser(email);

                // All four conditions must hold: a user is found, it has no DisabledDateTime, it
                // has an ActivationDateTime, and its stored password equals the newly encrypted
                // input. The comparison works because the usable encryption types always give the
                // same output for the same input, so a disabled user with the right password still
                // gets false.
                if (user != null && user.DisabledDateTime == null && user.ActivationDateTime != null &&
                    user.Password == Cryptographer.Encrypt(password, PasswordEncryptionType))
                {
                    return true;
                }
            }
            catch (Exception exc)
            {
                // The exception is handled but not rethrown, so a failed lookup or encryption
                // counts as a failed login.
                HandleException(exc);
            }
            return false;
        }

        public User GetUser(string email)
        {
            try
            {
                return UserDataObject.Instance.GetUser(email);
            }
            catch (Exception exc)
            {
                HandleException(exc);
                throw;
            }
        }

        public User GetUser(long userId)
        {
            try
            {
                return UserDataObject.Instance.GetUser(userId);
            }
            catch (Exception exc)
            {
                HandleException(exc);
                throw;
            }
        }

        public bool IsUserApprover(long userId)
        {
            try
            {
                UserFilter filter = new UserFilter();
                filter.ApproverUserId = userId;

                // A user counts as an approver when any user names them in ApproverUserId. For
                // example, two users with ApproverUserId 7 make the count 2 and the result true
                // for 7.
                return UserDataObject.Instance.GetUsers(filter).Count > 0;
            }
            catch (Exception exc)
            {
                HandleException(exc);
                throw;
            }
        }

        public bool HasApprover(long userId)
        {
            try
            {
                User user = UserDataObject.Instance.GetUser(userId);

                // If the lookup yields null, this dereference throws, and that exception is
                // handled and rethrown.
                return user.ApproverUserId != null;
            }
            catch (Exception exc)
            {
                HandleException(exc);
                throw;
            }
        }

        /// <summary>
        /// Reset the password
        /// </summary>
        public string ResetPassword(string email)
        {
            try
            {
                // The password is generated first, then stored through SetUserPassword, and the
                // plain text is returned. A failure in GetUser or SetUserPassword reaches
                // HandleException twice, once there and once here, and then yields null, as does a
                // null lookup result.
                string pass = GetNewPassword();
                
                User user = GetUser(email);
                   
                SetUserPassword(user.UserId, pass);
                
                return pass;
            }
            catch (Exception exc)
            {
                HandleException(exc);
                return null;
            }
        }

        /// <summary>
        /// Reset a password
        /// </summary>
        public string ResetPassword(long userId)
        {
            try
            {
                // Unlike the email overload, a failure here is rethrown after handling instead of
                // returning null.
                string pass = GetNewPassword();
                SetUserPassword(userId, pass);
                return pass;
            }
            catch (Exception exc)
            {
                HandleException(exc);
                throw;
            }
        }

        #endregion
    }
}
