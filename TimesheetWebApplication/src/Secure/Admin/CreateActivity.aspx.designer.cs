namespace TimesheetWebApplication.Secure.Admin
{
    public partial class CreateActivity
    {
        protected global::System.Web.UI.WebControls.ValidationSummary CreateActivityValidationSummary;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl OrganisationSection;
        protected global::System.Web.UI.WebControls.DropDownList OrganisationList;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator OrganisationListRequiredFieldValidator;
        protected global::System.Web.UI.WebControls.DropDownList JobCodeList;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator JobCodeListRequiredFieldValidator;
        protected global::System.Web.UI.WebControls.TextBox CodeTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator CodeTextBoxRequiredFieldValidator;
        protected global::System.Web.UI.WebControls.TextBox NameTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator NameRequiredFieldValidator;
        protected global::System.Web.UI.WebControls.Button CreateActivityButton;
        protected global::System.Web.UI.WebControls.Button CancelButton;
    }
}
