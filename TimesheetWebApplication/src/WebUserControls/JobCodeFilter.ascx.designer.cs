namespace TimesheetWebApplication.WebUserControls
{
    public partial class JobCodeFilter
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl FilterDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl OrganisationDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl OrganisationLabel;
        protected global::System.Web.UI.WebControls.DropDownList OrganisationList;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator OrganisationRequiredFieldValidator;
    }
}
