/*
 * Admin page that creates a user from a form of text boxes and drop-down lists. On first load,
 * Populate fills genders and roles and decides whether the organisation list is shown.
 * Administrators and users outside any organisation pick an organisation, and that choice then
 * loads the organisation's users as possible approvers. Members of an organisation get no
 * organisation list and see approvers from their own organisation. On submit, the selections are
 * converted, with index 0 of each optional list read as "none", and passed to UserManager.AddUser;
 * any exception shows a single error message.
 */
using System;
using BusinessObjects;
using BusinessObjects.Collections;
using System.Web.UI.WebControls;
using BusinessObjects.Filters;
using BusinessLogicLayer;
using TimesheetWebApplication.App_Code;

namespace TimesheetWebApplication.Secure.Admin
{
    public partial class CreateUser : AdminPage
    {
        #region Methods

        /// <summary>
        /// Lists are filled only on the first request; on postbacks, items and selections come back
        /// from view state, and refilling them would lose the user's choices.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Populate();
            }
        }

        protected void CreateUserButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                UserManager userManager = UserManager.Instance;

                string employeeIdText = EmployeeIdTextBox.Text;
                byte gender = Convert.ToByte(GenderList.SelectedValue);
                short role = Convert.ToInt16(RoleList.SelectedValue);
                string firstName = FirstnameTextBox.Text;
                string surname = SurnameTextBox.Text;
                string email = EmailTextBox.Text;
                // Index 0 is the NullItem placeholder, so it maps to no organisation. The approver
                // below follows the same rule. Organisation members who are not administrators see
                // no organisation list; their users join their own organisation.
                int? organisationId = (OrganisationList.SelectedIndex > 0)
                    ? Convert.ToInt32(OrganisationList.SelectedValue)
                    : (IsUserAdministrator || !IsUserInOrganisation) ? (int?)null : UserOrganisationId;
                long? approverUserId = (ApproverList.SelectedIndex > 0)
                    ? Convert.ToInt64(ApproverList.SelectedValue)
                    : (long?)null;

                userManager.AddUser(employeeIdText, gender, role, firstName, surname, email, organisationId, approverUserId);
				SuccessMessage(Resources.Main.UserCreated);
            }
            catch 
            {
                // Catches every exception, including failed conversions of list values and errors
                // from AddUser, and shows one generic message with no detail.
                AddErrorMessage(Resources.Main.UserCreationError);
            }

        }

        protected void CancelButton_Clicked(object sender, EventArgs e)
        {
            Response.Redirect(CommonConstants.Urls.Secure.Admin.Default);
        }

        /// <summary>
        /// Runs when the organisation selection changes; rebuilding the approver list keeps
        /// approvers limited to users of the chosen organisation.
        /// </summary>
        protected void OrganisationList_IndexChanged(object sender, EventArgs e)
        {
            PopulateApproverList(Convert.ToInt32(OrganisationList.SelectedValue));
        }
        
        private void Populate()
        {
            PopulateGenderList();

            if (this.IsUserAdministrator)
            {
                OrganisationSection.Visible = true;
                PopulateOrganisationList();
            }
            else if (!this.IsUserInOrganisation)
            {
                OrganisationSection.Visible = true;
                PopulateOrganisationList();
            }
            else
            {
                OrganisationSection.Visible = false;
                PopulateApproverList(UserOrganisationId);
            }
            PopulateRoleList();
        }

        private void PopulateOrganisationList()
        {
            OrganisationCollection organisations = OrganisationManager.Instance.GetOrganisations(null);
            OrganisationList.Items.Clear();
            OrganisationList.Items.Add(NullItem);
            foreach (Organisation organisation in organisations)
            {
                OrganisationList.Items.Add(new ListItem(organisation.Name, organisation.OrganisationId.ToString()));
            }

            // Clearing the approvers here means none can be chosen until an organisation is picked
            // and OrganisationList_IndexChanged fills the list.
            ApproverList.Items.Clear();
            ApproverList.Items.Add(NullItem);
        }

        private void PopulateRoleList()
        {
            RoleCollection roles = RoleManager.Instance.GetRoles(null);
            RoleList.Items.Clear();
            RoleList.Items.Add(NullItem);
            foreach (Role role in roles)
            {
                // Fully qualified because App_Code also defines a CommonConstants class.
                short managerRoleId = Convert.ToInt16(BusinessLogicLayer.Utilities.CommonConstants.Roles.Manager);

                // A role is listed unless it is Manager and the current user is a manager: a
                // manager sees every role but Manager, while anyone else sees them all.
                if ((role.RoleId != managerRoleId) || !IsUserManager)
                {
                    RoleList.Items.Add(new ListItem(role.Name, role.RoleId.ToString()));
                }
            }
        }

        private void PopulateGenderList()
        {
            GenderCollection genders = GenderManager.Instance.GetGenders(null);
            GenderList.Items.Clear();
            GenderList.Items.Add(NullItem);
            foreach (Gender gender in genders)
            {
                GenderList.Items.Add(new ListItem(gender.Name, gender.GenderId.ToString()));
            }
        }

        private void PopulateApproverList(int organisationId)
        {
            UserFilter userFilter = new UserFilter();
            userFilter.OrganisationId = organisationId;

            UserCollection users = UserManager.Instance.GetUsers(userFilter);
            ApproverList.Items.Clear();
            ApproverList.Items.Add(NullItem);
            foreach (User user in users)
            {
                ApproverList.Items.Add(new ListItem(user.FullName, user.UserId.ToString()));
            }
        }

        #endregion
    }
}
