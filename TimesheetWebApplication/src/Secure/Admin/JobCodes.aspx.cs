/*
 * Admin page that lists job codes for one organisation and lets each row be deleted, disabled or
 * enabled. The organisation comes from the JobCodeFilter control. On a first load, that control
 * may be preset from an encrypted Request parameter, like the one the Organisations page sends.
 * Each action rebinds the repeater from fresh data, so the list shows its result.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using TimesheetWebApplication.App_Code;
using BusinessLogicLayer;
using BusinessObjects;
using BusinessObjects.Collections;
using BusinessObjects.Filters;

namespace TimesheetWebApplication.Secure.Admin
{
    public partial class JobCodes : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // For these users the filter's OrganisationId getter returns their own
                // organisation, so the list can be bound at once without a visible filter.
                if (this.IsUserInOrganisation && !this.IsUserAdministrator)
                {
                    this.Filter.Visible = false;
                    this.PopulateJobCodesRepeater();
                }
                else if (QueryStringManager.HasRequest)
                {
                    // The page's QueryStringManager member supplies the encrypted token, and the
                    // string constructor decrypts it into pairs.
                    QueryStringManager qsm = new QueryStringManager(QueryStringManager.Request);
                    if (qsm.HasOrganisationId)
                    {
                        // The filter filled its list in OnInit, so the organisation can be
                        // selected here, and the setter ignores an id that is not in the list.
                        // Without an OrganisationId, nothing is bound until Search is clicked.
                        this.JobCodeFilterWebUserControl.OrganisationId = qsm.OrganisationId;
                        this.PopulateJobCodesRepeater();
                    }
                }
            }
        }

        protected void SearchButton_Clicked(object sender, EventArgs e)
        {
            this.PopulateJobCodesRepeater();
        }

        protected void DeleteJobCode_Clicked(object sender, EventArgs e)
        {
            try
            {
                // CommandArgument carries the job code id. A parse or service failure is caught
                // and shown as an error, and the list is left as it was.
                long jobCodeId = Convert.ToInt64((sender as LinkButton).CommandArgument);
                JobCodeManager.Instance.DeleteJobCode(jobCodeId);
                this.PopulateJobCodesRepeater();
            }
            catch
            {
                this.AddErrorMessage(Resources.Main.JobCodeDeletionError);
            }
        }

        protected void DisableJobCode_Clicked(object sender, EventArgs e)
        {
            try
            {
                long jobCodeId = Convert.ToInt64((sender as LinkButton).CommandArgument);
                JobCodeManager.Instance.DisableJobCode(jobCodeId);
                this.PopulateJobCodesRepeater();
            }
            catch
            {
                this.AddErrorMessage(Resources.Main.JobCodeUpdateError);
            }
        }

        protected void EnableJobCode_Clicked(object sender, EventArgs e)
        {
            try
            {
                long jobCodeId = Convert.ToInt64((sender as LinkButton).CommandArgument);
                JobCodeManager.Instance.EnableJobCode(jobCodeId);
                this.PopulateJobCodesRepeater();
            }
            catch
            {
                this.AddErrorMessage(Resources.Main.JobCodeUpdateError);
            }
        }

        protected void CancelButton_Clicked(object sender, EventArgs e)
        {
            Response.Redirect("~/Secure/Admin/Default.aspx");
        }

        protected void CreateJobCodeButton_Clicked(object sender, EventArgs e)
        {
            Response.Redirect("~/Secure/Admin/CreateJobCode.aspx");
        }

        private void PopulateJobCodesRepeater()
        {
            JobCodesRepeater.DataSource = this.CreateJobCodesDataTable();
            JobCodesRepeater.DataBind();
        }

        private DataTable CreateJobCodesDataTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Job Code Id", typeof(Int32));
            dt.Columns.Add("Organisation", typeof(string));
            dt.Columns.Add("Code", typeof(string));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Creation Date", typeof(DateTime));
            dt.Columns.Add("Disabled Date", typeof(DateTime));
            dt.Columns.Add("Enabled", typeof(bool));
            JobCodeFilter filter = new JobCodeFilter();
            // This is null when no organisation is chosen.
            filter.OrganisationId = this.JobCodeFilterWebUserControl.OrganisationId;
            JobCodeCollection jobCodes = JobCodeManager.Instance.GetJobCodes(filter);
            foreach (JobCode jc in jobCodes)
            {
                DataRow row = dt.NewRow();
                row["Job Code Id"] = jc.JobCodeId;
                // One organisation lookup is made per job code row.
                row["Organisation"] = OrganisationManager.Instance.GetOrganisation(jc.OrganisationId).Name;
                row["Code"] = jc.Code;
                row["Name"] = jc.Name;
                row["Creation Date"] = jc.CreationDateTime;
                // Enabled is true exactly when there is no disabled date. Otherwise Disabled Date
                // stays DBNull.
                row["Enabled"] = jc.DisabledDateTime == null;
                if (jc.DisabledDateTime != null)
                {
                    row["Disabled Date"] = jc.DisabledDateTime.Value;
                }
                dt.Rows.Add(row);
            }
            return dt;
        }
    }
}
