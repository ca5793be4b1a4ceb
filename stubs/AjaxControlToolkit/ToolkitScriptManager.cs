// Stand-in for the AjaxControlToolkit's ToolkitScriptManager, which no package registry serves.
// The master page uses it only as its page's script manager, so the framework's ScriptManager
// does the work.
namespace AjaxControlToolkit
{
    public class ToolkitScriptManager : System.Web.UI.ScriptManager
    {
    }
}
