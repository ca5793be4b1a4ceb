/*
 * User control offering an organisation drop-down and a job code drop-down for filtering. On the
 * first request, OnInit fills them according to the host page's user. Administrators and users
 * outside any organisation choose an organisation, whose job codes are then loaded. Organisation
 * members see only their own organisation's job codes. The host reads the chosen job code through
 * JobCodeId.
 */
using System;
using BusinessLogicLayer;
using BusinessObjects;
using BusinessObjects.Collections;
using BusinessObjects.Filters;
using TimesheetWebApplication.App_Code;

namespace TimesheetWebApplication.WebUserControls
{
    public partial class ActivityFilter : BaseUserControl
    {
        #region Properties

        public string CssClass
        {
            get { return FilterDiv.Attributes["class"]; }
            set { FilterDiv.Attributes["class"] = value; }
        }

        public long? JobCodeId
        {
            // Index 0 is the NullItem placeholder, so it gives null, meaning no job code was
            // chosen.
            get { return (JobCodeList.SelectedIndex > 0) ? Convert.ToInt64(JobCodeList.SelectedValue) : (long?)null; }
        }

        public string ValidationGroup
        {
            // The getter reports only the organisation validator's group; the setter keeps both
            // validators in the same group.
            get { return OrganisationRequiredFieldValidator.ValidationGroup; }
            set
            {
                OrganisationRequiredFieldValidator.ValidationGroup = value;
                JobCodeRequiredFieldValidator.ValidationGroup = value;
            }
        }

        #endregion

        #region Methods

        protected override void OnInit(EventArgs e)
        {
            // Populating in OnInit, before the page's Page_Load, means the lists are already
            // filled when the host page first reads them.
            base.OnInit(e);
            if (!IsPostBack)
            {
                PopulateControl();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void OrganisationList_IndexChanged(object sender, EventArgs e)
        {
            PopulateJobCodeList(Convert.ToInt32(OrganisationList.SelectedValue));
        }

        private void PopulateControl()
        {
            // The host page must be a SecurePage; with any other page the as cast gives null and
            // the next line throws.
            var securePage = this.Page as SecurePage;

            if (securePage.IsUserAdministrator)
            {
                OrganisationDiv.Visible = true;
                PopulateOrganisationList();
            }
            else if (!securePage.IsUserInOrganisation)
            {
                OrganisationDiv.Visible = true;
                PopulateOrganisationList();
            }
            else
            {
                OrganisationDiv.Visible = false;
                PopulateJobCodeList(securePage.UserOrganisationId);
            }
        }

        private void PopulateOrganisationList()
        {
            OrganisationCollection organisations = OrganisationManager.Instance.GetOrganisations(null);
            OrganisationList.Items.Clear();
            OrganisationList.Items.Add(BasePage.NullItem);
            foreach (Organisation organisation in organisations)
            {
                OrganisationList.Items.Add(new System.Web.UI.WebControls.ListItem(organisation.Name, organisation.OrganisationId.ToString()));
            }
            // Job codes stay empty until an organisation is picked and
            // OrganisationList_IndexChanged loads them.
            JobCodeList.Items.Clear();
            JobCodeList.Items.Add(BasePage.NullItem);
        }

        private void PopulateJobCodeList(int organisationId)
        {
            var jobCodeFilter = new BusinessObjects.Filters.JobCodeFilter();
            jobCodeFilter.OrganisationId = organisationId;

            JobCodeCollection jobCodes = JobCodeManager.Instance.GetJobCodes(jobCodeFilter);

            JobCodeList.Items.Clear();
            JobCodeList.Items.Add(BasePage.NullItem);
            foreach (JobCode jobCode in jobCodes)
            {
                JobCodeList.Items.Add(new System.Web.UI.WebControls.ListItem(jobCode.Name, jobCode.JobCodeId.ToString()));
            }
        }

        #endregion
    }
}
