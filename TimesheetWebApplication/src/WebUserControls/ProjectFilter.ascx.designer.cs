namespace TimesheetWebApplication.WebUserControls
{
    public partial class ActivityFilter
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl FilterDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl OrganisationDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl OrganisationLabel;
        protected global::System.Web.UI.WebControls.DropDownList OrganisationList;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator OrganisationRequiredFieldValidator;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl JobCodeDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl JobCodeLabel;
        protected global::System.Web.UI.WebControls.DropDownList JobCodeList;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator JobCodeRequiredFieldValidator;
    }
}
