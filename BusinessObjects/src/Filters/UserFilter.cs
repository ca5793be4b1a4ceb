/*
 * Optional criteria for selecting users by text for the user and the approver, and by gender,
 * role, organisation, approver id, activation and enabled state, plus a record cap. All properties
 * start unset.
 */
namespace BusinessObjects.Filters
{
    public class UserFilter
    {
        private long? maxRecords;
        public long? MaxRecords
        {
            get { return maxRecords; }
            set { maxRecords = value; }
        }
        /// <summary>
        /// User and Approver are free strings, unlike ApproverUserId, which holds a numeric id;
        /// this class does not define how the text is matched.
        /// </summary>
        private string user;
        public string User
        {
            get { return user; }
            set { user = value; }
        }
        private string approver;
        public string Approver
        {
            get { return approver; }
            set { approver = value; }
        }
        /// <summary>
        /// The id types match those on User: byte for GenderId, short for RoleId, int for
        /// OrganisationId and long for ApproverUserId.
        /// </summary>
        private byte? genderId;
        public byte? GenderId
        {
            get { return genderId; }
            set { genderId = value; }
        }
        private short? roleId;
        public short? RoleId
        {
            get { return roleId; }
            set { roleId = value; }
        }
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
        private bool? activated;
        public bool? Activated
        {
            get { return activated; }
            set { activated = value; }
        }
        private bool? enabled;
        public bool? Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        public UserFilter()
        {
        }
    }
}
