/*
 * Admin page listing all roles in a repeater, with a delete link for each role and buttons to
 * create a role or return to the admin home. The role list is copied into a two-column DataTable.
 * That table is bound on first load and again after each delete, so the repeater shows the roles
 * as they stand after the change.
 */
using System;
using BusinessLogicLayer;
using BusinessObjects;
using BusinessObjects.Collections;
using TimesheetWebApplication.App_Code;
using System.Data;

namespace TimesheetWebApplication.Secure.Admin
{
    public partial class Roles : AdminPage
    {
        #region Methods

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PopulateRolesRepeater();
            }
        }

        protected void DeleteRole_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The delete link carries the role id in CommandArgument. A failed cast, parse or
                // DeleteRole call skips the rebind and is reported as a deletion error.
                short roleId = Convert.ToInt16((sender as System.Web.UI.WebControls.LinkButton).CommandArgument);
                RoleManager.Instance.DeleteRole(roleId);
                PopulateRolesRepeater();
            }
            catch 
            {
                AddErrorMessage(Resources.Main.RoleDeletionError);
            }
        }

        protected void CancelButton_Clicked(object sender, EventArgs e)
        {
            Response.Redirect(CommonConstants.Urls.Secure.Admin.Default);
        }

        protected void CreateRoleButton_Clicked(object sender, EventArgs e)
        {
            Response.Redirect(CommonConstants.Urls.Secure.Admin.CreateRole);
        }

        private void PopulateRolesRepeater()
        {
            RolesRepeater.DataSource = CreateRolesDataTable();
            RolesRepeater.DataBind();
        }

        private DataTable CreateRolesDataTable()
        {
            DataTable dataTable = new DataTable();
            // Column names, including the space in "Role Id", must match the names the repeater
            // markup binds to.
            dataTable.Columns.Add("Role Id", typeof(short));
            dataTable.Columns.Add("Name", typeof(string));

            RoleCollection roles = RoleManager.Instance.GetRoles(null);
            foreach (Role role in roles)
            {
                var dataRow = dataTable.NewRow();
                dataRow["Role Id"] = role.RoleId;
                dataRow["Name"] = role.Name;
                dataTable.Rows.Add(dataRow);
            }

            return dataTable;

        }

        #endregion
    }
}
