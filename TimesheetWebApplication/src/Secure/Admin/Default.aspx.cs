using System;

using TimesheetWebApplication.App_Code;

namespace TimesheetWebApplication.Secure.Admin
{
    public partial class Default : AdminPage
    {
        /// <summary>
        /// Nothing to do on load; the page only links to the administration pages.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
