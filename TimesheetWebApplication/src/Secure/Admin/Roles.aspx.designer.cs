namespace TimesheetWebApplication.Secure.Admin
{
    public partial class Roles
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl RoleMessageSection;
        protected global::System.Web.UI.WebControls.Repeater RolesRepeater;
        protected global::System.Web.UI.WebControls.Button CreateRoleButton;
        protected global::System.Web.UI.WebControls.Button CancelButton;
    }
}
