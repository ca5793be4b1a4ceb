/*
 * Holds one job code record that belongs to an organisation. Its id, organisation, and creation
 * and disabled timestamps are fixed at construction, while Name and Code stay writable.
 */
using System;

namespace BusinessObjects
{
    public class JobCode
    {
        #region Public Constructor
        public JobCode(long jobCodeId, int organisationId,string code, string name, DateTime creationDateTime, DateTime? disabledDateTime)
        {
            JobCodeId = jobCodeId;
            OrganisationId = organisationId;
            Code = code;
            Name = name;
            CreationDateTime = creationDateTime;
            DisabledDateTime = disabledDateTime;
        }
        #endregion

        #region Public Properties
        public readonly long JobCodeId;
        /// <summary>
        /// OrganisationId is an int, matching Organisation.OrganisationId, while the job code's own
        /// id is a long.
        /// </summary>
        public readonly int OrganisationId;

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string code;
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        /// <summary>
        /// A null value means no disabled time was given; nothing in this class derives an enabled
        /// flag from it.
        /// </summary>
        public readonly DateTime? DisabledDateTime;
        public readonly DateTime CreationDateTime;
        #endregion
    }
}
