/*
 * Code-behind for a contact form that sends a chosen subject and message through MailManager. The
 * sender is the signed-in name, or the typed e-mail address for anonymous visitors. The form is
 * built on first load and rebuilt after each successful send.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using TimesheetWebApplication.App_Code;
using BusinessLogicLayer;
using BusinessObjects;
using BusinessObjects.Filters;
using BusinessObjects.Collections;

namespace TimesheetWebApplication
{
    public partial class ContactUs : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Page_Load runs before control events, so rebuilding on a postback would clear the
            // list and text boxes before the click handler reads them.
            if (!IsPostBack)
            {
                this.PopulatePage();
            }
        }

        protected void SendMessageButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                string from = null;
                if (this.User.Identity.IsAuthenticated)
                {
                    from = this.User.Identity.Name;
                }
                else
                {
                    from = this.EmailTextBox.Text;
                }

                MailManager.SendContactUsMessage(SubjectList.SelectedValue, MessageTextBox.Text, from, this);
                // Resets the form so the sent message is cleared.
                this.PopulatePage();
                this.SuccessMessage(Resources.Main.MessageSent);

            }
            catch
            {
                // Any exception from sending is shown as a message and not rethrown, and the form
                // keeps its input.
                this.AddErrorMessage(Resources.Main.MessageSendingError);
            }
        }


        private void PopulatePage()
        {
            //populate subject list
            this.SubjectList.Items.Clear();
            this.SubjectList.Items.Add(BasePage.NullItem);
            // Text and value are the same resource string, so the subject passed on is the
            // localised label.
            this.SubjectList.Items.Add(new ListItem(Resources.Main.Complaint, Resources.Main.Complaint));
            this.SubjectList.Items.Add(new ListItem(Resources.Main.Suggestion, Resources.Main.Suggestion));
            this.SubjectList.Items.Add(new ListItem(Resources.Main.Error, Resources.Main.Error));
            this.SubjectList.Items.Add(new ListItem(Resources.Main.Other, Resources.Main.Other));

            this.MessageTextBox.Text = string.Empty;
            this.EmailTextBox.Text = string.Empty;

            if (this.User.Identity.IsAuthenticated)
            {
                this.EmailDiv.Visible = false;
            }
            else
            {
                this.EmailDiv.Visible = true;
            }

        }
    }
}
