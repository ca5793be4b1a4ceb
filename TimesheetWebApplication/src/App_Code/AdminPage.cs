/*
 * Page base for administrators and managers: in PreInit, after the handlers its bases subscribed
 * earlier, anyone with neither role is sent to the secure home page.
 */
namespace TimesheetWebApplication.App_Code
{
    public class AdminPage : SecurePage
    {
        public AdminPage()
        {
            PreInit += new System.EventHandler(AdminPage_PreInit);
        }

        private void AdminPage_PreInit(object sender, System.EventArgs e)
        {
            if (!IsUserAdministrator && !IsUserManager)
            {
                Response.Redirect("~/Secure/Default.aspx");
            }
        }
    }
}
