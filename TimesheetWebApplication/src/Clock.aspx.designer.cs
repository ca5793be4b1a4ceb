namespace TimesheetWebApplication
{
    public partial class Clock
    {
        protected global::TimesheetWebApplication.WebUserControls.Clock ClockWebUserControl;
    }
}
