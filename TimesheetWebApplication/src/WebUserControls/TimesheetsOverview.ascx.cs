/*
 * User control that lists timesheets. The caller sets DataSource and the display properties, then
 * calls DataBind. DataBind turns the collection into a DataTable of user name, id, preformatted
 * dates and an encrypted link, and binds it to the repeater. An empty collection shows the blank
 * message instead. CssClass and MoreLinkUrl read and write the child controls directly, while the
 * other properties are held in fields.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using BusinessLogicLayer;
using BusinessObjects.Collections;
using TimesheetWebApplication.App_Code;

namespace TimesheetWebApplication.WebUserControls
{
    public partial class TimesheetsOverview : BaseUserControl
    {
        private TimesheetCollection timesheets;
        private bool showUserNameColumn;
        private string headerText;
        private string descriptionText;

        /// <summary>
        /// Stores nothing itself; the value lives in the outer div's class attribute.
        /// </summary>
        public string CssClass
        {
            get
            {
                return this.TimesheetsDiv.Attributes["class"];
            }

            set
            {
                this.TimesheetsDiv.Attributes["class"] = value;
            }
        }

        public string HeaderText
        {
            get
            {
                return this.headerText;
            }

            set
            {
                this.headerText = value;
            }
        }

        public string MoreLinkUrl
        {
            get
            {
                return this.HeaderHyperLink.NavigateUrl;
            }

            set
            {
                this.HeaderHyperLink.NavigateUrl = value;
            }
        }

        public string DescriptionText
        {
            get
            {
                return this.descriptionText;
            }

            set
            {
                this.descriptionText = value;
            }
        }

        public TimesheetCollection DataSource
        {
            get
            {
                return this.timesheets;
            }

            set
            {
                this.timesheets = value;
            }
        }

        public bool ShowUserNameColumn
        {
            get
            {
                return this.showUserNameColumn;
            }

            set
            {
                this.showUserNameColumn = value;
            }
        }

        /// <summary>
        /// Binds only the repeater, to a table rebuilt on each call. DataSource must be set first,
        /// since a null collection fails at the Count check.
        /// </summary>
        public override void DataBind()
        {
            this.TimesheetsRepeater.DataSource = CreateDataTable();

            this.TimesheetsRepeater.DataBind();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        private DataTable CreateDataTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Username", typeof(string));
            table.Columns.Add("TimesheetId", typeof(long));
            // Dates go in as strings already formatted with the configured formats, so the
            // repeater shows them as they are.
            table.Columns.Add("Week End", typeof(string));
            table.Columns.Add("Last Changed", typeof(string));
            table.Columns.Add("URL", typeof(string));

            // Visibility is decided here, so the repeater and the blank message switch only when
            // DataBind runs.
            if (timesheets.Count > 0)
            {
                TimesheetsBlankDiv.Visible = false;
                TimesheetsRepeater.Visible = true;

                foreach (var item in timesheets)
                {
                    DataRow row = table.NewRow();
                    // Each row makes its own user lookup to get the full name.
                    row["Username"] = UserManager.Instance.GetUser(item.UserId).FullName;
                    row["TimesheetId"] = item.TimesheetId;
                    row["Week End"] = item.WeekEndDate.ToString(TimesheetWebApplication.App_Code.CommonConstants.Configuration.DateFormat);
                    row["Last Changed"] = item.StatusChangeDateTime.ToString(CommonConstants.Configuration.DateTimeFormat);

                    // The link has the same form as the emailed one: the timesheet id is encrypted
                    // into a single "Request" value on the timesheet page URL, resolved relative
                    // to this control.
                    QueryStringManager manager = new QueryStringManager();
                    manager.Add("TimesheetId", item.TimesheetId.ToString());

                    row["URL"] = this.ResolveUrl(TimesheetWebApplication.App_Code.QueryStringManager.AddValueToUrl("~/Secure/Timesheet.aspx", "Request", manager.Encrypt()));

                    table.Rows.Add(row);
                }
            }
            else
            {
                TimesheetsBlankDiv.Visible = true;
                TimesheetsRepeater.Visible = false;
            }

            return table;
        }
    }
}
