/*
 * Code-behind for a page that derives from BasePage and adds no work on load; its content comes
 * from the markup and the clock user control.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace TimesheetWebApplication
{
    public partial class Clock : App_Code.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
