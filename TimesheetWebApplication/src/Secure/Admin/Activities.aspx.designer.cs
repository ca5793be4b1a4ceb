namespace TimesheetWebApplication.Secure.Admin
{
    public partial class Activities
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Filter;
        protected global::TimesheetWebApplication.WebUserControls.ActivityFilter ActivityFilterWebUserControl;
        protected global::System.Web.UI.WebControls.Button SearchButton;
        protected global::System.Web.UI.WebControls.Button CreateActivityButton;
        protected global::System.Web.UI.WebControls.Button CancelButton;
        protected global::System.Web.UI.WebControls.Repeater ActivitiesRepeater;
    }
}
