/*
 * Admin page that creates a timesheet status from a typed id and name, reporting the outcome
 * through BasePage's alert messages; Cancel returns to the admin home page.
 */
using System;
using BusinessLogicLayer;
using BusinessObjects;
using BusinessObjects.Collections;
using TimesheetWebApplication.App_Code;

namespace TimesheetWebApplication.Secure.Admin
{
    public partial class CreateTimesheetStatus : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void CreateTimesheetStatusButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Convert.ToInt16 throws for non-numeric text or a value such as "40000". That
                // exception, like any failure in AddTimesheetStatus, becomes the generic creation
                // error below.
                TimesheetStatusManager.Instance.AddTimesheetStatus(
                    Convert.ToInt16(IdTextBox.Text),
                    NameTextBox.Text);

                SuccessMessage(Resources.Main.TimesheetStatusCreated);
            }
            catch
            {
                AddErrorMessage(Resources.Main.TimesheetStatusCreationError);
            }
        }

        protected void CancelButton_Clicked(object sender, EventArgs e)
        {
            Response.Redirect("~/Secure/Admin/Default.aspx");
        }
    }
}
