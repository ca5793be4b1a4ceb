namespace TimesheetWebApplication.Secure.Admin
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.HyperLink UsersLink;
        protected global::System.Web.UI.WebControls.HyperLink CreateUserLink;
        protected global::System.Web.UI.WebControls.HyperLink OrganisationsLink;
        protected global::System.Web.UI.WebControls.HyperLink CreateOrganisationLink;
        protected global::System.Web.UI.WebControls.HyperLink JobCodesLink;
        protected global::System.Web.UI.WebControls.HyperLink CreateJobCodeLink;
        protected global::System.Web.UI.WebControls.HyperLink ActivitiesLink;
        protected global::System.Web.UI.WebControls.HyperLink CreateActivityLink;
        protected global::System.Web.UI.WebControls.HyperLink RolesLink;
        protected global::System.Web.UI.WebControls.HyperLink CreateRoleLink;
        protected global::System.Web.UI.WebControls.HyperLink CreateTimesheetStatusLink;
    }
}
