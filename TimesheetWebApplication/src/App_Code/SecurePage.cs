/*
 * Page base for signed-in users. Its PreInit runs after BasePage's because handlers fire in
 * subscription order and base constructors subscribe first. It redirects anonymous requests to the
 * public home page, and otherwise creates the SessionManager from which UserId is read. The
 * organisation properties load the user again on each access, and the role properties test role
 * membership by lowercase name.
 */
using System.Web;
using System.Web.UI;
using BusinessLogicLayer;

namespace TimesheetWebApplication.App_Code
{
    public class SecurePage : BasePage
    {
        private SessionManager sessionManager;

        public SecurePage()
        {
            this.PreInit += new System.EventHandler(this.SecurePage_PreInit);
        }

        public SessionManager SessionManager
        {
            get
            {
                return this.sessionManager;
            }
        }

        public long UserId
        {
            get
            {
                return this.SessionManager.UserId;
            }
        }

        public bool IsUserInOrganisation
        {
            get
            {
                // No result is cached, so each read makes a new user lookup.
                return UserManager.Instance.GetUser(this.UserId).OrganisationId.HasValue;
            }
        }

        public int UserOrganisationId
        {
            get
            {
                // Nullable.Value throws InvalidOperationException for a user with no organisation,
                // so callers check IsUserInOrganisation first.
                return UserManager.Instance.GetUser(this.UserId).OrganisationId.Value;
            }
        }

        public bool IsUserAdministrator
        {
            get
            {
                return this.User.IsInRole("administrator".ToLower());
            }
        }

        public bool IsUserManager
        {
            get
            {
                return this.User.IsInRole("manager".ToLower());
            }
        }

        public bool IsUserStandard
        {
            get
            {
                return this.User.IsInRole("standard".ToLower());
            }
        }

        private void SecurePage_PreInit(object sender, System.EventArgs e)
        {
            if (!this.User.Identity.IsAuthenticated)
            {
                Response.Redirect("~/Default.aspx");
                // Returning here keeps a SessionManager from being created for an anonymous
                // request.
                return;
            }

            this.sessionManager = new SessionManager(this);
        }
    }
}
