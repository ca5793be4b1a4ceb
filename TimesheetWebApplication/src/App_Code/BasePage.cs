/*
 * Base page for the whole site. In PreInit it builds the query-string and view-state helpers and
 * sets the theme. During the request, handlers queue error messages or set one success message. In
 * PreRender these become one browser alert, and the site name is put in front of the page title.
 * Errors take precedence, so a success message set in the same request is not shown when any error
 * exists.
 */
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TimesheetWebApplication.App_Code
{
    public class BasePage : Page
    {
        private QueryStringManager queryStringManager;
        private ViewStateManager viewStateManager;
        private List<string> errors;
        private string successMessage;

        public BasePage()
        {
            PreInit += new System.EventHandler(BasePage_PreInit);
        }

        /// <summary>
        /// Builds a new "---" item with value "-1" on every call, so no list item object is ever
        /// shared between two lists.
        /// </summary>
        public static ListItem NullItem
        {
            get
            {
                return new ListItem("---", "-1");
            }
        }

        public QueryStringManager QueryStringManager
        {
            get
            {
                return this.queryStringManager;
            }
        }

        public ViewStateManager ViewStateManager
        {
            get
            {
                return this.viewStateManager;
            }
        }

        /// <summary>
        /// Rejects an empty string as well as null. The list is created only when the first error
        /// arrives, so a request with no errors never allocates it.
        /// </summary>
        public void AddErrorMessage(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                throw new System.ArgumentNullException("message");
            }

            if (this.errors == null)
            {
                this.errors = new List<string>();
            }

            this.errors.Add(message);
        }

        /// <summary>
        /// Only the last message set in a request is kept, and PreRender shows it only when no
        /// error was added.
        /// </summary>
        public void SuccessMessage(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                throw new System.ArgumentNullException("message");
            }

            this.successMessage = message;
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);

            StringBuilder builder = new StringBuilder();
            // With two errors "A" and "B" the script becomes alert('A\nB\n'), one message per
            // line.
            if (errors != null && errors.Count > 0)
            {
                // Each message is escaped for the script string, so an apostrophe or a line break
                // in it cannot end the string early.
                foreach (string error in errors)
                {
                    builder.Append(HttpUtility.JavaScriptStringEncode(error) + "\\n");
                }
            }
            else if (!string.IsNullOrEmpty(successMessage))
            {
                builder.Append(HttpUtility.JavaScriptStringEncode(successMessage));
            }

            if (builder.Length > 0)
            {
                // The fixed key "alert" registers a single script per page type, so the messages
                // must all be in this one call.
                ClientScript.RegisterStartupScript(
                    this.GetType(),
                    "alert",
                    "alert('" + builder.ToString() + "');",
                    true);
            }

            // Runs on every render, so a page titled "Users" is shown as the site name, " - " and
            // "Users".
            this.Title = CommonConstants.Configuration.SiteName + " - " + this.Title;
        }

        /// <summary>
        /// The theme is set here because ASP.NET accepts a Theme change only in PreInit or earlier.
        /// </summary>
        private void BasePage_PreInit(object sender, System.EventArgs e)
        {
            // Both managers are built in PreInit, so their properties return null if read before
            // PreInit runs.
            queryStringManager = new QueryStringManager(this.Page.Request.QueryString);
            viewStateManager = new ViewStateManager(this.ViewState);

            // page theme
            this.Theme = "Default";
        }
    }
}
