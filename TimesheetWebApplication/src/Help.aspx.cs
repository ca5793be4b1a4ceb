/*
 * Help page code-behind; Page_Load is empty, leaving behaviour to BasePage and the markup.
 */
using System;
using TimesheetWebApplication.App_Code;

namespace TimesheetWebApplication
{
    public partial class Help : BasePage
    {
        #region Methods

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #endregion
    }
}
