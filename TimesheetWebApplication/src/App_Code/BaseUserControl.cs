/*
 * Empty base class for the application's user controls; it adds nothing to UserControl.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TimesheetWebApplication.App_Code
{
    public class BaseUserControl : System.Web.UI.UserControl
    {
    }
}
