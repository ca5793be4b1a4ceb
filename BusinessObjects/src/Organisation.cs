/*
 * Holds one organisation. The id and the creation and disabled timestamps are set once in the
 * constructor, and only Name can change later.
 */
using System;

namespace BusinessObjects
{
    public class Organisation
    {
        #region Public Constructor
        public Organisation(int organisationId, string name, DateTime creationDateTime, DateTime? disabledDateTime)
        {
            OrganisationId = organisationId;
            Name = name;
            CreationDateTime = creationDateTime;
            DisabledDateTime = disabledDateTime;
        }
        #endregion

        #region Public Properties
        public readonly int OrganisationId;

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }        

        /// <summary>
        /// Nullable, so an organisation can be built without a disabled time; the class never
        /// updates it.
        /// </summary>
        public readonly DateTime? DisabledDateTime;
        public readonly DateTime CreationDateTime;
        #endregion
    }
}
