/*
 * Pairs a short role id, fixed at construction, with a name that can be changed.
 */
namespace BusinessObjects
{
    public class Role
    {
        #region Public Constructor
        public Role(short roleId, string name)
        {
            RoleId = roleId;
            Name = name;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Uses the same short type as User.RoleId.
        /// </summary>
        public readonly short RoleId;

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        #endregion
    }
}
