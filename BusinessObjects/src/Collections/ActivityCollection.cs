/*
 * Extends a list of activities with lookups by id, code or name. Each lookup scans the list front
 * to back and returns the first match or null. No index is kept, so the list can be changed freely
 * between calls.
 */
namespace BusinessObjects.Collections
{
    using System.Collections.Generic;

    public class ActivityCollection : List<Activity>
    {
        public Activity GetById(long activityId)
        {
            foreach (Activity activity in this)
            {
                if (activity.ActivityId == activityId)
                {
                    return activity;
                }
            }

            // Reached when the list is empty or no entry has this id.
            return null;
        }

        public Activity GetByCode(string code)
        {
            foreach (Activity activity in this)
            {
                if (activity.Code == code)
                {
                    return activity;
                }
            }

            return null;
        }

        public Activity GetByName(string name)
        {
            foreach (Activity activity in this)
            {
                if (activity.Name == name)
                {
                    return activity;
                }
            }

            return null;
        }
    }
}
