using System;
using System.Web;
using System.Web.UI;

using BusinessLogicLayer;
using BusinessObjects.Filters;
using TimesheetWebApplication.App_Code;

namespace TimesheetWebApplication.Secure
{
    /// <summary>
    /// The signed-in home page: the user's latest timesheets and those awaiting the user's
    /// approval, each list linking to the timesheets page in its view.
    /// </summary>
    public partial class Default : SecurePage
    {
        #region Methods

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.PopulatePage();
            }
        }

        /// <summary>
        /// Both lists are capped at TimesheetsOverviewRowCount rows; the More link shows the rest.
        /// </summary>
        private void PopulatePage()
        {
            TimesheetFilter myFilter = new TimesheetFilter();
            myFilter.UserId = this.UserId;
            myFilter.MaxRecords = CommonConstants.Configuration.TimesheetsOverviewRowCount;
            this.MyTimesheetsOverview.DataSource = TimesheetManager.Instance.GetTimesheets(this.UserId, myFilter);
            this.MyTimesheetsOverview.MoreLinkUrl = GetTimesheetsUrl(CommonConstants.TimesheetView.MyView);
            this.MyTimesheetsOverview.DataBind();

            TimesheetFilter approvalFilter = new TimesheetFilter();
            approvalFilter.ApproverUserId = this.UserId;
            approvalFilter.TimesheetStatusId = (short)TimesheetStatusManager.TimesheetStatuses.AwaitingApproval;
            approvalFilter.MaxRecords = CommonConstants.Configuration.TimesheetsOverviewRowCount;
            this.ApprovalTimesheetsOverview.DataSource = TimesheetManager.Instance.GetTimesheets(this.UserId, approvalFilter);
            this.ApprovalTimesheetsOverview.MoreLinkUrl = GetTimesheetsUrl(CommonConstants.TimesheetView.Others);
            this.ApprovalTimesheetsOverview.DataBind();
        }

        /// <summary>
        /// The view goes to the timesheets page in the encrypted Request.
        /// </summary>
        private static string GetTimesheetsUrl(CommonConstants.TimesheetView view)
        {
            QueryStringManager manager = new QueryStringManager();
            manager.Add(CommonConstants.QueryStringVariables.TimesheetView, view.ToString());
            return QueryStringManager.AddValueToUrl(CommonConstants.Urls.Secure.Timesheets, CommonConstants.QueryStringVariables.Request, manager.Encrypt());
        }

        #endregion
    }
}
