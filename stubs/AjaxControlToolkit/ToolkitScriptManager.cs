// Stand-in for the AjaxControlToolkit's ToolkitScriptManager, which no package registry serves.
// The master page only declares it and no page uses its AJAX features, so it is a plain control
// that renders nothing and puts no script on the page.
namespace AjaxControlToolkit
{
    public class ToolkitScriptManager : System.Web.UI.Control
    {
    }
}
