/*
 * Generic repository over ObroLinDbContext whose one operation loads every entity of a type that
 * matches a predicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Portals.ObroLin.SharedKernel.Domain.Entities;
using Portals.ObroLin.SharedKernel.Domain.Repositories;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Repositories
{
    public class Repository<TEntity, TKey> : IRepository<TEntity, TKey> where TEntity : class, IEntity<TKey>
    {
        private readonly ObroLinDbContext _dbContext;

        public Repository(ObroLinDbContext dbContext)
        {
            _dbContext = dbContext;
        }

        public async Task<IReadOnlyCollection<TEntity>> GetAllAsync(Expression<Func<TEntity, bool>> predicate)
        {
            // Taking an expression lets Entity Framework translate the predicate into the SQL
            // query; ToArrayAsync runs it at once, giving an empty array when nothing matches.
            return await _dbContext.Set<TEntity>().Where(predicate).ToArrayAsync();
        }
    }
}
