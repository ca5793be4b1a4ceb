/*
 * Lets a signed-in user view, fill in and submit one week's timesheet of attendance and activity
 * rows, and lets an approver change its status. The working copy lives in
 * ViewStateManager.TimesheetTable, so it survives postbacks. The first request picks a timesheet
 * in CheckForTimesheet and binds everything. On each postback, Page_Load first copies the
 * repeaters' entered values back into that table before any button handler runs. Row add and
 * remove and job code changes edit the table, then rebind the affected repeater and recompute both
 * sum rows. Submitting, or moving to a week that already has a saved timesheet, redirects back
 * here with an encrypted Request query value holding the timesheet id.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BusinessObjects;
using BusinessObjects.Filters;
using BusinessObjects.Collections;
using BusinessLogicLayer;
using BusinessLogicLayer.Utilities;
using TimesheetWebApplication.App_Code;
using CommonConstants = BusinessLogicLayer.Utilities.CommonConstants;

namespace TimesheetWebApplication.Secure
{
    public partial class Timesheet : SecurePage
    {
        /// <summary>
        /// Set only when CheckForTimesheet loads a timesheet from the query string; it is not kept
        /// across postbacks, so it is null whenever the Back and Forward handlers call
        /// PopulateTimesheetStatusList.
        /// </summary>
        private Nullable<long> timesheetId = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PopulatePage();
            }
            else
            {
                // Page_Load runs before postback event handlers, so saving the typed values here
                // lets the add, remove and submit handlers work on what the user entered; without
                // it a rebind would drop the edits.
                ViewStateManager.TimesheetTable.SaveAttendancesRepeaterData(AttendancesRepeater);
                ViewStateManager.TimesheetTable.SaveActivitiesRepeaterData(ActivitiesRepeater);
                // Both sum rows are recomputed because each day cell is highlighted by comparing
                // attendance against activity.
                PopulateAttendanceSumFields();
                PopulateActivitySumFields();
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
        }

        protected void SubmitButton_Clicked(object sender, EventArgs e)
        {
            // Index 0 is the NullItem that PopulateTimesheetStatusList puts first, so with no
            // action chosen the click does nothing.
            if (TimesheetStatusList.SelectedIndex > 0)
            {
                // The list item values are the enum names written in PopulateTimesheetStatusList,
                // so Enum.Parse turns the selection back into the action.
                CommonConstants.TimesheetActions action = (CommonConstants.TimesheetActions)Enum.Parse(typeof(CommonConstants.TimesheetActions), TimesheetStatusList.SelectedValue);
                BusinessObjects.Timesheet timesheet = null;
                TimesheetAttendanceEntryCollection attendances = null;
                TimesheetActivityEntryCollection activities = null;

                // Approver path: it needs a loaded timesheet with a positive id and the current
                // user as its approver; it changes only the status and mails the change, and the
                // rows are not saved.
                if ((ViewStateManager.TimesheetTable.Timesheet != null) && (ViewStateManager.TimesheetTable.Timesheet.TimeSheet.TimesheetId > 0) && TimesheetManager.Instance.IsTimesheetApprover(UserId, ViewStateManager.TimesheetTable.Timesheet.TimeSheet.TimesheetId))
                {
                    TimesheetManager.Instance.SetTimesheetStatus(ViewStateManager.TimesheetTable.Timesheet.TimeSheet.TimesheetId, UserId, Convert.ToInt16(action));
                    MailManager.SendTimesheetStatusChangedMessage(ViewStateManager.TimesheetTable.Timesheet.TimeSheet.TimesheetId, this);

                    QueryStringManager qsm = new QueryStringManager();
                    qsm.Add("TimesheetId", ViewStateManager.TimesheetTable.Timesheet.TimeSheet.TimesheetId.ToString());
                    // Redirecting to this page with the encrypted id reloads the timesheet fresh
                    // through CheckForTimesheet instead of keeping the old view state.
                    Response.Redirect(QueryStringManager.AddValueToUrl("~/Secure/Timesheet.aspx", "Request", qsm.Encrypt()));
                }
                else
                {
                    // A false result is reported as missing entries, that is, at least one
                    // attendance and one activity are needed; the action is passed as a short
                    // status to SaveTimesheet.
                    if (ViewStateManager.TimesheetTable.GetTimesheet(SessionManager.UserId, out timesheet, out attendances, out activities))
                    {
                        // This local is separate from the timesheetId field; a returned id of 0 or
                        // more counts as saved, and a negative one, such as -1, shows the submit
                        // failure message.
                        long timesheetId = TimesheetManager.Instance.SaveTimesheet(Convert.ToInt16(action), timesheet, attendances, activities);
                        if (timesheetId >= 0)
                        {
                            MailManager.SendTimesheetStatusChangedMessage(timesheetId, this);

                            QueryStringManager qsm = new QueryStringManager();
                            qsm.Add("TimesheetId", timesheetId.ToString());
                            string queryStringTimesheetUrl = QueryStringManager.AddValueToUrl("~/Secure/Timesheet.aspx", "Request", qsm.Encrypt());
                            Response.Redirect(queryStringTimesheetUrl);
                        }
                        else
                            AddErrorMessage(Resources.Main.FailedToSubmitTimesheet);
                    }
                    else
                    {
                        AddErrorMessage(Resources.Main.AtleastOneAttendanceAndActivityMustBeEntered);
                    }
                }
            }
        }

        /// <summary>
        /// CommandArgument names the row the button belongs to, and the table uses it to place the
        /// new row before the repeater is rebound from the table.
        /// </summary>
        protected void AddAttendanceRowButton_Clicked(object sender, EventArgs e)
        {
            Button addAttendanceRowButton = sender as Button;
            ViewStateManager.TimesheetTable.AddAttendanceRow(addAttendanceRowButton.CommandArgument);

            PopulateAttendancesRepeater();
            PopulateAttendanceSumFields();
            PopulateActivitySumFields();
        }

        /// <summary>
        /// Same flow as adding: the row named by CommandArgument is dropped from the table, then
        /// the repeater and both sum rows are rebuilt.
        /// </summary>
        protected void RemoveAttendanceRowButton_Clicked(object sender, EventArgs e)
        {
            Button removeAttendanceRowButton = sender as Button;
            ViewStateManager.TimesheetTable.RemoveAttendanceRow(removeAttendanceRowButton.CommandArgument);

            PopulateAttendancesRepeater();
            PopulateAttendanceSumFields();
            PopulateActivitySumFields();
        }

        protected void BackButton_Clicked(object sender, EventArgs e)
        {
            // The day before the shown week's start falls in the previous week, and that week's
            // end date is the key used to look up a saved timesheet.
            DateTime date = ViewStateManager.TimesheetTable.StartDate.AddDays(-1);
            BusinessObjects.Timesheet timesheet = TimesheetManager.Instance.GetTimesheet(UserId, Utilities.GetWeekEnd(date));
            if (timesheet != null)
            {
                QueryStringManager qsm = new QueryStringManager();
                qsm.Add("TimesheetId", timesheet.TimesheetId.ToString());
                string queryStringTimesheetUrl = QueryStringManager.AddValueToUrl("~/Secure/Timesheet.aspx", "Request", qsm.Encrypt());
                Response.Redirect(queryStringTimesheetUrl);
            }
            else
            {
                // No saved timesheet exists for that week, so a new table starting on that week's
                // start date is built in view state and the page shows it unsaved.
                ViewStateManager.TimesheetTable = new TimesheetTable(UserId, Utilities.GetWeekStart(date));
                DateLabel.Text = ViewStateManager.TimesheetTable.EndDate.ToString(App_Code.CommonConstants.Configuration.DateFormat);

                OwnerDiv.Visible = false;
                CurrentStatusDiv.Visible = false;
                LastChangedDiv.Visible = false;
                // PopulateTimesheetStatusList below sets ButtonsDiv visibility again from the
                // number of valid statuses.
                ButtonsDiv.Visible = true;

                ViewStateManager.TimesheetTable.Clear();

                PopulateTimesheetStatusList();
                PopulateAttendancesRepeater();
                PopulateActivitiesRepeater();
                PopulateAttendanceSumFields();
                PopulateActivitySumFields();
            }
        }

        protected void ForwardButton_Clicked(object sender, EventArgs e)
        {
            // The day after the shown week's end is in the next week; the lookup and blank-week
            // fallback then mirror BackButton_Clicked.
            DateTime date = ViewStateManager.TimesheetTable.EndDate.AddDays(1);
            BusinessObjects.Timesheet timesheet = TimesheetManager.Instance.GetTimesheet(UserId, Utilities.GetWeekEnd(date));
            if (timesheet != null)
            {
                QueryStringManager qsm = new QueryStringManager();
                qsm.Add("TimesheetId", timesheet.TimesheetId.ToString());
                string queryStringTimesheetUrl = QueryStringManager.AddValueToUrl("~/Secure/Timesheet.aspx", "Request", qsm.Encrypt());
                Response.Redirect(queryStringTimesheetUrl);
            }
            else
            {
                ViewStateManager.TimesheetTable = new TimesheetTable(UserId, Utilities.GetWeekStart(date));
                DateLabel.Text = ViewStateManager.TimesheetTable.EndDate.ToString(App_Code.CommonConstants.Configuration.DateFormat);

                OwnerDiv.Visible = false;
                CurrentStatusDiv.Visible = false;
                LastChangedDiv.Visible = false;

                ViewStateManager.TimesheetTable.Clear();

                PopulateTimesheetStatusList();
                PopulateAttendancesRepeater();
                PopulateActivitiesRepeater();
                PopulateAttendanceSumFields();
                PopulateActivitySumFields();
            }
        }

        /// <summary>
        /// CommandArgument identifies the row, and the table uses it when adding the activity row
        /// before the activity repeater is rebound.
        /// </summary>
        protected void AddActivityRowButton_Clicked(object sender, EventArgs e)
        {
            Button addActivityRowButton = sender as Button;
            ViewStateManager.TimesheetTable.AddActivityRow(addActivityRowButton.CommandArgument);

            PopulateActivitiesRepeater();
            PopulateAttendanceSumFields();
            PopulateActivitySumFields();
        }

        /// <summary>
        /// The table removes the activity row named by CommandArgument, then the repeater and both
        /// sum rows are rebuilt.
        /// </summary>
        protected void RemoveActivityRowButton_Clicked(object sender, EventArgs e)
        {
            Button removeActivityRowButton = sender as Button;
            ViewStateManager.TimesheetTable.RemoveActivityRow(removeActivityRowButton.CommandArgument);

            PopulateActivitiesRepeater();
            PopulateAttendanceSumFields();
            PopulateActivitySumFields();
        }

        protected void JobCodeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The dropdown sits inside a repeater row, so its NamingContainer is that
            // RepeaterItem, and the row's IdLabel text is the key the table uses for the row.
            DropDownList jobCodeList = sender as DropDownList;

            RepeaterItem repeaterItem = jobCodeList.NamingContainer as RepeaterItem;
            Label idLabel = repeaterItem.FindControl("IdLabel") as Label;
            // The selected value is stored for the row through SetActivityId; rebinding then
            // refills that row's job code and activity lists from the stored id.
            ViewStateManager.TimesheetTable.SetActivityId(idLabel.Text, Convert.ToInt64(jobCodeList.SelectedValue));

            PopulateActivitiesRepeater();
            PopulateAttendanceSumFields();
            PopulateActivitySumFields();
        }

        #region Methods
        /// <summary>
        /// Users outside any organisation see only the no-organisation section. When
        /// CheckForTimesheet returns false, the page is redirecting or access was refused, so
        /// nothing is bound.
        /// </summary>
        private void PopulatePage()
        {
            if (IsUserInOrganisation)
            {
                if (CheckForTimesheet())
                {
                    PopulateAttendancesRepeater();
                    PopulateActivitiesRepeater();
                    PopulateAttendanceSumFields();
                    PopulateActivitySumFields();
                    PopulateFieldsAndList();
                }
            }
            else
            {
                TimesheetSection.Visible = false;
                NoOrganisationSection.Visible = true;
            }
        }

        /// <summary>
        /// Returns true only when ViewStateManager holds a table ready to render. Otherwise the
        /// response is a redirect or the timesheet section is hidden, and the caller must skip
        /// binding.
        /// </summary>
        private bool CheckForTimesheet()
        {
            // Shown by default here; the access-denied branch below hides both sections again.
            TimesheetSection.Visible = true;
            NoOrganisationSection.Visible = false;

            //We have data already so do nothing.
            if (!ViewStateManager.HasTimesheetTable)
            {
                // A Request value means an encrypted query string holding a timesheet id, built by
                // this page's own redirects.
                if (QueryStringManager.HasRequest)
                {
                    try
                    {
                        QueryStringManager qsm = new QueryStringManager(QueryStringManager.Request);
                        if (qsm.HasTimesheetId)
                        {
                            //Check whether the current user can access the timesheet.
                            if (TimesheetManager.Instance.CanAccessTimesheet(UserId, qsm.TimesheetId))
                            {
                                //check if the viewer can edit the timesheet.
                                bool isReadOnly = TimesheetManager.Instance.IsTimesheetReadOnly(UserId, qsm.TimesheetId);

                                //if the user is the owner of the timesheet disable buttons where needed.
                                if (TimesheetManager.Instance.IsTimesheetOwner(UserId, qsm.TimesheetId) && isReadOnly)
                                    ButtonsDiv.Visible = false;

                                //if the user is the approver, disable navigation buttons.
                                if (TimesheetManager.Instance.IsTimesheetApprover(UserId, qsm.TimesheetId))
                                {
                                    // Approvers see only the timesheet they were sent to, so week
                                    // navigation is hidden for them.
                                    BackButton.Visible = false;
                                    ForwardButton.Visible = false;
                                }

                                // The table is built from the full stored timesheet, and the id is
                                // kept for the status list lookup later in this request.
                                FullTimesheet fullTimesheet = TimesheetManager.Instance.GetFullTimesheet(qsm.TimesheetId);
                                ViewStateManager.TimesheetTable = new TimesheetTable(fullTimesheet, isReadOnly);
                                timesheetId = qsm.TimesheetId;
                            }
                            else
                            {
                                // A user who may not access the timesheet gets neither section
                                // shown.
                                TimesheetSection.Visible = false;
                                NoOrganisationSection.Visible = false;
                                return false;
                            }
                        }
                        else
                        {
                            // The request decrypted but carried no timesheet id, so the user is
                            // sent to the timesheet list. The response is not ended here, so the
                            // catch below does not take the redirect for a failure.
                            Response.Redirect("~/Secure/Timesheets.aspx", false);
                            return false;
                        }
                    }
                    catch
                    {
                        // Any failure while decrypting or loading the request sends the user to
                        // the error page.
                        Response.Redirect("~/Error.aspx");
                        return false;
                    }
                }
                else
                {
                    // With no request, the current week is used: a blank table starts on the
                    // week's start if nothing is saved for its end date; otherwise the user is
                    // redirected to the saved one so it loads through the query path.
                    BusinessObjects.Timesheet timesheet = TimesheetManager.Instance.GetTimesheet(UserId, Utilities.GetWeekEnd(DateTime.Now));
                    if (timesheet == null)
                    {
                        ViewStateManager.TimesheetTable = new TimesheetTable(UserId, Utilities.GetWeekStart(DateTime.Now));
                    }
                    else
                    {
                        QueryStringManager qsm = new QueryStringManager();
                        qsm.Add("TimesheetId", timesheet.TimesheetId.ToString());
                        string queryStringTimesheetUrl = QueryStringManager.AddValueToUrl("~/Secure/Timesheet.aspx", "Request", qsm.Encrypt());
                        Response.Redirect(queryStringTimesheetUrl);
                        return false;
                    }
                }
            }
            // Also reached when view state already holds a table, which is then used as is.
            return true;
        }

        /// <summary>
        /// Binds the attendance rows straight from the view-state table; the entered values come
        /// back through SaveAttendancesRepeaterData on the next postback.
        /// </summary>
        private void PopulateAttendancesRepeater()
        {
            AttendancesRepeater.DataSource = ViewStateManager.TimesheetTable.AttendanceDataTable;
            AttendancesRepeater.DataBind();
        }

        private void PopulateActivitiesRepeater()
        {
            ActivitiesRepeater.DataSource = ViewStateManager.TimesheetTable.ActivitiesDataTable;
            ActivitiesRepeater.DataBind();

            // The row dropdowns exist only after DataBind, so they are filled per row here after
            // binding.
            foreach (RepeaterItem item in ActivitiesRepeater.Items)
            {
                Label idLabel = item.FindControl("IdLabel") as Label;
                DropDownList jobCodeList = item.FindControl("JobCodeList") as DropDownList;
                DropDownList activityList = item.FindControl("ActivityList") as DropDownList;

                // The job code list is filled from the row's activity id, and the activity list
                // from the selected job code, so this order keeps the saved activity selectable
                // when it is set after. A new row (-1) keeps the list's first activity.
                long activityId = ViewStateManager.TimesheetTable.GetActivityId(idLabel.Text);
                ViewStateManager.TimesheetTable.PopulateJobCodeList(jobCodeList, activityId);
                ViewStateManager.TimesheetTable.PopulateActivityList(activityList, Convert.ToInt64(jobCodeList.SelectedValue));
                if (activityId != -1)
                    activityList.SelectedValue = activityId.ToString();
            }
        }

        /// <summary>
        /// Asks the manager which status changes this user may make on the timesheet, with a null
        /// id when none was loaded from the query string this request. No valid changes hides the
        /// submit area entirely.
        /// </summary>
        private void PopulateTimesheetStatusList()
        {
            TimesheetStatusCollection timesheetStatusUpdates = TimesheetManager.Instance.GetValidTimesheetStatues(UserId, this.timesheetId);

            if (timesheetStatusUpdates.Count > 0)
            {
                ButtonsDiv.Visible = true;
                TimesheetStatusList.Items.Clear();
                // NullItem stays at index 0 so SubmitButton_Clicked can tell that no action was
                // chosen.
                TimesheetStatusList.Items.Add(NullItem);
                foreach (TimesheetStatus timesheetStatus in timesheetStatusUpdates)
                {
                    CommonConstants.TimesheetActions action = (CommonConstants.TimesheetActions)timesheetStatus.TimesheetStatusId;
                    // Text and value are both the action's enum name, which SubmitButton_Clicked
                    // parses back with Enum.Parse.
                    TimesheetStatusList.Items.Add(new ListItem(action.ToString(), action.ToString()));
                }
            }
            else
            {
                ButtonsDiv.Visible = false;
            }
        }

        /// <summary>
        /// For each day from Saturday to Friday, this shows the attendance sum, adds it to the week
        /// total, and marks the cell with SumErrorClassName when it differs from that day's
        /// activity sum. For example, 8 attendance hours against 7.5 activity hours on Monday flags
        /// the Monday cell, and 8 goes into the total.
        /// </summary>
        private void PopulateAttendanceSumFields()
        {
            decimal totalSum = new decimal(0);
            decimal sum = new decimal(0);

            //Saturday
            sum = ViewStateManager.TimesheetTable.GetAttendanceSum(DayOfWeek.Saturday);
            totalSum = totalSum + sum;
            SatAttendanceSum.InnerText = sum.ToString();
            // Resetting the class first clears a highlight left from an earlier mismatch that the
            // user has since corrected.
            SatAttendanceSum.Attributes["class"] = string.Empty;
            if (sum != ViewStateManager.TimesheetTable.GetActivitySum(DayOfWeek.Saturday))
                SatAttendanceSum.Attributes["class"] = "SumErrorClassName";
            
            //Sunday
            sum = ViewStateManager.TimesheetTable.GetAttendanceSum(DayOfWeek.Sunday);
            totalSum = totalSum + sum;
            SunAttendanceSum.InnerText = sum.ToString();
            SunAttendanceSum.Attributes["class"] = string.Empty;
            if (sum != ViewStateManager.TimesheetTable.GetActivitySum(DayOfWeek.Sunday))
                SunAttendanceSum.Attributes["class"] = "SumErrorClassName";

            //Monday
            sum = ViewStateManager.TimesheetTable.GetAttendanceSum(DayOfWeek.Monday);
            totalSum = totalSum + sum;
            MonAttendanceSum.InnerText = sum.ToString();
            MonAttendanceSum.Attributes["class"] = string.Empty;
            if (sum != ViewStateManager.TimesheetTable.GetActivitySum(DayOfWeek.Monday))
                MonAttendanceSum.Attributes["class"] = "SumErrorClassName";

            //Tuesday
            sum = ViewStateManager.TimesheetTable.GetAttendanceSum(DayOfWeek.Tuesday);
            totalSum = totalSum + sum;
            TueAttendanceSum.InnerText = sum.ToString();
            TueAttendanceSum.Attributes["class"] = string.Empty;
            if (sum != ViewStateManager.TimesheetTable.GetActivitySum(DayOfWeek.Tuesday))
                TueAttendanceSum.Attributes["class"] = "SumErrorClassName";

            //Wednesday
            sum = ViewStateManager.TimesheetTable.GetAttendanceSum(DayOfWeek.Wednesday);
            totalSum = totalSum + sum;
            WedAttendanceSum.InnerText = sum.ToString();
            WedAttendanceSum.Attributes["class"] = string.Empty;
            if (sum != ViewStateManager.TimesheetTable.GetActivitySum(DayOfWeek.Wednesday))
                WedAttendanceSum.Attributes["class"] = "SumErrorClassName";

            //Thursday
            sum = ViewStateManager.TimesheetTable.GetAttendanceSum(DayOfWeek.Thursday);
            totalSum = totalSum + sum;
            ThurAttendanceSum.InnerText = sum.ToString();
            ThurAttendanceSum.Attributes["class"] = string.Empty;
            if (sum != ViewStateManager.TimesheetTable.GetActivitySum(DayOfWeek.Thursday))
                ThurAttendanceSum.Attributes["class"] = "SumErrorClassName";

            //Friday
            sum = ViewStateManager.TimesheetTable.GetAttendanceSum(DayOfWeek.Friday);
            totalSum = totalSum + sum;
            FriAttendanceSum.InnerText = sum.ToString();
            FriAttendanceSum.Attributes["class"] = string.Empty;
            if (sum != ViewStateManager.TimesheetTable.GetActivitySum(DayOfWeek.Friday))
                FriAttendanceSum.Attributes["class"] = "SumErrorClassName";

            // The week total is only displayed; unlike the day cells it is never compared or
            // highlighted.
            TotalAttendanceSum.InnerText = totalSum.ToString();
        }

        /// <summary>
        /// Mirror of PopulateAttendanceSumFields for the activity row: each day's activity sum is
        /// shown, totalled, and highlighted when it differs from that day's attendance sum, so a
        /// mismatch marks both cells of the day.
        /// </summary>
        private void PopulateActivitySumFields()
        {
            decimal totalSum = new decimal(0);
            decimal sum = new decimal(0);

            //Saturday
            sum = ViewStateManager.TimesheetTable.GetActivitySum(DayOfWeek.Saturday);
            totalSum = totalSum + sum;
            SatActivitySum.InnerText = sum.ToString();
            SatActivitySum.Attributes["class"] = string.Empty;
            if (sum != ViewStateManager.TimesheetTable.GetAttendanceSum(DayOfWeek.Saturday))
                SatActivitySum.Attributes["class"] = "SumErrorClassName";

            //Sunday
            sum = ViewStateManager.TimesheetTable.GetActivitySum(DayOfWeek.Sunday);
            totalSum = totalSum + sum;
            SunActivitySum.InnerText = sum.ToString();
            SunActivitySum.Attributes["class"] = string.Empty;
            if (sum != ViewStateManager.TimesheetTable.GetAttendanceSum(DayOfWeek.Sunday))
                SunActivitySum.Attributes["class"] = "SumErrorClassName";

            //Monday
            sum = ViewStateManager.TimesheetTable.GetActivitySum(DayOfWeek.Monday);
            totalSum = totalSum + sum;
            MonActivitySum.InnerText = sum.ToString();
            MonActivitySum.Attributes["class"] = string.Empty;
            if (sum != ViewStateManager.TimesheetTable.GetAttendanceSum(DayOfWeek.Monday))
                MonActivitySum.Attributes["class"] = "SumErrorClassName";

            //Tuesday
            sum = ViewStateManager.TimesheetTable.GetActivitySum(DayOfWeek.Tuesday);
            totalSum = totalSum + sum;
            TueActivitySum.InnerText = sum.ToString();
            TueActivitySum.Attributes["class"] = string.Empty;
            if (sum != ViewStateManager.TimesheetTable.GetAttendanceSum(DayOfWeek.Tuesday))
                TueActivitySum.Attributes["class"] = "SumErrorClassName";

            //Wednesday
            sum = ViewStateManager.TimesheetTable.GetActivitySum(DayOfWeek.Wednesday);
            totalSum = totalSum + sum;
            WedActivitySum.InnerText = sum.ToString();
            WedActivitySum.Attributes["class"] = string.Empty;
            if (sum != ViewStateManager.TimesheetTable.GetAttendanceSum(DayOfWeek.Wednesday))
                WedActivitySum.Attributes["class"] = "SumErrorClassName";

            //Thursday
            sum = ViewStateManager.TimesheetTable.GetActivitySum(DayOfWeek.Thursday);
            totalSum = totalSum + sum;
            ThurActivitySum.InnerText = sum.ToString();
            ThurActivitySum.Attributes["class"] = string.Empty;
            if (sum != ViewStateManager.TimesheetTable.GetAttendanceSum(DayOfWeek.Thursday))
                ThurActivitySum.Attributes["class"] = "SumErrorClassName";

            //Friday
            sum = ViewStateManager.TimesheetTable.GetActivitySum(DayOfWeek.Friday);
            totalSum = totalSum + sum;
            FriActivitySum.InnerText = sum.ToString();
            FriActivitySum.Attributes["class"] = string.Empty;
            if (sum != ViewStateManager.TimesheetTable.GetAttendanceSum(DayOfWeek.Friday))
                FriActivitySum.Attributes["class"] = "SumErrorClassName";

            TotalActivitySum.InnerText = totalSum.ToString();
        }

        /// <summary>
        /// Fills the status list and shows the week's end date in the configured format. Owner,
        /// current status and last change come from the saved timesheet; these parts are hidden for
        /// an unsaved week, whose Timesheet is null.
        /// </summary>
        private void PopulateFieldsAndList()
        {
            PopulateTimesheetStatusList();
            DateLabel.Text = ViewStateManager.TimesheetTable.EndDate.ToString(App_Code.CommonConstants.Configuration.DateFormat);
            if (ViewStateManager.TimesheetTable.Timesheet != null)
            {
                OwnerLabel.Text = UserManager.Instance.GetUser(ViewStateManager.TimesheetTable.Timesheet.TimeSheet.UserId).FullName;
                // The stored status id is cast to TimesheetStatusManager.TimesheetStatuses so the
                // label shows the status name rather than the number.
                CurrentStatusLabel.Text = ((TimesheetStatusManager.TimesheetStatuses)ViewStateManager.TimesheetTable.Timesheet.TimeSheet.TimesheetStatusId).ToString();
                LastChangedLabel.Text = ViewStateManager.TimesheetTable.Timesheet.TimeSheet.StatusChangeDateTime.ToString();
            }
            else
            {
                OwnerDiv.Visible = false;
                CurrentStatusDiv.Visible = false;
                LastChangedDiv.Visible = false;
            }
        }
        #endregion
    }
}
