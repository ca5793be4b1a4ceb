/*
 * Admin page listing the organisations returned by OrganisationManager, with actions to delete,
 * disable or enable each one. It also has a link that opens the job codes page for one
 * organisation. That link carries the organisation id inside an encrypted Request parameter built
 * by QueryStringManager, which the job codes page decrypts on its first load. Each change rebinds
 * the repeater from fresh data.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using TimesheetWebApplication.App_Code;
using BusinessLogicLayer;
using BusinessObjects;
using BusinessObjects.Collections;
using BusinessObjects.Filters;

namespace TimesheetWebApplication.Secure.Admin
{
    public partial class Organisations : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The repeater is bound only on first load. On postbacks the rows come back from
                // view state, so their link buttons can still raise click events.
                PopulateOrganisationsRepeater();
            }
        }

        protected void DeleteOrganisation_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The clicked link's CommandArgument holds the organisation id. Failures are shown
                // as an error and the list is left unchanged.
                int organisationId = Convert.ToInt32((sender as LinkButton).CommandArgument);
                OrganisationManager.Instance.DeleteOrganisation(organisationId);
                PopulateOrganisationsRepeater();
            }
            catch
            {
                AddErrorMessage(Resources.Main.OrganisationDeletionError);
            }
        }

        protected void JobCodes_Clicked(object sender, EventArgs e)
        {
            try
            {
                int organisationId = Convert.ToInt32((sender as LinkButton).CommandArgument);
                QueryStringManager qsm = new QueryStringManager();
                // For example, id 5 gives the pair "OrganisationId=5", which Encrypt turns into a
                // URL-encoded RSA token.
                qsm.Add("OrganisationId", organisationId.ToString());
                // This produces "~/Secure/Admin/JobCodes.aspx?Request=<token>&", where the
                // trailing '&' comes from AddValueToUrl.
                string path = QueryStringManager.AddValueToUrl("~/Secure/Admin/JobCodes.aspx", "Request", qsm.Encrypt());
                // Any exception while building the link is swallowed by the empty catch, so the
                // user stays on this page with no message.
                Response.Redirect(path);
            }
            catch
            {

            }
        }

        protected void DisableOrganisation_Clicked(object sender, EventArgs e)
        {
            try
            {
                int organisationId = Convert.ToInt32((sender as LinkButton).CommandArgument);
                OrganisationManager.Instance.DisableOrganisation(organisationId);
                PopulateOrganisationsRepeater();
            }
            catch
            {
                AddErrorMessage(Resources.Main.OrganisationUpdateError);
            }
        }

        protected void EnableOrganisation_Clicked(object sender, EventArgs e)
        {
            try
            {
                int organisationId = Convert.ToInt32((sender as LinkButton).CommandArgument);
                OrganisationManager.Instance.EnableOrganisation(organisationId);
                PopulateOrganisationsRepeater();
            }
            catch
            {
                AddErrorMessage(Resources.Main.OrganisationUpdateError);
            }
        }

        protected void CancelButton_Clicked(object sender, EventArgs e)
        {
            Response.Redirect("~/Secure/Admin/Default.aspx");
        }

        protected void CreateOrganisationButton_Clicked(object sender, EventArgs e)
        {
            Response.Redirect("~/Secure/Admin/CreateOrganisation.aspx");
        }

        private void PopulateOrganisationsRepeater()
        {
            OrganisationsRepeater.DataSource = this.CreateOrganisationsDataTable();
            OrganisationsRepeater.DataBind();
        }

        private DataTable CreateOrganisationsDataTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Organisation Id", typeof(Int64));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Creation Date", typeof(DateTime));
            dt.Columns.Add("Disabled Date", typeof(DateTime));
            dt.Columns.Add("Enabled", typeof(bool));
            OrganisationCollection orgs = OrganisationManager.Instance.GetOrganisations(null);
            foreach (Organisation org in orgs)
            {
                DataRow row = dt.NewRow();
                row["Organisation Id"] = org.OrganisationId;
                row["Name"] = org.Name;
                row["Creation Date"] = org.CreationDateTime;
                // Enabled is true exactly when DisabledDateTime is null. Disabled Date is set only
                // for disabled organisations and is DBNull otherwise.
                row["Enabled"] = org.DisabledDateTime == null;
                if (org.DisabledDateTime != null)
                {
                    row["Disabled Date"] = org.DisabledDateTime.Value;
                }
                dt.Rows.Add(row);
            }
            return dt;
        }
    }
}
