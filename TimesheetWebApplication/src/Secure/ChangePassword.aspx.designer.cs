namespace TimesheetWebApplication.Secure
{
    public partial class ChangePassword
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ChangePasswordValidationSummary;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ChangePasswordDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl HeaderLabel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl OldPasswordLabel;
        protected global::System.Web.UI.WebControls.TextBox OldPasswordTextbox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator OldPasswordTextboxValidator;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl NewPasswordLabel;
        protected global::System.Web.UI.WebControls.TextBox NewPasswordTextbox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator NewPasswordTextboxValidator;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ConfirmNewPasswordLabel;
        protected global::System.Web.UI.WebControls.TextBox ConfirmNewPasswordTextbox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator ConfirmNewPasswordTextboxValidator;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ErrorSection;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ErrorLabel;
        protected global::System.Web.UI.WebControls.Button ChangePasswordButton;
        protected global::System.Web.UI.WebControls.Button CancelButton;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PasswordChangedDiv;
    }
}
