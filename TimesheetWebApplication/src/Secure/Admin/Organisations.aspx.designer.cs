namespace TimesheetWebApplication.Secure.Admin
{
    public partial class Organisations
    {
        protected global::System.Web.UI.WebControls.Repeater OrganisationsRepeater;
        protected global::System.Web.UI.WebControls.Button CreateOrganisationButton;
        protected global::System.Web.UI.WebControls.Button CancelButton;
    }
}
