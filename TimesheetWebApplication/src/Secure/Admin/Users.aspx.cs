/*
 * Lists users on an admin page and runs per-user actions from link buttons in each repeater row. A
 * search copies the filter control's values into a user filter, fetches matching users up to a
 * configured row limit, and turns each user into a DataTable row with an encrypted edit link. That
 * table is then bound to the repeater. Each row action reads the user id from the clicked
 * LinkButton's CommandArgument, calls the user manager, and rebinds the repeater so the list shows
 * the change. Any exception in an action adds an error message from the resources instead.
 * Page_Load binds nothing, so the list stays empty until a search or a successful action.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessObjects.Filters;
using BusinessLogicLayer;
using BusinessObjects;
using Resources;
using BusinessObjects.Collections;
using TimesheetWebApplication.App_Code;
using TimesheetWebApplication.WebUserControls;

namespace TimesheetWebApplication.Secure.Admin
{
    public class Users : AdminPage
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl Filter;
        protected TimesheetWebApplication.WebUserControls.UserFilter UserFilterWebUserControl;
        protected System.Web.UI.WebControls.Button SearchButton;
        protected System.Web.UI.WebControls.Button CreateUserButton;
        protected System.Web.UI.WebControls.Button CancelButton;
        protected System.Web.UI.WebControls.Repeater UsersRepeater;

        protected void Page_Load(object sender, EventArgs e)
        { }

        protected void SearchButton_Clicked(object sender, EventArgs e)
        {
            PopulateUsersRepeater();
        }

        protected void DeleteUser_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The CommandArgument must hold a numeric user id. If the sender is not a
                // LinkButton or the id cannot be parsed, the exception is caught below and
                // reported as a deletion error.
                long userId = Convert.ToInt64((sender as LinkButton).CommandArgument);
                UserManager.Instance.DeleteUser(userId);
                // Rebinding reads the filter control's current values again, so the list keeps the
                // last search criteria after the delete.
                PopulateUsersRepeater();
            }
            catch { AddErrorMessage(Resources.Main.UserDeletionError); }
        }

        protected void ActivateUser_Clicked(object sender, EventArgs e)
        {
            try
            {
                long userId = Convert.ToInt64((sender as LinkButton).CommandArgument);
                UserManager.Instance.ActivateUser(userId);

                PopulateUsersRepeater();
            }
            catch { AddErrorMessage(Resources.Main.UserUpdateError); }
        }

        protected void DeactivateUser_Clicked(object sender, EventArgs e)
        {
            try
            {
                long userId = Convert.ToInt64((sender as LinkButton).CommandArgument);
                UserManager.Instance.DeactivateUser(userId);

                PopulateUsersRepeater();
            }
            catch { AddErrorMessage(Resources.Main.UserUpdateError); }
        }

        protected void EnableUser_Clicked(object sender, EventArgs e)
        {
            try
            {
                long userId = Convert.ToInt64((sender as LinkButton).CommandArgument);
                UserManager.Instance.EnableUser(userId);

                PopulateUsersRepeater();
            }
            catch { AddErrorMessage(Resources.Main.UserUpdateError); }
        }

        protected void DisableUser_Clicked(object sender, EventArgs e)
        {
            try
            {
                long userId = Convert.ToInt64((sender as LinkButton).CommandArgument);
                UserManager.Instance.DisableUser(userId);

                PopulateUsersRepeater();
            }
            catch { AddErrorMessage(Resources.Main.UserUpdateError); }
        }

        protected void ResetPassword_Clicked(object sender, EventArgs e)
        {
            try
            {
                long userId = Convert.ToInt64((sender as LinkButton).CommandArgument);
                // ResetPassword hands back the new password, and this page is the only place it is
                // shown.
                string newPassword = UserManager.Instance.ResetPassword(userId);

                // The success message is added before rebinding, so the new password and the
                // refreshed list show up on the same response.
                SuccessMessage(Resources.Main.NewPasswordIs + " " + newPassword);
                PopulateUsersRepeater();
            }
            catch { AddErrorMessage(Resources.Main.PasswordResetError); }
        }

        protected void Mimic_Clicked(object sender, EventArgs e)
        {
            try
            {
                long userId = Convert.ToInt64((sender as LinkButton).CommandArgument);
                User user = UserManager.Instance.GetUser(userId);

                // A login ticket is created for the selected user's email, using the configured
                // session timeout in minutes. The redirect to the secure home page happens only
                // when CreateTicket returns true. On false the page stays as it is and no message
                // is added.
                if (Global.CreateTicket(Page, user.Email, false, CommonConstants.Configuration.SessionTimeoutMins))
                    Response.Redirect("~/Secure/Default.aspx");
            }
            catch { AddErrorMessage(Resources.Main.FailedToLogin); }
        }

        protected void CancelButton_Clicked(object sender, EventArgs e)
        {
            Response.Redirect("~/Secure/Admin/Default.aspx");
        }

        protected void CreateUserButton_Clicked(object sender, EventArgs e)
        {
            Response.Redirect("~/Secure/Admin/CreateUser.aspx");
        }

        /// <summary>
        /// Builds a fresh table on every call, so the list always reflects the latest state after a
        /// search or an action.
        /// </summary>
        private void PopulateUsersRepeater()
        {
            UsersRepeater.DataSource = CreateUsersDataTable();
            UsersRepeater.DataBind();
        }

        private DataTable CreateUsersDataTable()
        {
            DataTable userTable = new DataTable();
            // These column names are the keys used when each row is filled below.
            userTable.Columns.Add("User Id", typeof(long));
            userTable.Columns.Add("Email", typeof(string));
            userTable.Columns.Add("Name", typeof(string));
            userTable.Columns.Add("Gender", typeof(string));
            userTable.Columns.Add("Creation Date", typeof(DateTime));
            userTable.Columns.Add("Activation Date", typeof(DateTime));
            userTable.Columns.Add("Disabled Date", typeof(DateTime));
            userTable.Columns.Add("Enabled", typeof(Boolean));
            userTable.Columns.Add("Activated", typeof(Boolean));
            userTable.Columns.Add("EditUserUrl", typeof(string));

            BusinessObjects.Filters.UserFilter filter = new BusinessObjects.Filters.UserFilter();
            filter.GenderId = UserFilterWebUserControl.GenderId;
            filter.OrganisationId = UserFilterWebUserControl.OrganisationId;
            filter.RoleId = UserFilterWebUserControl.RoleId;
            filter.User = UserFilterWebUserControl.User;
            filter.Approver = UserFilterWebUserControl.Approver;
            // Limits how many users come back, so a broad filter returns at most MaxRowsReturned
            // rows.
            filter.MaxRecords = CommonConstants.Configuration.MaxRowsReturned;

            UserCollection users = UserManager.Instance.GetUsers(filter);
            // All genders are loaded once with a null filter. Each row's gender name is then
            // looked up in memory instead of fetched per user.
            GenderCollection genders = GenderManager.Instance.GetGenders(null);

            foreach (User user in users)
            {
                DataRow newRow = userTable.NewRow();
                QueryStringManager queryStringManager = new QueryStringManager();

                newRow["User Id"] = user.UserId;
                newRow["Email"] = user.Email;
                newRow["Name"] = user.FullName;
                newRow["Gender"] = genders.GetById(user.GenderId).Name;
                newRow["Creation Date"] = user.CreationDateTime;

                // Activated is true exactly when an activation time exists. Without one, the
                // Activation Date cell stays DBNull.
                newRow["Activated"] = user.ActivationDateTime.HasValue;
                if (user.ActivationDateTime.HasValue)
                    newRow["Activation Date"] = user.ActivationDateTime.Value;

                // Enabled is the inverse of having a disabled time. For example, a user with a
                // DisabledDateTime gets Enabled false and a Disabled Date value; otherwise Enabled
                // is true and that cell stays DBNull.
                newRow["Enabled"] = !user.DisabledDateTime.HasValue;
                if (user.DisabledDateTime.HasValue)
                    newRow["Disabled Date"] = user.DisabledDateTime.Value;

                // The query string carries only the user id. It is encrypted and appended to the
                // edit page URL as the "Request" parameter.
                queryStringManager.Clear();
                queryStringManager.Add("UserId", user.UserId.ToString());

                newRow["EditUserUrl"] = QueryStringManager.AddValueToUrl("~/Secure/Admin/EditUser.aspx",
                    "Request", queryStringManager.Encrypt());

                userTable.Rows.Add(newRow);
            }

            return userTable;
        }
    }
}
