/*
 * Holds one user account. The id, the password, and the activation, disabled and creation
 * timestamps are readonly and set only in the constructor. Contact details, gender, role,
 * organisation and approver can be changed through properties afterwards. FullName is built from
 * the current property values on each read rather than stored.
 */
using System;

namespace BusinessObjects
{
    public class User
    {
        #region Public Constructor
        public User(long userId, string employeeId, string email, byte genderId, short roleId,
            string firstname, string surname, string password, int? organisationId, long? approverUserId,
            DateTime? activationDateTime, DateTime? disabledDateTime, DateTime creationDateTime)
        {
            UserId = userId;
            EmployeeId = employeeId;
            Email = email;
            GenderId = genderId;
            RoleId = roleId;
            Firstname = firstname;
            Surname = surname;
            Password = password;
            OrganisationId = organisationId;
            ApproverUserId = approverUserId;
            ActivationDateTime = activationDateTime;
            DisabledDateTime = disabledDateTime;
            CreationDateTime = creationDateTime;
        }
        #endregion

        #region Public Properties

        public readonly long UserId;

        private string employeeId;
        public string EmployeeId
        {
            get { return employeeId; }
            set { employeeId = value; }
        }

        private string email;
        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        private byte genderId;
        public byte GenderId
        {
            get { return genderId; }
            set { genderId = value; }
        }

        private short roleId;
        public short RoleId
        {
            get { return roleId; }
            set { roleId = value; }
        }

        private string firstname;
        public string Firstname
        {
            get { return firstname; }
            set { firstname = value; }
        }

        private string surname;
        public string Surname
        {
            get { return surname; }
            set { surname = value; }
        }

        /// <summary>
        /// Readonly like UserId, so this value can change only by building a new User.
        /// </summary>
        public readonly string Password;

        /// <summary>
        /// A null organisation or approver means none was given; the class does not require either
        /// one.
        /// </summary>
        private int? organisationId;
        public int? OrganisationId
        {
            get { return organisationId; }
            set { organisationId = value; }
        }

        private long? approverUserId;
        public long? ApproverUserId
        {
            get { return approverUserId; }
            set { approverUserId = value; }
        }

        /// <summary>
        /// ActivationDateTime and DisabledDateTime are nullable, so a user can exist without being
        /// activated or disabled; nothing here sets them later.
        /// </summary>
        public readonly DateTime? ActivationDateTime;
        public readonly DateTime? DisabledDateTime;
        public readonly DateTime CreationDateTime;

        #endregion

        #region Public Methods
        public string FullName
        {
            get
            {
                // There is no space before the bracket, and null parts become empty strings. For
                // example, A, B and 7 give "A B(7)".
                return Firstname + " " + Surname + "(" + EmployeeId + ")";
            }
        }
        #endregion
    }
}
