/*
 * Holds one week of a user's timesheet as two DataTables that a web form binds to repeaters: one
 * for attendance in/out times and one for hours per activity, each with seven day columns running
 * Saturday through Friday from StartDate. The tables are built on first property access from the
 * loaded FullTimesheet, or as a single blank row when none is loaded. On postback the
 * Save...RepeaterData methods replace them with what the posted text boxes hold, normalizing each
 * cell and recording a CSS class that marks invalid cells. Each row has a string Id so rows can be
 * inserted or removed by Id, and GetTimesheet finally turns both tables into dated business
 * entries. The row editing, sum and GetTimesheet methods read the cached table fields directly, so
 * a table must have been built by its property or by a save call before they run.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Web.UI.WebControls;
using BusinessObjects;
using BusinessObjects.Collections;
using BusinessLogicLayer;
using System.Collections.Generic;
using BusinessObjects.Filters;
namespace TimesheetWebApplication.App_Code
{
    /// <summary>
    /// Marked serializable, so a serialized instance carries the two DataTables and the loaded
    /// timesheet along with the week and mode settings.
    /// </summary>
    [Serializable]
    public class TimesheetTable
    {
        #region Private fields

        /// <summary>
        /// Stays null when the instance is built from a user id and date. In that case every
        /// database lookup below falls back to empty cells and a timesheet id of 0.
        /// </summary>
        private FullTimesheet fullTimesheet = null;
        private DateTime startDate;
        /// <summary>
        /// Nullable organisation of the timesheet's user. It is copied into the job code filter, so
        /// the job code list only shows that organisation's codes.
        /// </summary>
        private int? organisationId = null;
        /// <summary>
        /// Copied into the ReadOnly column of every row the class creates. When true, the job code
        /// and activity queries leave their Enabled filter unset.
        /// </summary>
        private bool readOnly;
        
        /// <summary>
        /// Cached attendance grid. Null means it has not been built yet, or was dropped by Clear.
        /// The AttendanceDataTable property rebuilds it from the timesheet on the next access.
        /// </summary>
        private DataTable attendanceDataTable = null;
        /// <summary>
        /// Cached activity grid, following the same null-means-rebuild rule as the attendance
        /// table.
        /// </summary>
        private DataTable activitiesDataTable = null;

        #endregion

        #region Construction

        /// <summary>
        /// Loads an existing timesheet. The week start comes from the timesheet itself, and the
        /// owner's organisation is looked up through UserManager to scope the job code lists.
        /// </summary>
        public TimesheetTable(FullTimesheet fullTimesheet, bool readOnly)
        {
            this.fullTimesheet = fullTimesheet;
            this.startDate = fullTimesheet.StartDate;

            User user = UserManager.Instance.GetUser(fullTimesheet.TimeSheet.UserId);
            organisationId = user.OrganisationId;

            this.readOnly = readOnly;
        }

        /// <summary>
        /// Starts a blank week for a user. fullTimesheet stays null and readOnly keeps its default
        /// of false, so the grid is editable and has one empty row per table.
        /// </summary>
        public TimesheetTable(long userId,DateTime date)
        {
            // The week is normalized to its first day by Utilities.GetWeekStart. The rest of the
            // class treats that day as the Saturday column.
            this.startDate = Utilities.GetWeekStart(date);

            User user = UserManager.Instance.GetUser(userId);
            organisationId = user.OrganisationId;
        }

        #endregion

        #region Public properties

        public DateTime StartDate
        {
            // Drops any time of day, so day offsets added to it always land on midnight of each
            // column's date.
            get { return startDate.Date; }
        }

        public DateTime EndDate
        {
            // The last column's date, six days after StartDate. GetTimesheet passes it to the new
            // Timesheet.
            get { return StartDate.AddDays(6); }
        }

        public FullTimesheet Timesheet
        {
            get { return fullTimesheet; }
        }

        public DataTable AttendanceDataTable
        {
            get
            {
                // The create helper also assigns the field, so only the first access queries the
                // timesheet. Later accesses return the same table, with any edits made to it.
                if (attendanceDataTable == null)
                {
                    return CreateAttendanceDataTableFromDataBase();
                }

                return attendanceDataTable;
            }
        }

        public DataTable ActivitiesDataTable
        {
            get
            {
                // Same lazy build as the attendance table. CreateActivitiesDataTableFromDataBase
                // stores its result in activitiesDataTable.
                if (activitiesDataTable == null)
                {
                    return CreateActivitiesDataTableFromDataBase();
                }

                return activitiesDataTable;
            }
        }

        #endregion

        #region Public methods


        /// <summary>
        /// Empties and discards both cached tables. The next property access therefore rebuilds
        /// them from the loaded timesheet rather than from posted values.
        /// </summary>
        public void Clear()
        {
            if (attendanceDataTable != null)
            {
                attendanceDataTable.Clear();
                attendanceDataTable = null;
            }

            if (activitiesDataTable != null)
            {
                activitiesDataTable.Clear();
                activitiesDataTable = null;
            }
        }

        /// <summary>
        /// Rebuilds the attendance table from the posted repeater, one row per repeater item, with
        /// the same column layout as CreateAttendanceDataTableFromDataBase. Each cell's text goes
        /// through ValidateInOutText. The possibly rounded text is written both to the row and back
        /// into the text box, and the CSS class column shows the weekend or weekday style on
        /// success or the error style on failure. Invalid text is kept as typed, so the user sees
        /// what was rejected.
        /// </summary>
        public DataTable SaveAttendancesRepeaterData(Repeater attendancesRepeater)
        {
            attendanceDataTable = new DataTable();
            attendanceDataTable.Columns.Add("Id");
            attendanceDataTable.Columns.Add("ReadOnly");
            attendanceDataTable.Columns.Add("SatIn");
            attendanceDataTable.Columns.Add("SunIn");
            attendanceDataTable.Columns.Add("MonIn");
            attendanceDataTable.Columns.Add("TueIn");
            attendanceDataTable.Columns.Add("WedIn");
            attendanceDataTable.Columns.Add("ThurIn");
            attendanceDataTable.Columns.Add("FriIn");

            attendanceDataTable.Columns.Add("SatOut");
            attendanceDataTable.Columns.Add("SunOut");
            attendanceDataTable.Columns.Add("MonOut");
            attendanceDataTable.Columns.Add("TueOut");
            attendanceDataTable.Columns.Add("WedOut");
            attendanceDataTable.Columns.Add("ThurOut");
            attendanceDataTable.Columns.Add("FriOut");

            attendanceDataTable.Columns.Add("SatInCssClass");
            attendanceDataTable.Columns.Add("SunInCssClass");
            attendanceDataTable.Columns.Add("MonInCssClass");
            attendanceDataTable.Columns.Add("TueInCssClass");
            attendanceDataTable.Columns.Add("WedInCssClass");
            attendanceDataTable.Columns.Add("ThurInCssClass");
            attendanceDataTable.Columns.Add("FriInCssClass");

            attendanceDataTable.Columns.Add("SatOutCssClass");
            attendanceDataTable.Columns.Add("SunOutCssClass");
            attendanceDataTable.Columns.Add("MonOutCssClass");
            attendanceDataTable.Columns.Add("TueOutCssClass");
            attendanceDataTable.Columns.Add("WedOutCssClass");
            attendanceDataTable.Columns.Add("ThurOutCssClass");
            attendanceDataTable.Columns.Add("FriOutCssClass");

            // Each item must contain an IdLabel and all fourteen named text boxes. FindControl
            // with "as" gives null for a missing control, and the next property read would then
            // throw.
            foreach (RepeaterItem attendanceRepeaterItem in attendancesRepeater.Items)
            {
                Label idLabel = attendanceRepeaterItem.FindControl("IdLabel") as Label;

                TextBox satInTextBox = attendanceRepeaterItem.FindControl("SatInTextBox") as TextBox;
                TextBox sunInTextBox = attendanceRepeaterItem.FindControl("SunInTextBox") as TextBox;
                TextBox monInTextBox = attendanceRepeaterItem.FindControl("MonInTextBox") as TextBox;
                TextBox tueInTextBox = attendanceRepeaterItem.FindControl("TueInTextBox") as TextBox;
                TextBox wedInTextBox = attendanceRepeaterItem.FindControl("WedInTextBox") as TextBox;
                TextBox thurInTextBox = attendanceRepeaterItem.FindControl("ThurInTextBox") as TextBox;
                TextBox friInTextBox = attendanceRepeaterItem.FindControl("FriInTextBox") as TextBox;

                TextBox satOutTextBox = attendanceRepeaterItem.FindControl("SatOutTextBox") as TextBox;
                TextBox sunOutTextBox = attendanceRepeaterItem.FindControl("SunOutTextBox") as TextBox;
                TextBox monOutTextBox = attendanceRepeaterItem.FindControl("MonOutTextBox") as TextBox;
                TextBox tueOutTextBox = attendanceRepeaterItem.FindControl("TueOutTextBox") as TextBox;
                TextBox wedOutTextBox = attendanceRepeaterItem.FindControl("WedOutTextBox") as TextBox;
                TextBox thurOutTextBox = attendanceRepeaterItem.FindControl("ThurOutTextBox") as TextBox;
                TextBox friOutTextBox = attendanceRepeaterItem.FindControl("FriOutTextBox") as TextBox;

                DataRow attendanceRow = attendanceDataTable.NewRow();
                // Reusing the Id shown in the label keeps row identity across postbacks, so Add
                // and Remove calls that follow can find the same row.
                attendanceRow["Id"] = idLabel.Text;
                attendanceRow["ReadOnly"] = readOnly;

                string text = satInTextBox.Text;
                // Saturday and Sunday use the weekend style when valid. Weekday columns below use
                // the plain style, and any invalid cell uses the error style.
                attendanceRow["SatInCssClass"] = (ValidateInOutText(ref text) ? "InOutWeekendTextbox" : "InOutTextboxError");
                attendanceRow["SatIn"] = text;
                // Writing the normalized text back means a value such as 0853 now shows as 0900 in
                // the box, not only in the table.
                satInTextBox.Text = text;

                text = sunInTextBox.Text;
                attendanceRow["SunInCssClass"] = (ValidateInOutText(ref text) ? "InOutWeekendTextbox" : "InOutTextboxError");
                attendanceRow["SunIn"] = text;
                sunInTextBox.Text = text;

                text = monInTextBox.Text;
                attendanceRow["MonInCssClass"] = (ValidateInOutText(ref text) ? "InOutTextbox" : "InOutTextboxError");
                attendanceRow["MonIn"] = text;
                monInTextBox.Text = text;

                text = tueInTextBox.Text;
                attendanceRow["TueInCssClass"] = (ValidateInOutText(ref text) ? "InOutTextbox" : "InOutTextboxError");
                attendanceRow["TueIn"] = text;
                tueInTextBox.Text = text;

                text = wedInTextBox.Text;
                attendanceRow["WedInCssClass"] = (ValidateInOutText(ref text) ? "InOutTextbox" : "InOutTextboxError");
                attendanceRow["WedIn"] = text;
                wedInTextBox.Text = text;

                text = thurInTextBox.Text;
                attendanceRow["ThurInCssClass"] = (ValidateInOutText(ref text) ? "InOutTextbox" : "InOutTextboxError");
                attendanceRow["ThurIn"] = text;
                thurInTextBox.Text = text;

                text = friInTextBox.Text;
                attendanceRow["FriInCssClass"] = (ValidateInOutText(ref text) ? "InOutTextbox" : "InOutTextboxError");
                attendanceRow["FriIn"] = text;
                friInTextBox.Text = text;


                text = satOutTextBox.Text;
                attendanceRow["SatOutCssClass"] = (ValidateInOutText(ref text) ? "InOutWeekendTextbox" : "InOutTextboxError");
                attendanceRow["SatOut"] = text;
                satOutTextBox.Text = text;

                text = sunOutTextBox.Text;
                attendanceRow["SunOutCssClass"] = (ValidateInOutText(ref text) ? "InOutWeekendTextbox" : "InOutTextboxError");
                attendanceRow["SunOut"] = text;
                sunOutTextBox.Text = text;

                text = monOutTextBox.Text;
                attendanceRow["MonOutCssClass"] = (ValidateInOutText(ref text) ? "InOutTextbox" : "InOutTextboxError");
                attendanceRow["MonOut"] = text;
                monOutTextBox.Text = text;

                text = tueOutTextBox.Text;
                attendanceRow["TueOutCssClass"] = (ValidateInOutText(ref text) ? "InOutTextbox" : "InOutTextboxError");
                attendanceRow["TueOut"] = text;
                tueOutTextBox.Text = text;

                text = wedOutTextBox.Text;
                attendanceRow["WedOutCssClass"] = (ValidateInOutText(ref text) ? "InOutTextbox" : "InOutTextboxError");
                attendanceRow["WedOut"] = text;
                wedOutTextBox.Text = text;

                text = thurOutTextBox.Text;
                attendanceRow["ThurOutCssClass"] = (ValidateInOutText(ref text) ? "InOutTextbox" : "InOutTextboxError");
                attendanceRow["ThurOut"] = text;
                thurOutTextBox.Text = text;

                text = friOutTextBox.Text;
                attendanceRow["FriOutCssClass"] = (ValidateInOutText(ref text) ? "InOutTextbox" : "InOutTextboxError");
                attendanceRow["FriOut"] = text;
                friOutTextBox.Text = text;

                attendanceDataTable.Rows.Add(attendanceRow);
            }

            return attendanceDataTable;
        }

        /// <summary>
        /// Inserts a blank row directly below the row whose Id matches, with a fresh Guid Id and
        /// default styles. Its time columns stay DBNull, which converts to an empty string, so the
        /// new row reads as empty everywhere. If no Id matches, nothing is inserted. This reads the
        /// field, so the table must already exist.
        /// </summary>
        public void AddAttendanceRow(string rowId)
        {
            for (int i = 0; i < attendanceDataTable.Rows.Count; i++)
            {
                if (attendanceDataTable.Rows[i]["Id"].ToString() == rowId)
                {
                    DataRow row = attendanceDataTable.NewRow();

                    row["Id"] = Guid.NewGuid().ToString();
                    row["ReadOnly"] = readOnly;
                    row["SatInCssClass"] = "InOutWeekendTextbox";
                    row["SunInCssClass"] = "InOutWeekendTextbox";
                    row["MonInCssClass"] = "InOutTextbox";
                    row["TueInCssClass"] = "InOutTextbox";
                    row["WedInCssClass"] = "InOutTextbox";
                    row["ThurInCssClass"] = "InOutTextbox";
                    row["FriInCssClass"] = "InOutTextbox";
                    row["SatOutCssClass"] = "InOutWeekendTextbox";
                    row["SunOutCssClass"] = "InOutWeekendTextbox";
                    row["MonOutCssClass"] = "InOutTextbox";
                    row["TueOutCssClass"] = "InOutTextbox";
                    row["WedOutCssClass"] = "InOutTextbox";
                    row["ThurOutCssClass"] = "InOutTextbox";
                    row["FriOutCssClass"] = "InOutTextbox";

                    // Inserting at i + 1 puts the new row right under the clicked row, not at the
                    // end. The break stops the loop before it reaches the inserted row.
                    attendanceDataTable.Rows.InsertAt(row, i + 1);
                    break;
                }
            }
        }

        /// <summary>
        /// Removes the row with the matching Id but never the last remaining row, so the repeater
        /// always has at least one row to render. An unknown Id changes nothing.
        /// </summary>
        public void RemoveAttendanceRow(string rowId)
        {
            if (attendanceDataTable.Rows.Count > 1)
            {
                for (int i = 0; i < attendanceDataTable.Rows.Count; i++)
                {
                    if (attendanceDataTable.Rows[i]["Id"].ToString() == rowId)
                    {
                        attendanceDataTable.Rows.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Activity counterpart of SaveAttendancesRepeaterData. It takes the activity from the
        /// drop-down's SelectedValue and the description as typed. Each day's hours go through
        /// ValidateActivityText and are normalized to two decimals before being stored and echoed
        /// back to the text box.
        /// </summary>
        public DataTable SaveActivitiesRepeaterData(Repeater activities)
        {
            activitiesDataTable = new DataTable();
            activitiesDataTable.Columns.Add("Id");
            activitiesDataTable.Columns.Add("ActivityId");
            activitiesDataTable.Columns.Add("ReadOnly");
            activitiesDataTable.Columns.Add("Sat");
            activitiesDataTable.Columns.Add("Sun");
            activitiesDataTable.Columns.Add("Mon");
            activitiesDataTable.Columns.Add("Tue");
            activitiesDataTable.Columns.Add("Wed");
            activitiesDataTable.Columns.Add("Thur");
            activitiesDataTable.Columns.Add("Fri");
            activitiesDataTable.Columns.Add("Description");


            activitiesDataTable.Columns.Add("SatCssClass");
            activitiesDataTable.Columns.Add("SunCssClass");
            activitiesDataTable.Columns.Add("MonCssClass");
            activitiesDataTable.Columns.Add("TueCssClass");
            activitiesDataTable.Columns.Add("WedCssClass");
            activitiesDataTable.Columns.Add("ThurCssClass");
            activitiesDataTable.Columns.Add("FriCssClass");



            foreach (RepeaterItem activityRepeaterItem in activities.Items)
            {
                Label idLabel = activityRepeaterItem.FindControl("IdLabel") as Label;

                DropDownList activityList = activityRepeaterItem.FindControl("ActivityList") as DropDownList;
                TextBox satTextBox = activityRepeaterItem.FindControl("SatTextBox") as TextBox;
                TextBox sunTextBox = activityRepeaterItem.FindControl("SunTextBox") as TextBox;
                TextBox monTextBox = activityRepeaterItem.FindControl("MonTextBox") as TextBox;
                TextBox tueTextBox = activityRepeaterItem.FindControl("TueTextBox") as TextBox;
                TextBox wedTextBox = activityRepeaterItem.FindControl("WedTextBox") as TextBox;
                TextBox thurTextBox = activityRepeaterItem.FindControl("ThurTextBox") as TextBox;
                TextBox friTextBox = activityRepeaterItem.FindControl("FriTextBox") as TextBox;
                TextBox descriptionTextBox = activityRepeaterItem.FindControl("DescriptionTextBox") as TextBox;

                DataRow activityRow = activitiesDataTable.NewRow();
                activityRow["Id"] = idLabel.Text;
                // SelectedValue is the activity id text placed there by PopulateActivityList. An
                // empty list yields an empty string, which GetActivityId later treats as no
                // activity.
                activityRow["ActivityId"] = activityList.SelectedValue;
                activityRow["ReadOnly"] = readOnly;

                string text = satTextBox.Text;
                activityRow["SatCssClass"] = (ValidateActivityText(ref text) ? "InOutWeekendTextbox" : "InOutTextboxError");
                activityRow["Sat"] = text;
                satTextBox.Text = text;

                text = sunTextBox.Text;
                activityRow["SunCssClass"] = (ValidateActivityText(ref text) ? "InOutWeekendTextbox" : "InOutTextboxError");
                activityRow["Sun"] = text;
                sunTextBox.Text = text;

                text = monTextBox.Text;
                activityRow["MonCssClass"] = (ValidateActivityText(ref text) ? "InOutTextbox" : "InOutTextboxError");
                activityRow["Mon"] = text;
                monTextBox.Text = text;

                text = tueTextBox.Text;
                activityRow["TueCssClass"] = (ValidateActivityText(ref text) ? "InOutTextbox" : "InOutTextboxError");
                activityRow["Tue"] = text;
                tueTextBox.Text = text;

                text = wedTextBox.Text;
                activityRow["WedCssClass"] = (ValidateActivityText(ref text) ? "InOutTextbox" : "InOutTextboxError");
                activityRow["Wed"] = text;
                wedTextBox.Text = text;

                text = thurTextBox.Text;
                activityRow["ThurCssClass"] = (ValidateActivityText(ref text) ? "InOutTextbox" : "InOutTextboxError");
                activityRow["Thur"] = text;
                thurTextBox.Text = text;

                text = friTextBox.Text;
                activityRow["FriCssClass"] = (ValidateActivityText(ref text) ? "InOutTextbox" : "InOutTextboxError");
                activityRow["Fri"] = text;
                friTextBox.Text = text;

                // The description is stored without validation and is shared by every day of the
                // row when entries are built.
                activityRow["Description"] = descriptionTextBox.Text;

                activitiesDataTable.Rows.Add(activityRow);
            }

            return activitiesDataTable;
        }

        /// <summary>
        /// Refills the job code drop-down with the organisation's codes, using each code's name as
        /// the text and its id as the value. When activityId is not -1, the activity is loaded and
        /// its job code is preselected. -1 leaves the default first item selected.
        /// </summary>
        public void PopulateJobCodeList(DropDownList jobCodeList, long activityId)
        {
            jobCodeList.Items.Clear();

            JobCodeFilter jobCodesFilter = new JobCodeFilter();
            if (!readOnly)
            {
                jobCodesFilter.Enabled = true;//get only enabled objects in non-read-only mode
            }

            jobCodesFilter.OrganisationId = organisationId;

            JobCodeCollection jobCodes = JobCodeManager.Instance.GetJobCodes(jobCodesFilter);

            foreach (JobCode jobCode in jobCodes)
            {
                ListItem jobCodeItem = new ListItem(jobCode.Name, jobCode.JobCodeId.ToString());
                jobCodeList.Items.Add(jobCodeItem);
            }

            if (activityId != -1)
            {
                Activity activity = ActivityManager.Instance.GetActivity(activityId);
                // Setting SelectedValue to an id not present in the list is rejected by the
                // DropDownList. The activity's job code is therefore expected to be among the
                // codes returned by the filter above.
                jobCodeList.SelectedValue = activity.JobCodeId.ToString();
            }
        }

        /// <summary>
        /// Refills the activity drop-down with the activities of one job code, as name text and id
        /// value. As with job codes, only enabled activities are listed when the grid is editable.
        /// </summary>
        public void PopulateActivityList(DropDownList activityList, long jobCodeId)
        {
            activityList.Items.Clear();

            ActivityFilter activitiesFilter = new ActivityFilter();
            if (!readOnly)
            {
                activitiesFilter.Enabled = true;
            }

            activitiesFilter.JobCodeId = jobCodeId;

            ActivityCollection activities = ActivityManager.Instance.GetActivities(activitiesFilter);

            foreach (Activity activity in activities)
            {
                ListItem activityItem = new ListItem(activity.Name, activity.ActivityId.ToString());
                activityList.Items.Add(activityItem);
            }
        }

        /// <summary>
        /// Looks up the activity of the row with the given Id through the property, so the table
        /// may be built here on first use. It returns -1 for an unknown Id or for a value that will
        /// not convert. For example, a row added by AddActivityRow holds DBNull, and an empty
        /// drop-down posts an empty string.
        /// </summary>
        public long GetActivityId(string rowId)
        {
            foreach (DataRow activityRow in ActivitiesDataTable.Rows)
            {
                if (activityRow["Id"].ToString() == rowId)
                {
                    try
                    {
                        return Convert.ToInt64(activityRow["ActivityId"]);
                    }
                    catch
                    {
                        return -1;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// After the user picks a job code, this points the matching row at that code's first
        /// activity, so the activity list and the row agree. Only the first matching row is
        /// changed.
        /// </summary>
        public void SetActivityId(string rowId, long jobCodeId)
        {
            foreach (DataRow activityRow in ActivitiesDataTable.Rows)
            {
                if (activityRow["Id"].ToString() == rowId)
                {
                    ActivityFilter filter = new ActivityFilter();
                    if (!readOnly)
                    {
                        filter.Enabled = true;
                    }

                    filter.JobCodeId = jobCodeId;
                    ActivityCollection activities = ActivityManager.Instance.GetActivities(filter);
                    // A job code without activities leaves the row with no activity (-1).
                    activityRow["ActivityId"] = (activities.Count > 0) ? activities[0].ActivityId : -1;
                    break;
                }
            }
        }

        /// <summary>
        /// Inserts a blank activity row below the matching row, with a new Guid Id and default
        /// styles. ActivityId, hours and description stay DBNull. No match means no insert, and the
        /// table field must already exist.
        /// </summary>
        public void AddActivityRow(string rowId)
        {
            for (int i = 0; i < activitiesDataTable.Rows.Count; i++)
            {
                if (activitiesDataTable.Rows[i]["Id"].ToString() == rowId)
                {
                    DataRow row = activitiesDataTable.NewRow();

                    row["Id"] = Guid.NewGuid().ToString();
                    row["ReadOnly"] = readOnly;
                    row["SatCssClass"] = "InOutWeekendTextbox";
                    row["SunCssClass"] = "InOutWeekendTextbox";
                    row["MonCssClass"] = "InOutTextbox";
                    row["TueCssClass"] = "InOutTextbox";
                    row["WedCssClass"] = "InOutTextbox";
                    row["ThurCssClass"] = "InOutTextbox";
                    row["FriCssClass"] = "InOutTextbox";
                    activitiesDataTable.Rows.InsertAt(row, i + 1);

                    break;
                }
            }
        }

        /// <summary>
        /// Removes the matching activity row while keeping at least one row in the table.
        /// </summary>
        public void RemoveActivityRow(string rowId)
        {
            if (activitiesDataTable.Rows.Count > 1)
            {
                for (int i = 0; i < activitiesDataTable.Rows.Count; i++)
                {
                    if (activitiesDataTable.Rows[i]["Id"].ToString() == rowId)
                    {
                        activitiesDataTable.Rows.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Totals the hours of every attendance row for one weekday from the HHmm texts. For
        /// example, in 0830 and out 1715 give 17:15 - 08:30 = 8.75. Both times are placed on
        /// today's date only so they can be subtracted, which means an out time earlier than the in
        /// time subtracts.
        /// </summary>
        public decimal GetAttendanceSum(DayOfWeek dayOfWeek)
        {
            decimal sum = 0;

            foreach (DataRow attendanceRow in attendanceDataTable.Rows)
            {
                string inText = null;
                string outText = null;

                switch (dayOfWeek)
                {
                    case DayOfWeek.Friday:
                        inText = attendanceRow["FriIn"].ToString();
                        outText = attendanceRow["FriOut"].ToString();
                        break;
                    case DayOfWeek.Monday:
                        inText = attendanceRow["MonIn"].ToString();
                        outText = attendanceRow["MonOut"].ToString();
                        break;
                    case DayOfWeek.Saturday:
                        inText = attendanceRow["SatIn"].ToString();
                        outText = attendanceRow["SatOut"].ToString();
                        break;
                    case DayOfWeek.Sunday:
                        inText = attendanceRow["SunIn"].ToString();
                        outText = attendanceRow["SunOut"].ToString();
                        break;
                    case DayOfWeek.Thursday:
                        inText = attendanceRow["ThurIn"].ToString();
                        outText = attendanceRow["ThurOut"].ToString();
                        break;
                    case DayOfWeek.Tuesday:
                        inText = attendanceRow["TueIn"].ToString();
                        outText = attendanceRow["TueOut"].ToString();
                        break;
                    case DayOfWeek.Wednesday:
                        inText = attendanceRow["WedIn"].ToString();
                        outText = attendanceRow["WedOut"].ToString();
                        break;
                }

                DateTime? dateIn = null;
                DateTime? dateOut = null;

                // Substring on an empty or short text throws, and so does a non-numeric part. The
                // empty catch then leaves at least dateOut null, so a half-filled or blank pair
                // adds nothing.
                try
                {
                    DateTime now = DateTime.Now;
                    int hour = Convert.ToInt32(inText.Substring(0, 2));
                    int min = Convert.ToInt32(inText.Substring(2, 2));
                    dateIn = new DateTime(now.Year, now.Month, now.Day, hour, min, 0);

                    hour = Convert.ToInt32(outText.Substring(0, 2));
                    min = Convert.ToInt32(outText.Substring(2, 2));
                    dateOut = new DateTime(now.Year, now.Month, now.Day, hour, min, 0);
                }
                catch { }

                if (dateIn != null && dateOut != null)
                {
                    TimeSpan period = dateOut.Value - dateIn.Value;
                    sum += (decimal)period.TotalHours;
                }
            }

            return sum;
        }

        /// <summary>
        /// Sums one weekday's hours over all activity rows. Empty or non-numeric cells throw inside
        /// Convert.ToDecimal and are skipped, so for example 7.50, blank and abc total 7.50.
        /// </summary>
        public decimal GetActivitySum(DayOfWeek dayOfWeek)
        {
            decimal sum = 0;

            foreach (DataRow activityRow in activitiesDataTable.Rows)
            {
                string text = null;

                switch (dayOfWeek)
                {
                    case DayOfWeek.Friday:
                        text = activityRow["Fri"].ToString();
                        break;
                    case DayOfWeek.Monday:
                        text = activityRow["Mon"].ToString();
                        break;
                    case DayOfWeek.Saturday:
                        text = activityRow["Sat"].ToString();
                        break;
                    case DayOfWeek.Sunday:
                        text = activityRow["Sun"].ToString();
                        break;
                    case DayOfWeek.Thursday:
                        text = activityRow["Thur"].ToString();
                        break;
                    case DayOfWeek.Tuesday:
                        text = activityRow["Tue"].ToString();
                        break;
                    case DayOfWeek.Wednesday:
                        text = activityRow["Wed"].ToString();
                        break;
                }

                try
                {
                    sum += Convert.ToDecimal(text);
                }
                catch { }
            }

            return sum;
        }

        /// <summary>
        /// Converts both grids into business objects for saving. The Timesheet id is 0 when no
        /// timesheet was loaded, and the EndDate is the Friday column. The out collections are
        /// always filled even when the method returns false. False means the attendance entries or
        /// the activity entries came out empty. Both table fields must already exist.
        /// </summary>
        public bool GetTimesheet(long userId, out Timesheet timesheet,
            out TimesheetAttendanceEntryCollection attendances, out TimesheetActivityEntryCollection activities)
        {
            
            timesheet = new Timesheet(fullTimesheet == null ? 0 : fullTimesheet.TimeSheet.TimesheetId,userId, EndDate);
            attendances = new TimesheetAttendanceEntryCollection();
            activities = new TimesheetActivityEntryCollection();

            // This local shadows the startDate field but holds the time-stripped StartDate value,
            // which the row helpers offset by day.
            DateTime startDate = StartDate;

            foreach (DataRow row in attendanceDataTable.Rows)
            {
                attendances.AddRange(GetAttendancesFromRow(startDate, row));
            }

            foreach (DataRow row in activitiesDataTable.Rows)
            {
                activities.AddRange(GetActivitiesFromRow(startDate, row));
            }

            if (attendances.Count == 0 || activities.Count == 0)
            {
                return false;
            }

            return true;
        }


        #endregion

        #region Helpers

        /// <summary>
        /// Builds the attendance grid from the loaded timesheet. Row i holds the i-th in/out pair
        /// of each day, so the row count is the timesheet's MaxInOutsInDay, with at least one row.
        /// All cells start with the non-error styles.
        /// </summary>
        private DataTable CreateAttendanceDataTableFromDataBase()
        {
            attendanceDataTable = new DataTable();
            attendanceDataTable.Columns.Add("Id");
            attendanceDataTable.Columns.Add("ReadOnly");
            attendanceDataTable.Columns.Add("SatIn");
            attendanceDataTable.Columns.Add("SunIn");
            attendanceDataTable.Columns.Add("MonIn");
            attendanceDataTable.Columns.Add("TueIn");
            attendanceDataTable.Columns.Add("WedIn");
            attendanceDataTable.Columns.Add("ThurIn");
            attendanceDataTable.Columns.Add("FriIn");

            attendanceDataTable.Columns.Add("SatOut");
            attendanceDataTable.Columns.Add("SunOut");
            attendanceDataTable.Columns.Add("MonOut");
            attendanceDataTable.Columns.Add("TueOut");
            attendanceDataTable.Columns.Add("WedOut");
            attendanceDataTable.Columns.Add("ThurOut");
            attendanceDataTable.Columns.Add("FriOut");

            attendanceDataTable.Columns.Add("SatInCssClass");
            attendanceDataTable.Columns.Add("SunInCssClass");
            attendanceDataTable.Columns.Add("MonInCssClass");
            attendanceDataTable.Columns.Add("TueInCssClass");
            attendanceDataTable.Columns.Add("WedInCssClass");
            attendanceDataTable.Columns.Add("ThurInCssClass");
            attendanceDataTable.Columns.Add("FriInCssClass");

            attendanceDataTable.Columns.Add("SatOutCssClass");
            attendanceDataTable.Columns.Add("SunOutCssClass");
            attendanceDataTable.Columns.Add("MonOutCssClass");
            attendanceDataTable.Columns.Add("TueOutCssClass");
            attendanceDataTable.Columns.Add("WedOutCssClass");
            attendanceDataTable.Columns.Add("ThurOutCssClass");
            attendanceDataTable.Columns.Add("FriOutCssClass");

            // With no timesheet loaded, or a timesheet with no pairs, one row is still created so
            // the form has something to type into.
            int maxInOutsInDay = fullTimesheet == null ? 1 : fullTimesheet.MaxInOutsInDay;
            if (maxInOutsInDay == 0)
            {
                maxInOutsInDay = 1;
            }

            for (int i = 0; i < maxInOutsInDay; i++)
            {
                DataRow row = attendanceDataTable.NewRow();

                row["Id"] = Guid.NewGuid().ToString();
                row["ReadOnly"] = readOnly;
                // Column offsets follow the fixed order Saturday = StartDate through Friday =
                // StartDate + 6. This matches the offsets in GetAttendancesFromRow.
                row["SatIn"] = GetAttendanceText(StartDate, i, true);
                row["SunIn"] = GetAttendanceText(StartDate.AddDays(1), i, true);
                row["MonIn"] = GetAttendanceText(StartDate.AddDays(2), i, true);
                row["TueIn"] = GetAttendanceText(StartDate.AddDays(3), i, true);
                row["WedIn"] = GetAttendanceText(StartDate.AddDays(4), i, true);
                row["ThurIn"] = GetAttendanceText(StartDate.AddDays(5), i, true);
                row["FriIn"] = GetAttendanceText(StartDate.AddDays(6), i, true);
                row["SatOut"] = GetAttendanceText(StartDate, i, false);
                row["SunOut"] = GetAttendanceText(StartDate.AddDays(1), i, false);
                row["MonOut"] = GetAttendanceText(StartDate.AddDays(2), i, false);
                row["TueOut"] = GetAttendanceText(StartDate.AddDays(3), i, false);
                row["WedOut"] = GetAttendanceText(StartDate.AddDays(4), i, false);
                row["ThurOut"] = GetAttendanceText(StartDate.AddDays(5), i, false);
                row["FriOut"] = GetAttendanceText(StartDate.AddDays(6), i, false);

                row["SatInCssClass"] = "InOutWeekendTextbox";
                row["SunInCssClass"] = "InOutWeekendTextbox";
                row["MonInCssClass"] = "InOutTextbox";
                row["TueInCssClass"] = "InOutTextbox";
                row["WedInCssClass"] = "InOutTextbox";
                row["ThurInCssClass"] = "InOutTextbox";
                row["FriInCssClass"] = "InOutTextbox";
                row["SatOutCssClass"] = "InOutWeekendTextbox";
                row["SunOutCssClass"] = "InOutWeekendTextbox";
                row["MonOutCssClass"] = "InOutTextbox";
                row["TueOutCssClass"] = "InOutTextbox";
                row["WedOutCssClass"] = "InOutTextbox";
                row["ThurOutCssClass"] = "InOutTextbox";
                row["FriOutCssClass"] = "InOutTextbox";

                attendanceDataTable.Rows.Add(row);
            }

            return attendanceDataTable;
        }

        /// <summary>
        /// Formats the index-th attendance entry of the date as four-digit HHmm, its start when
        /// isIn is true and its end otherwise. This is the same format ValidateInOutText produces.
        /// A missing entry gives an empty cell. With no timesheet loaded, the lookup throws inside
        /// the try and the cell is likewise empty.
        /// </summary>
        private string GetAttendanceText(DateTime date, int index, bool isIn)
        {
            try
            {
                TimesheetAttendanceEntry entry = fullTimesheet.TimesheetAttendanceEntries.GetEntry(date, index);
                if (entry != null)
                {
                    return isIn ? entry.StartDateTime.ToString("HHmm") : entry.EndDateTime.ToString("HHmm");
                }
            }
            catch
            {
                //If there was some problem we do not display this entry
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds the activity grid with one row per activity in the loaded timesheet, as given by
        /// TotalActivityRows, with at least one row. Each row gets its activity id by position, the
        /// hours for each day, and a description taken from the first day that has an entry.
        /// </summary>
        private DataTable CreateActivitiesDataTableFromDataBase()
        {
            activitiesDataTable = new DataTable();
            activitiesDataTable.Columns.Add("Id");
            activitiesDataTable.Columns.Add("ActivityId");
            activitiesDataTable.Columns.Add("ReadOnly");
            activitiesDataTable.Columns.Add("Sat");
            activitiesDataTable.Columns.Add("Sun");
            activitiesDataTable.Columns.Add("Mon");
            activitiesDataTable.Columns.Add("Tue");
            activitiesDataTable.Columns.Add("Wed");
            activitiesDataTable.Columns.Add("Thur");
            activitiesDataTable.Columns.Add("Fri");
            activitiesDataTable.Columns.Add("Description");


            activitiesDataTable.Columns.Add("SatCssClass");
            activitiesDataTable.Columns.Add("SunCssClass");
            activitiesDataTable.Columns.Add("MonCssClass");
            activitiesDataTable.Columns.Add("TueCssClass");
            activitiesDataTable.Columns.Add("WedCssClass");
            activitiesDataTable.Columns.Add("ThurCssClass");
            activitiesDataTable.Columns.Add("FriCssClass");

            int totalActivityRows = fullTimesheet == null ? 1 : fullTimesheet.TotalActivityRows;
            if (totalActivityRows == 0)
            {
                totalActivityRows = 1;
            }

            for (int i = 0; i < totalActivityRows; i++)
            {
                DataRow row = activitiesDataTable.NewRow();

                // Stays -1 when no timesheet is loaded or the positional lookup throws. Later
                // lookups with -1 find nothing, so that row is blank.
                long activityId = -1;
                if (fullTimesheet != null)
                {
                    try
                    {
                        activityId = fullTimesheet.TimesheetActivityEntries.GetActivityId(i);
                    }
                    catch { }
                }

                row["Id"] = Guid.NewGuid().ToString();
                row["ActivityId"] = activityId;
                row["ReadOnly"] = readOnly;
                row["Sat"] = GetActivityText(StartDate, activityId, false);
                row["Sun"] = GetActivityText(StartDate.AddDays(1), activityId, false);
                row["Mon"] = GetActivityText(StartDate.AddDays(2), activityId, false);
                row["Tue"] = GetActivityText(StartDate.AddDays(3), activityId, false);
                row["Wed"] = GetActivityText(StartDate.AddDays(4), activityId, false);
                row["Thur"] = GetActivityText(StartDate.AddDays(5), activityId, false);
                row["Fri"] = GetActivityText(StartDate.AddDays(6), activityId, false);
                row["Description"] = GetActivityDescription(activityId);

                row["SatCssClass"] = "InOutWeekendTextbox";
                row["SunCssClass"] = "InOutWeekendTextbox";
                row["MonCssClass"] = "InOutTextbox";
                row["TueCssClass"] = "InOutTextbox";
                row["WedCssClass"] = "InOutTextbox";
                row["ThurCssClass"] = "InOutTextbox";
                row["FriCssClass"] = "InOutTextbox";

                activitiesDataTable.Rows.Add(row);
            }

            return activitiesDataTable;
        }

        /// <summary>
        /// Accepts an empty text unchanged, or a decimal from 0 to 24 inclusive, which it rewrites
        /// with two decimals. For example, 7.5 becomes 7.50, while 25 or abc return false and are
        /// left as typed. Parsing uses the current culture through Convert.ToDecimal.
        /// </summary>
        private bool ValidateActivityText(ref string text)
        {
            bool valid = true;

            try
            {
                if (!string.IsNullOrEmpty(text))
                {
                    decimal hours = Convert.ToDecimal(text);
                    if (hours < 0 || hours > 24)
                    {
                        valid = false;
                    }
                    else
                    {
                        text = Convert.ToDecimal(text).ToString("0.00");
                    }
                }
            }
            catch
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Accepts an empty text, or a four-character 24-hour HHmm time, and rounds the minutes to
        /// the nearest quarter hour. For example, 0807 becomes 0800 and 0808 becomes 0815. Rejected
        /// text returns false and is left unchanged.
        /// </summary>
        private bool ValidateInOutText(ref string text)
        {
            bool valid = true;

            try
            {
                if (!string.IsNullOrEmpty(text))
                {
                    // The length is checked after trimming, so a three-digit time such as 830 is
                    // rejected rather than being read as 08:30.
                    if (text.Trim().Length != 4)
                    {
                        valid = false;
                    }
                    else
                    {
                        int time = Convert.ToInt32(text);
                        // Here the whole 4-digit text is compared as a single number, so "2400"
                        // and above are rejected, and so is a minute part of 60 or more.
                        if (time < 0 || time >= 2400 || time % 100 >= 60)
                        {
                            valid = false;
                        }
                        else
                        {
                            int minute = Convert.ToInt32(text.Substring(2, 2));
                            // Divides by 15 and rounds to the nearest whole number. Since minutes
                            // are integers the quotient is never exactly .5, so values 53 to 59
                            // round up to 60 and are carried below.
                            minute = ((int)Math.Round(minute / 15f)) * 15;

                            int hourPart = Convert.ToInt32(text.Substring(0, 2));
                            // 60 minutes rolls into the next hour, for example 0853 becomes 0900.
                            // At hour 23 there is no next hour within the day, so the time is
                            // clamped to the last quarter instead, and 2355 becomes 2345.
                            if (minute == 60)
                            {
                                if (hourPart < 23)
                                {
                                    hourPart++;
                                    minute = 0;
                                }
                                else
                                {
                                    minute = 45;
                                }
                            }

                            text = string.Format("{0:00}", hourPart) + string.Format("{0:00}", minute);
                        }
                    }
                }
            }
            catch
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Fetches the activity's entry for one date and returns either its description or its
        /// hours formatted to two decimals. A missing entry, or no timesheet loaded, yields an
        /// empty string.
        /// </summary>
        private string GetActivityText(DateTime date, long activityId, bool description)
        {
            try
            {
                TimesheetActivityEntry entry = fullTimesheet.TimesheetActivityEntries.GetEntry(date, activityId);

                if (entry != null)
                {
                    return description ? entry.Description : entry.Hours.ToString("0.00");
                }
            }
            catch
            { }

            return string.Empty;
        }

        /// <summary>
        /// Walks the seven dates from StartDate to EndDate inclusive and returns the description of
        /// the first day that has an entry for the activity, or an empty string. The grid holds one
        /// description per row even when the stored entries differ by day.
        /// </summary>
        private string GetActivityDescription(long activityId)
        {
            try
            {
                for (DateTime currDate = StartDate; currDate <= EndDate; currDate = currDate.AddDays(1))
                {
                    TimesheetActivityEntry entry = fullTimesheet.TimesheetActivityEntries.GetEntry(currDate, activityId);
                    if (entry != null)
                    {
                        return entry.Description;
                    }
                }
            }
            catch { }

            return string.Empty;
        }

        /// <summary>
        /// Turns one attendance row into up to seven dated entries, one per day whose in and out
        /// texts both parse as HHmm. A day with only one side filled is dropped. Out earlier than
        /// in is not checked here.
        /// </summary>
        private TimesheetAttendanceEntryCollection GetAttendancesFromRow(DateTime startDate, DataRow row)
        {
            TimesheetAttendanceEntryCollection entries = new TimesheetAttendanceEntryCollection();

            DateTime? startDateTime = GetDateTimeFromAttendanceText(startDate, row["SatIn"].ToString());
            DateTime? endDateTime = GetDateTimeFromAttendanceText(startDate, row["SatOut"].ToString());

            if (startDateTime != null && endDateTime != null)
            {
                entries.Add(new TimesheetAttendanceEntry(startDateTime.Value, endDateTime.Value));
            }


            startDateTime = GetDateTimeFromAttendanceText(startDate.AddDays(1), row["SunIn"].ToString());
            endDateTime = GetDateTimeFromAttendanceText(startDate.AddDays(1), row["SunOut"].ToString());

            if (startDateTime != null && endDateTime != null)
            {
                entries.Add(new TimesheetAttendanceEntry(startDateTime.Value, endDateTime.Value));
            }

            startDateTime = GetDateTimeFromAttendanceText(startDate.AddDays(2), row["MonIn"].ToString());
            endDateTime = GetDateTimeFromAttendanceText(startDate.AddDays(2), row["MonOut"].ToString());

            if (startDateTime != null && endDateTime != null)
            {
                entries.Add(new TimesheetAttendanceEntry(startDateTime.Value, endDateTime.Value));
            }


            startDateTime = GetDateTimeFromAttendanceText(startDate.AddDays(3), row["TueIn"].ToString());
            endDateTime = GetDateTimeFromAttendanceText(startDate.AddDays(3), row["TueOut"].ToString());

            if (startDateTime != null && endDateTime != null)
            {
                entries.Add(new TimesheetAttendanceEntry(startDateTime.Value, endDateTime.Value));
            }

            startDateTime = GetDateTimeFromAttendanceText(startDate.AddDays(4), row["WedIn"].ToString());
            endDateTime = GetDateTimeFromAttendanceText(startDate.AddDays(4), row["WedOut"].ToString());

            if (startDateTime != null && endDateTime != null)
            {
                entries.Add(new TimesheetAttendanceEntry(startDateTime.Value, endDateTime.Value));
            }

            startDateTime = GetDateTimeFromAttendanceText(startDate.AddDays(5), row["ThurIn"].ToString());
            endDateTime = GetDateTimeFromAttendanceText(startDate.AddDays(5), row["ThurOut"].ToString());

            if (startDateTime != null && endDateTime != null)
            {
                entries.Add(new TimesheetAttendanceEntry(startDateTime.Value, endDateTime.Value));
            }


            startDateTime = GetDateTimeFromAttendanceText(startDate.AddDays(6), row["FriIn"].ToString());
            endDateTime = GetDateTimeFromAttendanceText(startDate.AddDays(6), row["FriOut"].ToString());

            if (startDateTime != null && endDateTime != null)
            {
                entries.Add(new TimesheetAttendanceEntry(startDateTime.Value, endDateTime.Value));
            }

            return entries;
        }

        /// <summary>
        /// Turns one activity row into one entry per non-empty day cell, all sharing the row's
        /// activity id and description. Unlike the sum methods, nothing is caught here. An
        /// ActivityId or hours value that will not convert throws out of GetTimesheet.
        /// </summary>
        private TimesheetActivityEntryCollection GetActivitiesFromRow(DateTime startDate, DataRow row)
        {
            TimesheetActivityEntryCollection entries = new TimesheetActivityEntryCollection();

            // The row's ActivityId must convert to a long, as the value posted from the activity
            // drop-down does.
            long activityId = Convert.ToInt64(row["ActivityId"]);
            string description = Convert.ToString(row["Description"]);
            string text = row["Sat"].ToString();


            if (!string.IsNullOrEmpty(text))
            {
                entries.Add(new TimesheetActivityEntry(activityId, Convert.ToDecimal(text), description, startDate.Date));
            }

            text = row["Sun"].ToString();
            if (!string.IsNullOrEmpty(text))
            {
                entries.Add(new TimesheetActivityEntry(activityId, Convert.ToDecimal(text), description, startDate.Date.AddDays(1)));
            }

            text = row["Mon"].ToString();
            if (!string.IsNullOrEmpty(text))
            {
                entries.Add(new TimesheetActivityEntry(activityId, Convert.ToDecimal(text), description, startDate.Date.AddDays(2)));
            }

            text = row["Tue"].ToString();
            if (!string.IsNullOrEmpty(text))
            {
                entries.Add(new TimesheetActivityEntry(activityId, Convert.ToDecimal(text), description, startDate.Date.AddDays(3)));
            }

            text = row["Wed"].ToString();
            if (!string.IsNullOrEmpty(text))
            {
                entries.Add(new TimesheetActivityEntry(activityId, Convert.ToDecimal(text), description, startDate.Date.AddDays(4)));
            }

            text = row["Thur"].ToString();
            if (!string.IsNullOrEmpty(text))
            {
                entries.Add(new TimesheetActivityEntry(activityId, Convert.ToDecimal(text), description, startDate.Date.AddDays(5)));
            }

            text = row["Fri"].ToString();
            if (!string.IsNullOrEmpty(text))
            {
                entries.Add(new TimesheetActivityEntry(activityId, Convert.ToDecimal(text), description, startDate.Date.AddDays(6)));
            }

            return entries;
        }

        /// <summary>
        /// Reads the first two characters as the hour and the next two as the minute, on the given
        /// date. For example, 0830 on the Monday column gives that Monday at 08:30. Empty, short or
        /// non-numeric text, or an hour or minute out of range, returns null.
        /// </summary>
        private DateTime? GetDateTimeFromAttendanceText(DateTime currDate, string text)
        {
            try
            {
                int hour = Convert.ToInt32(text.Substring(0, 2));
                int min = Convert.ToInt32(text.Substring(2, 2));
                return new DateTime(currDate.Year, currDate.Month, currDate.Day, hour, min, 0);
            }
            catch
            {
                return null;
            }
        }

        #endregion
    }
}
