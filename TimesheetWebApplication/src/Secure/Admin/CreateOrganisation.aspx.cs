/*
 * Admin page that creates an organisation from the entered name. Success shows a message and
 * leaves the user on the page. Any failure shows one generic error. Cancel returns to the admin
 * default page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BusinessObjects;
using BusinessObjects.Filters;
using BusinessObjects.Collections;
using BusinessLogicLayer;
using BusinessLogicLayer.Utilities;
using TimesheetWebApplication.App_Code;

namespace TimesheetWebApplication.Secure.Admin
{
    public partial class CreateOrganisation : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Events
        protected void CreateOrganisationButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Any exception raised while adding is caught below and shown as the generic
                // creation error.
                OrganisationManager.Instance.AddOrganisation(NameTextBox.Text);
                SuccessMessage(Resources.Main.OrganisationCreated);
            }
            catch
            {
                AddErrorMessage(Resources.Main.OrganisationCreationError);
            }
        }

        protected void CancelButton_Clicked(object sender, EventArgs e)
        {
            Response.Redirect("~/Secure/Admin/Default.aspx");
        }
        #endregion
    }
}
