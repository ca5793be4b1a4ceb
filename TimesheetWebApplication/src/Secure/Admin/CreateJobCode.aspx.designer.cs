namespace TimesheetWebApplication.Secure.Admin
{
    public partial class CreateJobCode
    {
        protected global::System.Web.UI.WebControls.ValidationSummary CreateJobCodeValidationSummary;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl OrganisationSection;
        protected global::System.Web.UI.WebControls.DropDownList OrganisationList;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator OrganisationListRequiredFieldValidator;
        protected global::System.Web.UI.WebControls.TextBox CodeTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator CodeTextBoxRequiredFieldValidator;
        protected global::System.Web.UI.WebControls.TextBox NameTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator NameRequiredFieldValidator;
        protected global::System.Web.UI.WebControls.Button CreateJobCodeButton;
        protected global::System.Web.UI.WebControls.Button CancelButton;
    }
}
