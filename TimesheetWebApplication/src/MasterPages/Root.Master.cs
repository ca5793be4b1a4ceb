/*
 * Master page code-behind that adds the shared client-side helper script to every page using this
 * master.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Security.Principal;

using TimesheetWebApplication.App_Code;

namespace TimesheetWebApplication.MasterPages
{
    public partial class Root : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //Register the helper functions file, this contains client side functions that are useful
            string pathToHelperFile = this.ResolveUrl("~/Scripting/HelperFunctions.js");
            // The script is registered under a fixed key, so a second registration with the same
            // key on the same page is ignored instead of emitting the script twice.
            this.Page.ClientScript.RegisterClientScriptInclude("HelperFunctions", pathToHelperFile);

        }
    }
}
