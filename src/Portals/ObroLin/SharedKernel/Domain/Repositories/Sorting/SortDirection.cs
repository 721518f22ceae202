/*
 * Ascending is the zero value and so the default.
 */
namespace Portals.ObroLin.SharedKernel.Domain.Repositories.Sorting
{
    public enum SortDirection
    {
        Ascending,
        Descending
    }
}
