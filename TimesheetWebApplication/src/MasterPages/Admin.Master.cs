/*
 * Code-behind for the admin master page; its Page_Load is empty, so rendering comes from the
 * markup and the content admin pages put in AdminContentPlaceHolder.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace TimesheetWebApplication.MasterPages
{
    public partial class Admin : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
