/*
 * Lets a list of organisations be searched by id or name, each a front-to-back scan that returns
 * the first match, or null if there is none.
 */
namespace BusinessObjects.Collections
{
    using System.Collections.Generic;

    public class OrganisationCollection : List<Organisation>
    {
        public Organisation GetById(int id)
        {
            foreach (Organisation organisation in this)
            {
                if (organisation.OrganisationId == id)
                {
                    return organisation;
                }
            }
            return null;
        }
        public Organisation GetByName(string name)
        {
            foreach (Organisation organisation in this)
            {
                if (organisation.Name == name)
                {
                    // When names repeat, the entry earliest in list order is returned.
                    return organisation;
                }
            }
            return null;
        }
    }
}
