/*
 * Holds one activity record. Its ids and its creation and disabled timestamps are fixed once the
 * constructor runs, while Name and Code stay writable through properties.
 */
using System;

namespace BusinessObjects
{
    public class Activity
    {
        #region Public Constructor
        public Activity(long activityId, long jobCodeId,string code, DateTime creationDateTime, DateTime? disabledDateTime, string name)
        {
            ActivityId = activityId;
            JobCodeId = jobCodeId;
            Code = code;
            CreationDateTime = creationDateTime;
            DisabledDateTime = disabledDateTime;
            Name = name;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// ActivityId and JobCodeId are readonly, so only the constructor can assign them.
        /// </summary>
        public readonly long ActivityId;
        public readonly long JobCodeId;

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
        /// Null means no disabled time was given; the class itself never sets or checks it.
        /// </summary>
        public readonly DateTime? DisabledDateTime;
        public readonly DateTime CreationDateTime;
        #endregion
    }
}
