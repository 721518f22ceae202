/*
 * Turns a textual sort field into a typed lambda over TEntity with System.Linq.Dynamic.Core; a
 * field that doesn't parse makes the constructor throw.
 */
using System;
using System.Linq.Expressions;
using Portals.ObroLin.SharedKernel.Helpers;

namespace Portals.ObroLin.SharedKernel.Domain.Repositories.Sorting
{
    public class SortingField<TEntity>
    {
        public SortingField(SortingField sortingField)
        {
            Field = LinqHelper.GetSelectorExpression<TEntity, object>(sortingField.Field);
            Direction = sortingField.Direction;
        }

        public Expression<Func<TEntity, object>> Field { get; }
        public SortDirection Direction { get; }
    }
}
