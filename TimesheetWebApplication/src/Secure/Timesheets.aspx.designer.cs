namespace TimesheetWebApplication.Secure
{
    public partial class Timesheets
    {
        protected global::TimesheetWebApplication.WebUserControls.TimesheetsOverview TimesheetsList;
    }
}
