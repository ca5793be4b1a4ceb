/*
 * Adds id and name lookups to a list of genders; each one scans in list order and returns the
 * first match, or null when none matches.
 */
namespace BusinessObjects.Collections
{
    using System.Collections.Generic;

    public class GenderCollection : List<Gender>
    {
        public Gender GetById(byte id)
        {
            foreach (Gender gender in this)
            {
                if (gender.GenderId == id)
                {
                    return gender;
                }
            }

            // A missing id gives null, not an exception.
            return null;
        }

        public Gender GetByName(string name)
        {
            foreach (Gender gender in this)
            {
                if (gender.Name == name)
                {
                    return gender;
                }
            }

            return null;
        }
    }
}
