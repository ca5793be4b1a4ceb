/*
 * Wraps a page's StateBag so that one TimesheetTable can be stored and read back across postbacks
 * under a single view-state key, with HasTimesheetTable testing that key.
 */
using System.Web.UI;

namespace TimesheetWebApplication.App_Code
{
    /// <summary>
    /// Keeps the values a page needs across postbacks in that page's view state.
    /// </summary>
    public class ViewStateManager
    {
        private StateBag viewState;

        public ViewStateManager(StateBag viewState)
        {
            this.viewState = viewState;
        }

        public bool HasTimesheetTable
        {
            get
            {
                // Check this before reading TimesheetTable on a first load, when the view state
                // holds nothing under the key yet.
                return this.viewState[CommonConstants.ViewStateVariables.TimesheetTable] != null;
            }
        }

        public TimesheetTable TimesheetTable
        {
            get
            {
                return (TimesheetTable)this.viewState[CommonConstants.ViewStateVariables.TimesheetTable];
            }
            set
            {
                this.viewState[CommonConstants.ViewStateVariables.TimesheetTable] = value;
            }
        }
    }
}
