namespace TimesheetWebApplication.WebUserControls
{
    public partial class UserFilter
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl FilterDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl UserLabel;
        protected global::System.Web.UI.WebControls.TextBox UserTextBox;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ApproverLabel;
        protected global::System.Web.UI.WebControls.TextBox ApproverTextBox;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl GenderLabel;
        protected global::System.Web.UI.WebControls.DropDownList GenderList;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl RoleLabel;
        protected global::System.Web.UI.WebControls.DropDownList RoleList;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl OrganisationDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl OrganisationLabel;
        protected global::System.Web.UI.WebControls.DropDownList OrganisationList;
    }
}
