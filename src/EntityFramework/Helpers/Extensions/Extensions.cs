/*
 * Extension helpers for the EF data layer. They register the context against MySQL or MariaDB,
 * compose queries with paging, sorting, string filters and string includes, and return an entity
 * type's key type. The aspects use that key type to close their generic methods.
 */
using Portals.ObroLin.SharedKernel.Domain.Repositories.Paging;
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Linq.Expressions;
using Portals.ObroLin.SharedKernel.Helpers;
using Portals.ObroLin.SharedKernel.Domain.Entities;
using Microsoft.Extensions.Configuration;
using Portals.ObroLin.SharedKernel.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Portals.ObroLin.SharedKernel.Domain.Repositories.Sorting;
using Pomelo.EntityFrameworkCore.MySql.Infrastructure;


namespace Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Extensions
{
    public static class Extensions
    {
        /// <summary>
        /// Reads the server version from "MySqlVersion", which must parse as a System.Version such
        /// as "8.0.21"; "UseMariaDb" defaults to false, which selects MySQL. Lazy loading proxies
        /// load navigation properties on first access.
        /// </summary>
        public static IServiceCollection AddPeerEngingDbContext(this IServiceCollection services, IConfiguration configuration)
        {
            services.AddDbContext<ObroLinDbContext>(options =>
            {
                var mySqlVersion = configuration.GetValue<string>("MySqlVersion");
                var useMariaDb = configuration.GetValue("UseMariaDb", false);
                var serverType = useMariaDb ? ServerType.MariaDb : ServerType.MySql;
                options.UseLazyLoadingProxies();
                options.UseMySql(configuration.GetObroLinConnectionString("ObroLinDb"), ServerVersion.Create(new Version(mySqlVersion), serverType), sqlOptions =>
                {
                    sqlOptions.MigrationsHistoryTable(tableName: "__MyMigrationsHistory");
                    // Transient failures are retried up to 100 times, with no more than 2 seconds
                    // between attempts; the empty array adds no extra error numbers to retry on.
                    sqlOptions.EnableRetryOnFailure(maxRetryCount: 100, maxRetryDelay: TimeSpan.FromSeconds(2), errorNumbersToAdd: Array.Empty<int>());
                    // Ten minutes expressed as 600 seconds, the unit CommandTimeout expects.
                    sqlOptions.CommandTimeout((int)TimeSpan.FromMinutes(10).TotalSeconds);
                });
            });
            return services;
        }

        public static async Task<PagedResult<TEntity>> ToPagedResultAsync<TEntity>(this IQueryable<TEntity> query, PagingOptions pagingOptions = null)
        {
            // The count runs as its own query before the page is fetched, and it sizes the default
            // paging below.
            var totalCount = await query.CountAsync();
            // Without paging options the whole result becomes one page: page 1 with a page size
            // equal to the total count.
            pagingOptions = pagingOptions ?? new PagingOptions(1, totalCount);
            var skip = (pagingOptions.PageNumber - 1) * pagingOptions.PageSize;
            var take = pagingOptions.PageSize;
            var items = await query.Skip(skip).Take(take).ToArrayAsync();
            // Example: 45 rows with page size 20 and page 3 skips 40, takes the remaining 5, and
            // reports Ceiling(2.25) = 3 pages.
            var totalPages = (int)Math.Ceiling(totalCount / (double)pagingOptions.PageSize);



            return new PagedResult<TEntity>(totalCount, totalPages, pagingOptions.PageNumber, pagingOptions.PageSize, items);
        }

        public static IQueryable<TEntity> AddSorting<TEntity>(this IQueryable<TEntity> source, params SortingField[] sortings)
        {
            var convertedSortings = sortings.NotNull().Select(sorting => new SortingField<TEntity>(sorting)).ToArray();
            // Binds to the internal overload, since the converted array is typed as
            // SortingField<TEntity>[].
            return source.AddSorting(convertedSortings);
        }

        public static IQueryable<TEntity> AddFilter<TEntity>(this IQueryable<TEntity> source, string filter)
        {
            if (!string.IsNullOrWhiteSpace(filter))
            {
                // The filter text is turned into a boolean predicate by LinqHelper and applied as
                // a Where clause; blank or null text leaves the query unchanged.
                Expression<Func<TEntity, bool>> expression = LinqHelper.GetSelectorExpression<TEntity, bool>(filter);

                return source.Where(expression);
            }

            return source;
        }


        public static IQueryable<TEntity> AddIncludes<TEntity>(this IQueryable<TEntity> source, string include) where TEntity : class
        {
            if (!string.IsNullOrWhiteSpace(include))
            {

                // EF's string Include takes a navigation path, with dot-separated segments for
                // nested navigations.
                return source.Include(include);
            }

            return source;
        }

        internal static IQueryable<TEntity> AddSorting<TEntity>(this IQueryable<TEntity> source, params SortingField<TEntity>[] sortings)
        {
            // With no sort fields the query keeps its existing order.
            if (!sortings.Any())
            {
                return source;
            }

            var firstSorting = sortings.First();
            // Only the first field uses OrderBy; the rest go through ThenBy, so the fields' array
            // order sets their precedence.
            IOrderedQueryable<TEntity> orderedQuery = firstSorting.Direction == SortDirection.Ascending ? source.OrderBy(firstSorting.Field) : source.OrderByDescending(firstSorting.Field);

            foreach (var sorting in sortings.Skip(1))
            {
                orderedQuery = sorting.Direction == SortDirection.Ascending ? orderedQuery.ThenBy(sorting.Field) : orderedQuery.ThenByDescending(sorting.Field);
            }

            return orderedQuery;
        }

        public static Type GetEntityPrimaryKeyType(this Type entityType)
        {
            // Takes the first generic interface that passes the IEntity<> check and returns its
            // first type argument, for example typeof(Guid) for IEntity<Guid>; if no interface
            // matches, it returns null.
            return entityType.GetInterfaces().FirstOrDefault(@interface => @interface.IsGenericType && @interface.IsOfGenericType(typeof(IEntity<>)))?.GetGenericArguments()[0];
        }
    }
}
