using System;
using System.Web;
using System.Web.UI;

using BusinessLogicLayer;
using BusinessObjects.Filters;
using TimesheetWebApplication.App_Code;

namespace TimesheetWebApplication.Secure
{
    public partial class Timesheets : SecurePage
    {
        /// <summary>
        /// Lists the timesheets of the view named in the encrypted request: the user's own
        /// (MyView, also when no view is given) or those of the users the user approves (Others).
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            CommonConstants.TimesheetView view = CommonConstants.TimesheetView.MyView;
            if (QueryStringManager.HasRequest)
            {
                QueryStringManager qsm = new QueryStringManager(QueryStringManager.Request);
                if (qsm.HasTimesheetView)
                    view = qsm.TimesheetView;
            }

            TimesheetFilter filter = new TimesheetFilter();
            filter.MaxRecords = CommonConstants.Configuration.MaxRowsReturned;
            if (view == CommonConstants.TimesheetView.MyView)
                filter.UserId = UserId;
            else
                filter.ApproverUserId = UserId;

            TimesheetsList.HeaderText = view == CommonConstants.TimesheetView.MyView ? Resources.Timesheet.MyTimesheets : Resources.Timesheet.Timesheets;
            TimesheetsList.ShowUserNameColumn = view == CommonConstants.TimesheetView.Others;
            TimesheetsList.DataSource = TimesheetManager.Instance.GetTimesheets(UserId, filter);
            TimesheetsList.DataBind();
        }
    }
}
