/*
 * Reads entities of a class type keyed by TKey; GetAllAsync returns every entity matching the
 * expression predicate as a read-only collection.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.SharedKernel.Domain.Repositories
{
    public interface IRepository<TEntity, TKey> where TEntity : class, IEntity<TKey>
    {
        Task<IReadOnlyCollection<TEntity>> GetAllAsync(Expression<Func<TEntity, bool>> predicate);
    }
}
