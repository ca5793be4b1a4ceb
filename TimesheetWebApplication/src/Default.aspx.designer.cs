namespace TimesheetWebApplication
{
    public partial class Default
    {
        protected global::TimesheetWebApplication.WebUserControls.Login LoginWebUserControl;
    }
}
