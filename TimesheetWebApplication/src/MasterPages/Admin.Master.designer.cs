namespace TimesheetWebApplication.MasterPages
{
    public partial class Admin
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder AdminContentPlaceHolder;
    }
}
