namespace TimesheetWebApplication.Secure.Admin
{
    public partial class CreateRole
    {
        protected global::System.Web.UI.WebControls.ValidationSummary CreateRoleValidationSummary;
        protected global::System.Web.UI.WebControls.TextBox IdTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator IdTextBoxRequiredFieldValidator;
        protected global::System.Web.UI.WebControls.CompareValidator IdTextBoxCompareValidator;
        protected global::System.Web.UI.WebControls.TextBox NameTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator NameRequiredFieldValidator;
        protected global::System.Web.UI.WebControls.Button CreateRoleButton;
        protected global::System.Web.UI.WebControls.Button CancelButton;
    }
}
