/*
 * Sends plain-text notification emails. Password and timesheet messages fill a dictionary of
 * placeholders such as "<%To%>". They go through SendMessage, which loads a text template from
 * App_Data, substitutes the placeholders and hands the result to Global.SendEmail. The contact-us
 * message skips templates and is built directly. The Control argument resolves "~" paths, and
 * links are prefixed with Global.GetDomain() so they work from a mail client.
 */
using System.Collections.Specialized;
using System.Net.Mail;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLogicLayer;
using BusinessLogicLayer.Utilities;
using BusinessObjects;

namespace TimesheetWebApplication.App_Code
{
    public static class MailManager
    {
        /// <summary>
        /// The new password is placed into the template body through "&lt;%Password%&gt;", with a
        /// link to the site's home page.
        /// </summary>
        public static void SendNewPasswordMessage(User toUser, string newPassword, Control control)
        {
            ListDictionary replacements = new ListDictionary();

            replacements.Add("<%To%>", toUser.FullName);
            replacements.Add("<%From%>", CommonConstants.Configuration.SiteName);
            // ResolveUrl yields an application-relative path, and the domain prefix turns it into
            // an absolute URL.
            replacements.Add("<%Link%>", Global.GetDomain() + control.ResolveUrl("~/Default.aspx"));
            replacements.Add("<%Password%>", newPassword);

            SendMessage(
                toUser.Email,
                CommonConstants.Configuration.AdminEmail,
                CommonConstants.Configuration.SiteName, 
                Resources.Main.NewPasswordRequest, 
                "~/App_Data/Emails/ForgottenPasswordEmail.txt", 
                replacements, 
                control);
        }

        /// <summary>
        /// Sends nothing when the timesheet's owner has no approver. Approved and Declined mail the
        /// submitter, AwaitingApproval mails the approver, and every other status sends nothing.
        /// </summary>
        public static void SendTimesheetStatusChangedMessage(long timesheetId, Control control)
        {
            BusinessObjects.Timesheet timesheet = TimesheetManager.Instance.GetTimesheet(timesheetId);

            if (UserManager.Instance.HasApprover(timesheet.UserId))
            {
                User submitter = UserManager.Instance.GetUser(timesheet.UserId);
                // The approver id is read with .Value only after HasApprover has returned true for
                // this user.
                User approver = UserManager.Instance.GetUser(submitter.ApproverUserId.Value);
                // The stored status id is cast to the enum, and any value not named in the switch
                // falls to the default case.
                TimesheetStatusManager.TimesheetStatuses status = (TimesheetStatusManager.TimesheetStatuses)timesheet.TimesheetStatusId;

                ListDictionary replacements = new ListDictionary();
                replacements.Add("<%From%>", CommonConstants.Configuration.SiteName);

                // The link carries the timesheet id inside one encrypted "Request" query value.
                // TimesheetsOverview builds the same form of link.
                QueryStringManager manager = new QueryStringManager();
                manager.Add("TimesheetId", timesheetId.ToString());
                string link = App_Code.QueryStringManager.AddValueToUrl("~/Secure/Timesheet.aspx", "Request", manager.Encrypt());
                link = control.ResolveUrl(link);
                replacements.Add("<%Link%>", Global.GetDomain() + link);
            
                // The date is formatted with the configured date format before it is put into the
                // template.
                replacements.Add("<%WeekEndDate%>", timesheet.WeekEndDate.ToString(CommonConstants.Configuration.DateFormat));
                switch (status)
                {
                    case TimesheetStatusManager.TimesheetStatuses.Approved:
                        {
                            // tell submitter that timesheet has been approved
                            replacements.Add("<%To%>", submitter.FullName);

                            SendMessage(
                                submitter.Email,
                                CommonConstants.Configuration.AdminEmail,
                                CommonConstants.Configuration.SiteName, 
                                Resources.Main.TimesheetApproved,
                                "~/App_Data/Emails/TimesheetApprovedEmail.txt",
                                replacements,
                                control);
                            break;
                        }
                    case TimesheetStatusManager.TimesheetStatuses.Declined:
                        {
                            // tell submitter that timesheet has been declined
                            replacements.Add("<%To%>", submitter.FullName);

                            SendMessage(
                                submitter.Email,
                                CommonConstants.Configuration.AdminEmail,
                                CommonConstants.Configuration.SiteName, 
                                Resources.Main.TimesheetDeclined,
                                "~/App_Data/Emails/TimesheetDeclinedEmail.txt",
                                replacements,
                                control);
                            break;
                        }
                    case TimesheetStatusManager.TimesheetStatuses.AwaitingApproval:
                        {
                            // tell approver that a timesheet is waiting approval
                            replacements.Add("<%To%>", approver.FullName);
                            // Only the awaiting-approval template receives the submitter's name.
                            replacements.Add("<%Submitter%>", submitter.FullName);
                            
                            SendMessage(
                                approver.Email,
                                CommonConstants.Configuration.AdminEmail,
                                CommonConstants.Configuration.SiteName, 
                                Resources.Main.TimesheetWaitingApproval,
                                "~/App_Data/Emails/TimesheetSubmittedEmail.txt",
                                replacements,
                                control);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// The caller's fromEmail becomes the From address and the message goes to the configured
        /// contact address. It uses no template or placeholder replacement.
        /// </summary>
        public static void SendContactUsMessage(string subject, string message, string fromEmail, Control control)
        {
            MailMessage msg = new MailMessage(fromEmail, CommonConstants.Configuration.ContactUsEmail, subject, message);

            msg.IsBodyHtml = false;

            // send the email
            Global.SendEmail(msg);
        }

        /// <summary>
        /// The file, From address and subject go into a MailDefinition. CreateMailMessage resolves
        /// the "~" file path against the control, reads the template and replaces each dictionary
        /// key in the body.
        /// </summary>
        private static void SendMessage(
            string toEmail,
            string fromEmail,
            string from,
            string subject,
            string bodyFileName,
            ListDictionary replacements,
            Control control)
        {
            MailDefinition md = new MailDefinition();

            md.BodyFileName = bodyFileName;
            md.From = fromEmail;
            md.Subject = subject;

            MailMessage message = md.CreateMailMessage(toEmail, replacements, control);

            // The templates are .txt files, so the body is marked as plain text.
            message.IsBodyHtml = false;
            // Sender carries the site name as display name alongside the same admin address used
            // as From.
            message.Sender = new MailAddress(fromEmail, from);

            // send the email
            Global.SendEmail(message);
        }
    }
}
