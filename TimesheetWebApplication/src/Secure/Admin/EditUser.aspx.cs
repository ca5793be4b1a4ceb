/*
 * Edit page for one user, identified by a UserId inside the encrypted "Request" query value;
 * without it the page redirects to the user list. The first load fills the drop-downs and text
 * boxes from the user. Administrators see the role and organisation lists, and other allowed users
 * see the organisation list only when they belong to no organisation. Choosing an organisation
 * refills the approver list. Update copies the form onto the user loaded in Page_Load and saves
 * it.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BusinessLogicLayer;
using BusinessObjects;
using BusinessObjects.Filters;
using TimesheetWebApplication.App_Code;

namespace TimesheetWebApplication.Secure.Admin
{
    public partial class EditUser : AdminPage
    {
        /// <summary>
        /// Loaded again on every request, postbacks included, so Update writes the form over a
        /// fresh copy.
        /// </summary>
        private User selectedUser;

        /// <summary>
        /// Parsing happens twice: the outer query string yields the "Request" value, and a second
        /// QueryStringManager reads UserId from it. Any missing level gives -1. Each read repeats
        /// the parsing.
        /// </summary>
        private long SelectedUserId
        {
            get
            {
                QueryStringManager manager = new QueryStringManager(Request.QueryString);
                if (manager.HasRequest)
                {
                    QueryStringManager requestManager = new QueryStringManager(manager.Request);
                    if (requestManager.HasUserId)
                    {
                        return requestManager.UserId;
                    }
                }

                return -1;
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (this.SelectedUserId < 0)
            {
                Response.Redirect("~/Secure/Admin/Users.aspx");
                return;
            }

            this.selectedUser = UserManager.Instance.GetUser(this.SelectedUserId);

            // Populating only on the first load keeps the user's selections across postbacks.
            if (!this.IsPostBack)
            {
                Populate();
            }
        }

        protected void UpdateUserButton_Clicked(object sender, System.EventArgs e)
        {
            // Index 0 of the approver and organisation lists is the "---" placeholder, so choosing
            // it stores null.
            try
            {
                // The organisation and role lists stay empty where they are hidden from the signed-in
                // user; the edited user then keeps its own organisation and role.
                this.selectedUser.ApproverUserId = ApproverList.SelectedIndex > 0 ? Convert.ToInt64(ApproverList.SelectedValue) : (long?)null;
                this.selectedUser.EmployeeId = this.EmployeeIdTextBox.Text;
                this.selectedUser.Email = this.EmailTextBox.Text;
                this.selectedUser.Firstname = this.FirstnameTextBox.Text;
                // If the placeholder "-1" is still selected, Convert.ToByte throws and the catch
                // reports the update error.
                this.selectedUser.GenderId = Convert.ToByte(this.GenderList.SelectedValue);
                if (this.OrganisationList.Items.Count > 0) this.selectedUser.OrganisationId = this.OrganisationList.SelectedIndex > 0 ? Convert.ToInt32(OrganisationList.SelectedValue) : (int?)null;
                if (this.RoleList.Items.Count > 0) this.selectedUser.RoleId = Convert.ToInt16(this.RoleList.SelectedValue);
                this.selectedUser.Surname = this.SurnameTextBox.Text;

                UserManager.Instance.UpdateUser(this.selectedUser);

                this.SuccessMessage(Resources.Main.UserUpdated);
            }
            catch
            {
                // Any failure during copying or saving gives this single message; the changed user
                // object is discarded with the request.
                this.AddErrorMessage(Resources.Main.UserUpdateError);
            }
        }

        protected void CancelButton_Clicked(object sender, System.EventArgs e)
        {
            Response.Redirect("~/Secure/Admin/Default.aspx");
        }

        /// <summary>
        /// Rebuilds the approver list for the newly chosen organisation. The previous approver
        /// stays selected only if it is in the new list.
        /// </summary>
        protected void OrganisationList_IndexChanged(object sender, System.EventArgs e)
        {
            PopulateApproverList(Convert.ToInt32(OrganisationList.SelectedValue));
        }

        private void Populate()
        {
            PopulateGenderList();

            // A non-administrator never sees the role list. A non-administrator who belongs to an
            // organisation also leaves the organisation list empty, so Update keeps both values
            // unchanged.
            if (this.IsUserAdministrator)
            {
                PopulateRoleList();
                PopulateOrganisationList();
            }
            else
            {
                this.RoleSection.Visible = false;
                if (!this.IsUserInOrganisation)
                {
                    PopulateOrganisationList();
                }
                else
                {
                    this.OrganisationSection.Visible = false;
                }
            }

            // Runs after PopulateOrganisationList, which resets the approver list to just the
            // placeholder. This refill restores the organisation's users and the current approver.
            if (this.selectedUser.OrganisationId.HasValue)
            {
                PopulateApproverList(this.selectedUser.OrganisationId.Value);
            }

            this.EmployeeIdTextBox.Text = this.selectedUser.EmployeeId;
            this.FirstnameTextBox.Text = this.selectedUser.Firstname;
            this.SurnameTextBox.Text = this.selectedUser.Surname;
            this.EmailTextBox.Text = this.selectedUser.Email;
        }

        /// <summary>
        /// Loads every organisation (null filter), selects the user's current one and leaves the
        /// approver list holding only the placeholder.
        /// </summary>
        private void PopulateOrganisationList()
        {
            BusinessObjects.Collections.OrganisationCollection organisations = OrganisationManager.Instance.GetOrganisations(null);

            OrganisationList.Items.Clear();
            OrganisationList.Items.Add(BasePage.NullItem);

            foreach (Organisation organisation in organisations)
            {
                OrganisationList.Items.Add(new ListItem(organisation.Name, organisation.OrganisationId.ToString()));
            }

            if (this.selectedUser.OrganisationId.HasValue)
            {
                this.OrganisationList.SelectedValue = this.selectedUser.OrganisationId.Value.ToString();
            }

            ApproverList.Items.Clear();
            ApproverList.Items.Add(BasePage.NullItem);
        }

        private void PopulateRoleList()
        {
            BusinessObjects.Collections.RoleCollection roles = RoleManager.Instance.GetRoles(null);

            RoleList.Items.Clear();
            RoleList.Items.Add(BasePage.NullItem);

            foreach (Role role in roles)
            {
                RoleList.Items.Add(new ListItem(role.Name, role.RoleId.ToString()));
            }

            // Setting SelectedValue to a value not in the list throws, so the user's RoleId must
            // match one of the loaded roles.
            RoleList.SelectedValue = selectedUser.RoleId.ToString();
        }

        private void PopulateGenderList()
        {
            BusinessObjects.Collections.GenderCollection genders = GenderManager.Instance.GetGenders(null);

            GenderList.Items.Clear();
            GenderList.Items.Add(BasePage.NullItem);

            foreach (Gender gender in genders)
            {
                GenderList.Items.Add(new ListItem(gender.Name, gender.GenderId.ToString()));
            }

            // The same applies here: the user's GenderId must be one of the loaded genders.
            GenderList.SelectedValue = selectedUser.GenderId.ToString();
        }

        /// <summary>
        /// Lists the users whose organisation matches the filter, after the placeholder.
        /// </summary>
        private void PopulateApproverList(int organisationId)
        {
            UserFilter filter = new UserFilter();
            filter.OrganisationId = organisationId;

            BusinessObjects.Collections.UserCollection users = UserManager.Instance.GetUsers(filter);

            ApproverList.Items.Clear();
            ApproverList.Items.Add(BasePage.NullItem);

            foreach (User user in users)
            {
                ApproverList.Items.Add(new ListItem(user.FullName, user.UserId.ToString()));
            }

            // After an organisation change the user's approver may not be in the new list.
            if (selectedUser.ApproverUserId.HasValue && ApproverList.Items.FindByValue(selectedUser.ApproverUserId.Value.ToString()) != null)
            {
                ApproverList.SelectedValue = selectedUser.ApproverUserId.Value.ToString();
            }
        }
    }
}
