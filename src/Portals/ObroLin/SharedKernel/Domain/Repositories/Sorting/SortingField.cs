/*
 * A sort request as text: a field expression and a direction, parsed later by
 * SortingField<TEntity>.
 */
namespace Portals.ObroLin.SharedKernel.Domain.Repositories.Sorting
{
    public class SortingField
    {
        public SortingField(string field, SortDirection direction)
        {
            Field = field;
            Direction = direction;
        }

        public string Field { get; }
        public SortDirection Direction { get; }
    }
}
