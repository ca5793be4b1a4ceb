/*
 * Form for creating a job code. On first load, Populate shows an organisation drop-down to
 * administrators and to users outside any organisation, filled with NullItem followed by the
 * organisations returned for a null filter; for other users the drop-down is hidden. The create
 * click applies the same test to take the organisation either from that list or from the user's
 * own organisation, then calls JobCodeManager.AddJobCode. Any exception shows
 * JobCodeCreationError.
 */
using System;
using System.Web.UI.WebControls;

using BusinessObjects;
using BusinessObjects.Collections;
using BusinessLogicLayer;
using TimesheetWebApplication.App_Code;

namespace TimesheetWebApplication.Secure.Admin
{
    public partial class CreateJobCode : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Filling the list only on the first load keeps the user's selection through the
            // Create postback. Refilling it would reset SelectedValue before the click handler
            // reads it.
            if (!IsPostBack) Populate();
        }

        protected void CreateJobCodeButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Organisation members who are not administrators create job codes for their own
                // organisation; everyone else picks it from the list.
                int organisationId = (IsUserAdministrator || !IsUserInOrganisation)
                    ? Convert.ToInt32(OrganisationList.SelectedValue)
                    : UserOrganisationId;
                JobCodeManager.Instance.AddJobCode(CodeTextBox.Text, NameTextBox.Text, organisationId);
                SuccessMessage(Resources.Main.JobCodeCreated);
            }
            catch
            {
                AddErrorMessage(Resources.Main.JobCodeCreationError);
            }
        }

        protected void CancelButton_Clicked(object sender, EventArgs e)
        {
            Response.Redirect(CommonConstants.Urls.Secure.Admin.Default);
        }

        #region Methods
        private void Populate()
        {
            if (IsUserAdministrator || !IsUserInOrganisation)
            {
                OrganisationSection.Visible = true;
                OrganisationCollection organisations = OrganisationManager.Instance.GetOrganisations(null);

                // Clearing first removes any items the list already holds, so NullItem is always
                // the first entry.
                OrganisationList.Items.Clear();
                OrganisationList.Items.Add(NullItem);
                foreach (Organisation organisation in organisations)
                    OrganisationList.Items.Add(new ListItem(organisation.Name, organisation.OrganisationId.ToString()));
            }
            else
            {
                OrganisationSection.Visible = false;
            }
        }
        #endregion
    }
}
