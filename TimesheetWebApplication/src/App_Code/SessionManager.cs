using BusinessLogicLayer;

namespace TimesheetWebApplication.App_Code
{
    /// <summary>
    /// Keeps the signed-in user's values in the session.
    /// </summary>
    public class SessionManager
    {
        private SecurePage page;

        public SessionManager(SecurePage page)
        {
            this.page = page;
        }

        /// <summary>
        /// Looked up once from the signed-in e-mail (User.Identity.Name); Global.CreateTicket
        /// clears it, so a new sign-in is followed.
        /// </summary>
        public long UserId
        {
            get
            {
                object userId = this.page.Session[CommonConstants.SessionVariables.UserId];
                if (userId == null)
                {
                    userId = UserManager.Instance.GetUser(this.page.User.Identity.Name).UserId;
                    this.page.Session[CommonConstants.SessionVariables.UserId] = userId;
                }
                return (long)userId;
            }
        }
    }
}
