/*
 * Password change page for the signed-in user. It checks that both new entries match, verifies the
 * old password, stores the new one, and swaps the form for a confirmation panel.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using TimesheetWebApplication.App_Code;
using BusinessLogicLayer;
using BusinessObjects;
using BusinessObjects.Collections;
using BusinessObjects.Filters;

namespace TimesheetWebApplication.Secure
{
    public partial class ChangePassword : SecurePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void ChangePasswordButton_Clicked(object sender, EventArgs e)
        {
            //make sure the new passwords match
            if (this.NewPasswordTextbox.Text != this.ConfirmNewPasswordTextbox.Text)
            {
                // Returns before authenticating, so mismatched entries never reach the credential
                // check.
                this.ErrorLabel.InnerText = Resources.Main.NewPasswordsDoNotMatch;
                return;
            }

            // Verification uses the login name, while the update below uses SessionManager.UserId,
            // so both must identify the same account.
            if (UserManager.Instance.AuthenticateUser(this.User.Identity.Name, this.OldPasswordTextbox.Text))
            {
                try
                {
                    UserManager.Instance.SetUserPassword(SessionManager.UserId, this.NewPasswordTextbox.Text);
                    this.ChangePasswordDiv.Visible = false;
                    this.PasswordChangedDiv.Visible = true;
                    this.SuccessMessage(Resources.Main.PasswordChanged);
                   

                }
                catch
                {
                    // Only failures while saving reach here. A wrong old password is reported
                    // through ErrorLabel instead.
                    this.AddErrorMessage(Resources.Main.PasswordChangeError);
                }
               


            }
            else
            {
                this.ErrorLabel.InnerText = Resources.Main.OldPasswordIsIncorrect;
            }
        }

        protected void CancelButton_Clicked(object sender, EventArgs e)
        {
            Response.Redirect("~/Secure/Default.aspx");
        }
    }
}
