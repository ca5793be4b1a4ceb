namespace TimesheetWebApplication.Secure.Admin
{
    public partial class CreateTimesheetStatus
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl TimesheetStatusMessageSection;
        protected global::System.Web.UI.WebControls.ValidationSummary CreateTimesheetStatusValidationSummary;
        protected global::System.Web.UI.WebControls.TextBox IdTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator IdTextBoxRequiredFieldValidator;
        protected global::System.Web.UI.WebControls.CompareValidator IdTextBoxCompareValidator;
        protected global::System.Web.UI.WebControls.TextBox NameTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator NameRequiredFieldValidator;
        protected global::System.Web.UI.WebControls.Button CreateTimesheetStatusButton;
        protected global::System.Web.UI.WebControls.Button CancelButton;
    }
}
