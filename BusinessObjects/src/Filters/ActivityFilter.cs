/*
 * Optional criteria for selecting activities by job code and enabled state; each property is
 * nullable so it can be left unset.
 */
namespace BusinessObjects.Filters
{
    public class ActivityFilter
    {
        private long? jobCodeId;
        public long? JobCodeId
        {
            get { return jobCodeId; }
            set { jobCodeId = value; }
        }

        private bool? enabled;
        public bool? Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }
}
