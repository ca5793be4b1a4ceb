/*
 * User control that renders a configurable log-in box and signs a user in. Text and style
 * properties, whose defaults are set in the fields, are copied onto the controls on every
 * Page_Load. On click, the user is looked up by email and refused if disabled or never activated.
 * The password is then checked, and the browser is redirected to RedirectUrl only after
 * Global.CreateTicket succeeds.
 */
using System;
using System.Web;
using System.Web.UI;
using BusinessObjects;
using TimesheetWebApplication.App_Code;

namespace TimesheetWebApplication.WebUserControls
{
    public partial class Login : BaseUserControl
    {
        #region Fields

        private string _cssClass;
        /// <summary>
        /// The default target is the application root; a host page can override it through
        /// RedirectUrl.
        /// </summary>
        private string redirectUrl = "~/";
        private string emailText = "Email:";
        private string passwordText = "Password:";
        private string loginText = "Log In";
        private string headerText = "Log In";
        private string keepMeLoggedInText = "Keep me logged in";
        private bool showKeepMeLoggedInSection = true;

        #endregion

        #region Properties

        public string CssClass
        {
            get { return _cssClass; }
            set { _cssClass = value; }
        }

        public string RedirectUrl
        {
            get { return redirectUrl; }
            set { redirectUrl = value; }
        }

        public string EmailText
        {
            get { return emailText; }
            set { emailText = value; }
        }

        public string PasswordText
        {
            get { return passwordText; }
            set { passwordText = value; }
        }

        public string LoginText
        {
            get { return loginText; }
            set { loginText = value; }
        }

        public string HeaderText
        {
            get { return headerText; }
            set { headerText = value; }
        }

        public string KeepMeLoggedInText
        {
            get { return keepMeLoggedInText; }
            set { keepMeLoggedInText = value; }
        }

        public bool ShowKeepMeLoggedInSection
        {
            get { return showKeepMeLoggedInSection; }
            set { showKeepMeLoggedInSection = value; }
        }

        #endregion

        #region Methods

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, so values the host page sets on the
            // properties are applied each time the control renders.
            LoginDiv.Attributes.Add("class", _cssClass);
            EmailLabel.InnerText = EmailText;
            PasswordLabel.InnerText = PasswordText;
            LoginInButton.Text = LoginText;
            HeaderLabel.InnerText = HeaderText;
            KeepMeLoggedInCheckbox.Text = KeepMeLoggedInText;
            KeepMeLoggedInCheckbox.Visible = ShowKeepMeLoggedInSection;
        }

        protected void LoginInButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                User user = BusinessLogicLayer.UserManager.Instance.GetUser(EmailTextbox.Text);
                if (user != null)
                {
                    // A set DisabledDateTime or an empty ActivationDateTime blocks login before
                    // the password is checked, with its own message.
                    if (user.DisabledDateTime.HasValue || !user.ActivationDateTime.HasValue)
                    {
                        ErrorLabel.InnerText = Resources.Main.FailedToLoginUser;
                    }
                    else
                    {
                        bool loggedIn = BusinessLogicLayer.UserManager.Instance.AuthenticateUser(EmailTextbox.Text, PasswordTextbox.Text);
                        if (loggedIn)
                        {
                            // The keep-me-logged-in choice and the configured timeout go to
                            // Global.CreateTicket. A false result means no ticket, so the user
                            // stays on the form with an error.
                            bool ticketCreated = Global.CreateTicket(this.Page, EmailTextbox.Text, KeepMeLoggedInCheckbox.Checked,
                                CommonConstants.Configuration.SessionTimeoutMins);
                            if (ticketCreated)
                            {
                                Response.Redirect(redirectUrl);
                            }
                            else
                            {
                                ErrorLabel.InnerText = Resources.Main.FailedToLogin;
                            }
                        }
                        else
                        {
                            ErrorLabel.InnerText = Resources.Main.InvalidUsernameOrPassword;
                        }
                    }
                }
                else
                {
                    // An unknown email gets the same message as a wrong password, so the form does
                    // not show which emails exist.
                    ErrorLabel.InnerText = Resources.Main.InvalidUsernameOrPassword;
                }
            }
            catch 
            {
                // Any exception during lookup, authentication or ticket creation is also reported
                // as invalid credentials.
                ErrorLabel.InnerText = Resources.Main.InvalidUsernameOrPassword;
            }
        }

        #endregion
    }
}
