/*
 * An empty filter type for genders that carries no criteria.
 */
namespace BusinessObjects.Filters
{
    public class GenderFilter
    {
    }
}
