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

namespace TimesheetWebApplication.WebUserControls
{
    public partial class UserFilter : BaseUserControl
    {
        /// <summary>
        /// Index 0 of each list is the empty placeholder, so only a later item counts. The result
        /// is null when nothing is chosen.
        /// </summary>
        public byte? GenderId
        {
            get
            {
                if (this.GenderList.SelectedIndex > 0)
                {
                    return Convert.ToByte(this.GenderList.SelectedValue);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// A user who belongs to an organisation always gets it back, whatever the dropdown shows.
        /// </summary>
        public Int32? OrganisationId
        {
            get
            {
                User user = UserManager.Instance.GetUser((this.Page as SecurePage).UserId);
                if (user.OrganisationId != null)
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
        }

        public short? RoleId
        {
            get
            {
                if (this.RoleList.SelectedIndex > 0)
                {
                    return Convert.ToInt16(this.RoleList.SelectedValue);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Empty text gives null, so the name is not filtered.
        /// </summary>
        public string User
        {
            get
            {
                return string.IsNullOrEmpty(this.UserTextBox.Text.Trim()) ? null : this.UserTextBox.Text.Trim();
            }
        }

        public string Approver
        {
            get
            {
                return string.IsNullOrEmpty(this.ApproverTextBox.Text.Trim()) ? null : this.ApproverTextBox.Text.Trim();
            }
        }

        /// <summary>
        /// Filled in OnInit so the items exist before the page's own Page_Load. On postbacks the
        /// items come back from view state.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (!IsPostBack)
            {
                PopulateControl();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The organisation dropdown is shown to administrators and to users without an
        /// organisation, as in the job code filter.
        /// </summary>
        private void PopulateControl()
        {
            this.GenderList.Items.Clear();
            this.GenderList.Items.Add(BasePage.NullItem);
            foreach (Gender gender in GenderManager.Instance.GetGenders(null))
            {
                this.GenderList.Items.Add(new ListItem(gender.Name, gender.GenderId.ToString()));
            }

            this.RoleList.Items.Clear();
            this.RoleList.Items.Add(BasePage.NullItem);
            foreach (Role role in RoleManager.Instance.GetRoles(null))
            {
                this.RoleList.Items.Add(new ListItem(role.Name, role.RoleId.ToString()));
            }

            SecurePage securePage = (this.Page as SecurePage);
            if (securePage.IsUserAdministrator || !securePage.IsUserInOrganisation)
            {
                this.OrganisationDiv.Visible = true;
                this.OrganisationList.Items.Clear();
                this.OrganisationList.Items.Add(BasePage.NullItem);
                foreach (Organisation org in OrganisationManager.Instance.GetOrganisations(null))
                {
                    this.OrganisationList.Items.Add(new ListItem(org.Name, org.OrganisationId.ToString()));
                }
            }
            else
            {
                this.OrganisationDiv.Visible = false;
            }
        }
    }
}
