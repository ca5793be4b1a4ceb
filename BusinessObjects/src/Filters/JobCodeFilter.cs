/*
 * Optional criteria for selecting job codes by organisation and enabled state; each property is
 * nullable so it can be left unset.
 */
namespace BusinessObjects.Filters
{
    public class JobCodeFilter
    {
        private int? organisationId;
        public int? OrganisationId
        {
            get { return organisationId; }
            set { organisationId = value; }
        }

        private bool? enabled;
        public bool? Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }
}
