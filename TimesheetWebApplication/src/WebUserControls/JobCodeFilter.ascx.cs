/*
 * Filter control that supplies the organisation used to list job codes. Administrators and users
 * outside any organisation choose from a dropdown of all organisations. Other users see no
 * dropdown and get their own organisation. It must sit on a SecurePage, whose user and role flags
 * it reads both when building the list and on each OrganisationId read.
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
using BusinessObjects.Collections;
using BusinessObjects.Filters;

namespace TimesheetWebApplication.WebUserControls
{
    public partial class JobCodeFilter : BaseUserControl
    {
        public string CssClass
        {
            get
            {
                // Reads and writes the class attribute of the wrapping div.
                return this.FilterDiv.Attributes["class"];
            }
            set
            {
                this.FilterDiv.Attributes["class"] = value;
            }
        }

        /// <summary>
        /// A user who belongs to an organisation and sees no dropdown, because only administrators
        /// see it then, always gets that organisation back. Index 0 is the empty placeholder, so
        /// only a later item counts. The result is null when nothing is chosen, and the user is
        /// fetched on every read.
        /// </summary>
        public Int32? OrganisationId
        {
            get
            {
                // The as-cast yields null on a page that is not a SecurePage, and that null then
                // throws here.
                User user = UserManager.Instance.GetUser((this.Page as SecurePage).UserId);
                if (user.OrganisationId != null && !(this.Page as SecurePage).IsUserAdministrator)
                {
                    return user.OrganisationId.Value;
                }
                else if (this.OrganisationList.SelectedIndex > 0)
                {
                    return Convert.ToInt32(this.OrganisationList.SelectedValue);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (value != null)
                {
                    try
                    {
                        // A value missing from the list makes the DropDownList throw. The
                        // exception is swallowed, so an unknown id is ignored.
                        this.OrganisationList.SelectedValue = value.Value.ToString();
                    }
                    catch
                    {}
                }
                else
                {
                    // Clears the choice, so the getter finds no index above 0 and returns null.
                    this.OrganisationList.SelectedIndex = -1;
                }
            }
        }

        public string ValidationGroup
        {
            get
            {
                // Passes straight through to the organisation validator.
                return this.OrganisationRequiredFieldValidator.ValidationGroup;
            }
            set
            {
                this.OrganisationRequiredFieldValidator.ValidationGroup = value;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The list is filled in OnInit, not Page_Load, so its items exist when the hosting
            // page's Page_Load, which runs before this control's, sets OrganisationId. Postbacks
            // skip this step, so the items must come back from view state.
            if (!IsPostBack)
            {
                PopulateControl();
            }  
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        private void PopulateControl()
        {
            SecurePage securePage = (this.Page as SecurePage);
            if (securePage.IsUserAdministrator)
            {
                this.OrganisationDiv.Visible = true;
                this.PopulateOrganisationList();
                
            }
            else
            {
                if (!securePage.IsUserInOrganisation)
                {
                    this.OrganisationDiv.Visible = true;
                    this.PopulateOrganisationList();
                }
                else
                {
                    // No list is built in this branch, so the getter must return the user's
                    // organisation instead of reading the empty dropdown.
                    this.OrganisationDiv.Visible = false;
                }
            }

            
            

            
        }

        private void PopulateOrganisationList()
        {
            OrganisationCollection organisations = OrganisationManager.Instance.GetOrganisations(null);
            this.OrganisationList.Items.Clear();
            // The placeholder takes index 0, which is why the getter counts only indexes above 0.
            // The other values are organisation ids as text, parsed back with Convert.ToInt32.
            this.OrganisationList.Items.Add(BasePage.NullItem);
            foreach (Organisation org in organisations)
            {
                this.OrganisationList.Items.Add(new ListItem(org.Name, org.OrganisationId.ToString()));
            }
        }
    }
}
