namespace TimesheetWebApplication.Secure.Admin
{
    public partial class JobCodes
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Filter;
        protected global::TimesheetWebApplication.WebUserControls.JobCodeFilter JobCodeFilterWebUserControl;
        protected global::System.Web.UI.WebControls.Button SearchButton;
        protected global::System.Web.UI.WebControls.Button CreateJobCodeButton;
        protected global::System.Web.UI.WebControls.Button CancelButton;
        protected global::System.Web.UI.WebControls.Repeater JobCodesRepeater;
    }
}
