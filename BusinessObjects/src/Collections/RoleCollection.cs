/*
 * A plain list of Role objects with no members of its own.
 */
using System.Collections.Generic;

namespace BusinessObjects.Collections
{
    public class RoleCollection : List<Role>
    {
    }
}
