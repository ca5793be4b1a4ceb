namespace TimesheetWebApplication.WebUserControls
{
    public partial class Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl LoginDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl HeaderLabel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl EmailLabel;
        protected global::System.Web.UI.WebControls.TextBox EmailTextbox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator EmailTextboxValidator;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PasswordLabel;
        protected global::System.Web.UI.WebControls.TextBox PasswordTextbox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator PasswordTextboxValidator;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl KeepMeLoggedInSection;
        protected global::System.Web.UI.WebControls.CheckBox KeepMeLoggedInCheckbox;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ErrorSection;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ErrorLabel;
        protected global::System.Web.UI.WebControls.Button LoginInButton;
    }
}
