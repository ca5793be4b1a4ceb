using System;
using System.Net.Mail;
using System.Security.Principal;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using BusinessLogicLayer;
using BusinessObjects;
using CommunicationManager;
using TimesheetWebApplication.App_Code;

namespace TimesheetWebApplication
{
    public class Global : HttpApplication
    {
        /// <summary>
        /// Writes the mail that could not be sent to the host's error output.
        /// </summary>
        private class MailStatusHandler : MessageStatusHandler
        {
            public override void HandleSuccess(Message message)
            {
            }

            public override void HandleError(Exception ex)
            {
                Console.Error.WriteLine("Mail queue: " + ex);
            }

            public override void HandleError(Message message, Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// One queue for the whole application; adding a message starts its sending thread.
        /// </summary>
        private static CommunicationManager.CommunicationManager communicationManager =
            new CommunicationManager.CommunicationManager(new CommunicationManagerConfiguration() { StartOnMessageAdd = true }, new MailStatusHandler());

        /// <summary>
        /// Scheme, host and port of the current request, e.g. "http://127.0.0.1:8080".
        /// </summary>
        public static string GetDomain()
        {
            return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority);
        }

        /// <summary>
        /// Queues the message for the configured SMTP server; it is sent in the background.
        /// </summary>
        public static void SendEmail(MailMessage message)
        {
            communicationManager.AddMessage(new EmailMessage(CommonConstants.Configuration.SmtpHost,
                CommonConstants.Configuration.SmtpPort, message, Message.MessagePriority.Medium));
        }

        /// <summary>
        /// Issues the forms-authentication ticket for the user with this e-mail; its user data is
        /// the user's role name in lower case. False when there is no such user.
        /// </summary>
        public static bool CreateTicket(Page page, string email, bool persistent, int timeoutMins)
        {
            User user = UserManager.Instance.GetUser(email);
            if (user == null)
            {
                return false;
            }

            string role = RoleManager.Instance.GetRole(user.RoleId).Name.ToLower();
            FormsAuthenticationTicket ticket = new FormsAuthenticationTicket(1, user.Email, DateTime.Now,
                DateTime.Now.AddMinutes(timeoutMins), persistent, role, FormsAuthentication.FormsCookiePath);
            HttpCookie cookie = new HttpCookie(FormsAuthentication.FormsCookieName, FormsAuthentication.Encrypt(ticket));
            cookie.Path = FormsAuthentication.FormsCookiePath;
            if (persistent)
            {
                cookie.Expires = ticket.Expiration;
            }
            page.Response.Cookies.Add(cookie);

            // The session's user id belongs to the previous identity.
            page.Session.Remove(CommonConstants.SessionVariables.UserId);
            return true;
        }

        /// <summary>
        /// Gives the user the role carried in the forms-authentication ticket, so
        /// User.IsInRole("administrator") and the like work.
        /// </summary>
        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {
            FormsIdentity identity = Context.User == null ? null : Context.User.Identity as FormsIdentity;
            // Through the IIdentity interface: built against .NET 4.8, identity.IsAuthenticated binds to
            // ClaimsIdentity, which Mono's FormsIdentity does not derive from, and the server crashes.
            if (identity != null && Context.User.Identity.IsAuthenticated)
            {
                Context.User = new GenericPrincipal(identity, new string[] { identity.Ticket.UserData });
            }
        }
    }
}
