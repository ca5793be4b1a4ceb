namespace TimesheetWebApplication.Secure.Admin
{
    public partial class EditUser
    {
        protected global::System.Web.UI.WebControls.ValidationSummary CreateUserSummary;
        protected global::System.Web.UI.WebControls.TextBox EmployeeIdTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator EmployeeIdTextBoxRequiredFieldValidator;
        protected global::System.Web.UI.WebControls.DropDownList GenderList;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator GenderListRequiredFieldValidator;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl RoleSection;
        protected global::System.Web.UI.WebControls.DropDownList RoleList;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RoleListRequiredFieldValidator;
        protected global::System.Web.UI.WebControls.TextBox EmailTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator EmailTextBoxRequiredFieldValidator;
        protected global::System.Web.UI.WebControls.TextBox FirstnameTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator FirstnameTextBoxRequiredFieldValidator;
        protected global::System.Web.UI.WebControls.TextBox SurnameTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator SurnameTextBoxRequiredFieldValidator;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl OrganisationSection;
        protected global::System.Web.UI.WebControls.DropDownList OrganisationList;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ApproverSection;
        protected global::System.Web.UI.WebControls.DropDownList ApproverList;
        protected global::System.Web.UI.WebControls.Button UpdateUserButton;
        protected global::System.Web.UI.WebControls.Button CancelButton;
    }
}
