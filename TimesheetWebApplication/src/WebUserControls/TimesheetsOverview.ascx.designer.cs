namespace TimesheetWebApplication.WebUserControls
{
    public partial class TimesheetsOverview
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl TimesheetsDiv;
        protected global::System.Web.UI.WebControls.HyperLink HeaderHyperLink;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DescriptionLabel;
        protected global::System.Web.UI.WebControls.Repeater TimesheetsRepeater;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl TimesheetsBlankDiv;
    }
}
