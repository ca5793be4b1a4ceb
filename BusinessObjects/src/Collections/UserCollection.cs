/*
 * Splits a list of users into fixed-size pages numbered from 1, counting pages the same way as
 * TimesheetCollection.
 */
using System;
using System.Collections.Generic;

namespace BusinessObjects.Collections
{
    /// <summary>
    /// Collection of User objects
    /// </summary>
    [Serializable]
    public class UserCollection : List<User>
    {         
        public int GetTotalPages(int pageSize)
        {
            if (pageSize <= 0)
                throw new ArgumentOutOfRangeException("pageSize");
            // Rounds up, so 21 users with pageSize 5 give 5 pages and zero users give 0.
            int pages = Count / pageSize;
            if (Count % pageSize > 0)
                pages++;

            return pages;
        }
        public UserCollection GetPage(int pageSize, int pageNumber)
        {
            if (pageSize <= 0)
                throw new ArgumentOutOfRangeException("pageSize");
            if (pageNumber <= 0)
                throw new ArgumentOutOfRangeException("pageNumber");
            UserCollection page = new UserCollection();
            if (Count > pageSize * (pageNumber - 1))
                for (int i = 1; i <= pageSize; i++)
                {
                    if (Count < pageSize * (pageNumber - 1) + i)
                        break;
                    page.Add(this[pageSize * (pageNumber - 1) + i - 1]);
                }            
            return page;

        }
    }
}
