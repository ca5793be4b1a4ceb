/*
 * Admin page for creating an activity under a job code that belongs to an organisation. On the
 * first request Populate clears the text boxes and decides whether the user must pick an
 * organisation first. If so, choosing one refills the job code list through
 * OrganisationList_SelectedIndexChanged. Users who belong to an organisation get their own
 * organisation's job codes straight away, with the organisation section hidden. The create button
 * passes the chosen job code id, code and name to ActivityManager and shows a success or error
 * message while staying on the page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BusinessObjects;
using BusinessObjects.Filters;
using BusinessObjects.Collections;
using BusinessLogicLayer;
using BusinessLogicLayer.Utilities;
using TimesheetWebApplication.App_Code;

namespace TimesheetWebApplication.Secure.Admin
{
    public partial class CreateActivity : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Filling only on the first request lets postbacks keep the user's list choices and
            // typed values instead of resetting them.
            if (!IsPostBack) Populate();
        }

        protected void CreateActivityButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the Int64 conversion of the selected job code or from the add
                // itself is caught below and reported with the one generic creation error.
                ActivityManager.Instance.AddActivity(Convert.ToInt64(JobCodeList.SelectedValue), CodeTextBox.Text, NameTextBox.Text);
                SuccessMessage(Resources.Main.ActivityCreated);
            }
            catch
            {
                AddErrorMessage(Resources.Main.ActivityCreationError);
            }
        }

        protected void CancelButton_Clicked(object sender, EventArgs e)
        {
            Response.Redirect("~/Secure/Admin/Default.aspx");
        }

        #region Events
        protected void OrganisationList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each organisation item's value is its OrganisationId as text, so it converts back to
            // the id here.
            int organisationId = Convert.ToInt32(OrganisationList.SelectedValue);
            PopulateJobCodeList(organisationId);
        }
        #endregion

        #region Methods
        private void Populate()
        {
            CodeTextBox.Text = string.Empty;
            NameTextBox.Text = string.Empty;

            // Administrators, and users not tied to an organisation, choose the organisation
            // themselves; only users in an organisation get the job code list filled directly from
            // UserOrganisationId.
            if (IsUserAdministrator)
            {
                OrganisationSection.Visible = true;
                PopulateOrganisationList();
            }
            else
            {
                if (!IsUserInOrganisation)
                {
                    OrganisationSection.Visible = true;
                    PopulateOrganisationList();
                }
                else
                {
                    OrganisationSection.Visible = false;
                    PopulateJobCodeList(UserOrganisationId);
                }
            }
        }

        /// <summary>
        /// Fills the organisation list with a leading NullItem followed by every organisation
        /// returned for a null filter, using the name as text and the id as value.
        /// </summary>
        private void PopulateOrganisationList()
        {
            OrganisationCollection organisations = OrganisationManager.Instance.GetOrganisations(null);

            OrganisationList.Items.Clear();
            OrganisationList.Items.Add(NullItem);
            foreach (Organisation organisation in organisations)
                OrganisationList.Items.Add(new ListItem(organisation.Name, organisation.OrganisationId.ToString()));

            // No organisation is chosen yet, so the job code list is reset to just the NullItem
            // until a selection change fills it.
            JobCodeList.Items.Clear();
            JobCodeList.Items.Add(NullItem);
        }

        /// <summary>
        /// Rebuilds the job code list for one organisation, starting with NullItem; the value of
        /// each item is the JobCodeId that CreateActivityButton_Clicked converts to Int64.
        /// </summary>
        private void PopulateJobCodeList(int organisationId)
        {
            JobCodeFilter jobCodeFilter = new JobCodeFilter();
            jobCodeFilter.OrganisationId = organisationId;
            JobCodeCollection jobCodes = JobCodeManager.Instance.GetJobCodes(jobCodeFilter);

            JobCodeList.Items.Clear();
            JobCodeList.Items.Add(NullItem);
            foreach (JobCode jobCode in jobCodes)
                JobCodeList.Items.Add(new ListItem(jobCode.Name, jobCode.JobCodeId.ToString()));
        }
        #endregion
    }
}
