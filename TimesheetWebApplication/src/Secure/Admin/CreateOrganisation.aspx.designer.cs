namespace TimesheetWebApplication.Secure.Admin
{
    public partial class CreateOrganisation
    {
        protected global::System.Web.UI.WebControls.ValidationSummary CreateOrganisationValidationSummary;
        protected global::System.Web.UI.WebControls.TextBox NameTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator NameRequiredFieldValidator;
        protected global::System.Web.UI.WebControls.Button CreateOrganisationButton;
        protected global::System.Web.UI.WebControls.Button CancelButton;
    }
}
