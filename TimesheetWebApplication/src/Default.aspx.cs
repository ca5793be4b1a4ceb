/*
 * Code-behind for the home page. It adds no logic, so its behaviour comes from BasePage and the
 * login control on the page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using TimesheetWebApplication.App_Code;

namespace TimesheetWebApplication
{
    public partial class Default : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
