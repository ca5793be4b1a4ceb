namespace TimesheetWebApplication.Secure
{
    public partial class Timesheet
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl TimesheetSection;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl OwnerDiv;
        protected global::System.Web.UI.WebControls.Label OwnerLabel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl CurrentStatusDiv;
        protected global::System.Web.UI.WebControls.Label CurrentStatusLabel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl LastChangedDiv;
        protected global::System.Web.UI.WebControls.Label LastChangedLabel;
        protected global::System.Web.UI.WebControls.Button BackButton;
        protected global::System.Web.UI.WebControls.Label DateLabel;
        protected global::System.Web.UI.WebControls.Button ForwardButton;
        protected global::System.Web.UI.WebControls.Repeater AttendancesRepeater;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell SatAttendanceSum;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell SunAttendanceSum;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell MonAttendanceSum;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TueAttendanceSum;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell WedAttendanceSum;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell ThurAttendanceSum;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell FriAttendanceSum;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalAttendanceSum;
        protected global::System.Web.UI.WebControls.Repeater ActivitiesRepeater;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell SatActivitySum;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell SunActivitySum;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell MonActivitySum;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TueActivitySum;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell WedActivitySum;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell ThurActivitySum;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell FriActivitySum;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TotalActivitySum;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ButtonsDiv;
        protected global::System.Web.UI.WebControls.DropDownList TimesheetStatusList;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator TimesheetStatusListRequiredFieldValidator;
        protected global::System.Web.UI.WebControls.Button SubmitButton;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl NoOrganisationSection;
        protected global::System.Web.UI.WebControls.Literal NoOrgMessage;
    }
}
