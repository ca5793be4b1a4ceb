/*
 * Admin page that lists the activities of one job code and lets the admin delete, disable or
 * enable each one. Each row action reads the activity id from the clicked LinkButton's
 * CommandArgument and calls ActivityManager. It then rebinds the repeater through
 * PopulateActivitiesRepeater, which rebuilds a DataTable from the filter control's current job
 * code. Any exception in an action is swallowed, and a localized error message is shown in its
 * place.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

using TimesheetWebApplication.App_Code;
using BusinessLogicLayer;
using BusinessObjects;
using BusinessObjects.Collections;

namespace TimesheetWebApplication.Secure.Admin
{
    public partial class Activities : AdminPage
    {
        /// <summary>
        /// The list stays empty until a job code is chosen in the filter and Search is clicked.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebinding reads the filter control's job code at click time, so a changed filter takes
        /// effect only on the next Search or row action.
        /// </summary>
        protected void SearchButton_Clicked(object sender, EventArgs e)
        {
            this.PopulateActivitiesRepeater();
        }

        /// <summary>
        /// The row's LinkButton carries the activity id. A failure shows an error and leaves the
        /// list unbound.
        /// </summary>
        protected void DeleteActivity_Clicked(object sender, EventArgs e)
        {
            try
            {
                // An empty or non-numeric CommandArgument makes Convert.ToInt64 throw. A sender
                // that is not a LinkButton makes the property access throw. Either way control
                // lands in the catch.
                long activityId = Convert.ToInt64((sender as LinkButton).CommandArgument);
                ActivityManager.Instance.DeleteActivity(activityId);
                // The rebind runs only after a successful delete, so the deleted row disappears.
                // If the delete throws, the rebind is skipped.
                this.PopulateActivitiesRepeater();
            }
            catch
            {
                this.AddErrorMessage(Resources.Main.ActivityDeletionError);
            }
        }

        protected void DisableActivity_Clicked(object sender, EventArgs e)
        {
            try
            {
                long activityId = Convert.ToInt64((sender as LinkButton).CommandArgument);
                ActivityManager.Instance.DisableActivity(activityId);
                this.PopulateActivitiesRepeater();
            }
            catch
            {
                // Disable and Enable both report ActivityUpdateError, so the user sees the same
                // message for either failure.
                this.AddErrorMessage(Resources.Main.ActivityUpdateError);
            }
        }

        protected void EnableActivity_Clicked(object sender, EventArgs e)
        {
            try
            {
                long activityId = Convert.ToInt64((sender as LinkButton).CommandArgument);
                ActivityManager.Instance.EnableActivity(activityId);
                this.PopulateActivitiesRepeater();
            }
            catch
            {
                this.AddErrorMessage(Resources.Main.ActivityUpdateError);
            }
        }

        protected void CancelButton_Clicked(object sender, EventArgs e)
        {
            Response.Redirect(CommonConstants.Urls.Secure.Admin.Default);
        }

        protected void CreateActivityButton_Clicked(object sender, EventArgs e)
        {
            Response.Redirect(CommonConstants.Urls.Secure.Admin.CreateActivity);
        }

        private void PopulateActivitiesRepeater()
        {
            ActivitiesRepeater.DataSource = this.CreateActivitiesDataTable();
            ActivitiesRepeater.DataBind();
        }

        /// <summary>
        /// Builds one row per activity of the job code chosen in the filter control.
        /// </summary>
        private DataTable CreateActivitiesDataTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Activity Id", typeof(Int64));
            dt.Columns.Add("Code", typeof(string));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Creation Date", typeof(DateTime));
            // Disabled Date stays DBNull for enabled activities, because the loop below sets it
            // only when DisabledDateTime has a value.
            dt.Columns.Add("Disabled Date", typeof(DateTime));
            dt.Columns.Add("Enabled", typeof(bool));
            BusinessObjects.Filters.ActivityFilter filter = new BusinessObjects.Filters.ActivityFilter();
            // Read each time the table is built, so every rebind, including those after row
            // actions, uses whatever job code the filter holds at that moment.
            filter.JobCodeId = this.ActivityFilterWebUserControl.JobCodeId;
            ActivityCollection activities = ActivityManager.Instance.GetActivities(filter);
            foreach (Activity activity in activities)
            {
                DataRow row = dt.NewRow();
                row["Activity Id"] = activity.ActivityId;
                row["Code"] = activity.Code;
                row["Name"] = activity.Name;
                row["Creation Date"] = activity.CreationDateTime;
                // Enabled is true exactly when the activity has no disabled date.
                row["Enabled"] = activity.DisabledDateTime == null;
                if (activity.DisabledDateTime != null)
                {
                    row["Disabled Date"] = activity.DisabledDateTime.Value;
                }
                dt.Rows.Add(row);
            }
            return dt;
        }
    }
}
