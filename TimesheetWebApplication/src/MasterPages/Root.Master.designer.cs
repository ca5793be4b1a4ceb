namespace TimesheetWebApplication.MasterPages
{
    public partial class Root
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::AjaxControlToolkit.ToolkitScriptManager MainToolkitScriptManager;
        protected global::System.Web.UI.WebControls.SiteMapDataSource MainMenuSiteMapDataSource;
        protected global::System.Web.UI.WebControls.LoginStatus loginStatus;
        protected global::System.Web.UI.WebControls.LoginName loginName;
        protected global::System.Web.UI.WebControls.Menu MainMenu;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder RootContentPlaceHolder;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor ContactUsLink;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor HelpLink;
    }
}
