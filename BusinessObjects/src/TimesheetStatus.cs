/*
 * Pairs a timesheet status id, fixed at construction, with a name that can be changed;
 * TimesheetStatusCollection looks statuses up by this id.
 */
namespace BusinessObjects
{
    public class TimesheetStatus
    {
        #region Public Constructor
        public TimesheetStatus(short timesheetStatusId, string name)
        {
            TimesheetStatusId = timesheetStatusId;
            Name = name;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Uses short, matching Timesheet.TimesheetStatusId.
        /// </summary>
        public readonly short TimesheetStatusId;
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        } 

        #endregion
    }
}
