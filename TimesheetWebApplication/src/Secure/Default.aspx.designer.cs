namespace TimesheetWebApplication.Secure
{
    public partial class Default
    {
        protected global::TimesheetWebApplication.WebUserControls.TimesheetsOverview MyTimesheetsOverview;
        protected global::TimesheetWebApplication.WebUserControls.TimesheetsOverview ApprovalTimesheetsOverview;
    }
}
