/*
 * Form that creates a role from a numeric id and a name through RoleManager.AddRole. It reports
 * RoleCreated on success and RoleCreationError on any exception.
 */
using System;
using BusinessLogicLayer;
using TimesheetWebApplication.App_Code;

namespace TimesheetWebApplication.Secure.Admin
{
    public partial class CreateRole : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void CreateRoleButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Convert.ToInt16 throws for non-numeric text or values outside -32768..32767; for
                // example, "40000" overflows, and the catch reports it as a creation error.
                RoleManager.Instance.AddRole(
                    Convert.ToInt16(IdTextBox.Text),
                    NameTextBox.Text);

                SuccessMessage(Resources.Main.RoleCreated);
            }
            catch
            {
                AddErrorMessage(Resources.Main.RoleCreationError);
            }
        }

        protected void CancelButton_Clicked(object sender, EventArgs e)
        {
            Response.Redirect(CommonConstants.Urls.Secure.Admin.Default);
        }
    }
}
