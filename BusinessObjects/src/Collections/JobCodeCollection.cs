/*
 * Adds lookups by id, code and name to a list of job codes, each scanning front to back and
 * returning the first match or null.
 */
namespace BusinessObjects.Collections
{
    using System.Collections.Generic;

    public class JobCodeCollection : List<JobCode>
    {
        public JobCode GetById(long jobCodeId)
        {
            foreach (JobCode jobCode in this)
            {
                if (jobCode.JobCodeId == jobCodeId)
                {
                    return jobCode;
                }
            }

            return null;
        }

        public JobCode GetByCode(string code)
        {
            foreach (JobCode jobCode in this)
            {
                if (jobCode.Code == code)
                {
                    // If several entries share a code, the earliest in the list wins.
                    return jobCode;
                }
            }

            return null;
        }

        public JobCode GetByName(string name)
        {
            foreach (JobCode jobCode in this)
            {
                if (jobCode.Name == name)
                {
                    return jobCode;
                }
            }

            // An empty list also gives null here.
            return null;
        }
    }
}
