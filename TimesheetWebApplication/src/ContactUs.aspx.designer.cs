namespace TimesheetWebApplication
{
    public partial class ContactUs
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ContactUsValidationSummary;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ForgottenPasswordDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl HeaderLabel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SubjectDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SubjectLabel;
        protected global::System.Web.UI.WebControls.DropDownList SubjectList;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator SubjectListRequiredFieldValidator;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MessageDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MessageLabel;
        protected global::System.Web.UI.WebControls.TextBox MessageTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator MessageTextBoxRequiredFieldValidator;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl EmailDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl EmailLabel;
        protected global::System.Web.UI.WebControls.TextBox EmailTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator EmailTextBoxRequiredFieldValidator;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ErrorSection;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ErrorLabel;
        protected global::System.Web.UI.WebControls.Button SendMessageButton;
    }
}
