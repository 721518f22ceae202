/*
 * Builds library-wide view and download statistics from the per-day DetailItemViews rows. Handle
 * runs two identical aggregations, one filtered to views and one to downloads. Each produces an
 * all-time total, today's total and the single day with the highest total. All queries go through
 * the one DbSet taken from the injected context, and each is awaited before the next starts.
 */
using Microsoft.EntityFrameworkCore;
using Portals.ObroLin.Core.Analytics;
using Portals.ObroLin.Core.DetailLibrary.Entities;
using Portals.ObroLin.Core.SubDomain.Queries.Analytics;
using Portals.ObroLin.Infrastructure.EntityFramework;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Portals.ObroLin.SharedKernel.CQRS;
using Portals.ObroLin.SharedKernel.Timing;
using Microsoft.Extensions.Configuration;

namespace Portals.ObroLin.Infrastructure.Dapper.SubDomain.Queries.Analytics
{
    public class GetLibraryOverallStatsQueryHandler : IQueryHandler<GetOverallStatsQuery<DetailItem, LibraryOverallDto>, LibraryOverallDto>
    {
        private readonly IConfiguration _configuration;
        private readonly DbSet<DetailItemViews> _dbSet;
        public GetLibraryOverallStatsQueryHandler(IConfiguration configuration, ObroLinDbContext dbContext)
        {
            _configuration = configuration;
            _dbSet = dbContext.Set<DetailItemViews>();
        }

        public async Task<LibraryOverallDto> Handle(GetOverallStatsQuery<DetailItem, LibraryOverallDto> request, CancellationToken cancellationToken)
        {
            // Awaited one after another because EF Core does not support concurrent operations on
            // a single DbContext.
            var viewsOverall = await GetViewsOverall();
            var downloadsOverall = await GetDownloadsOverall();
            return new LibraryOverallDto
            {
                DownloadsOverall = downloadsOverall,
                ViewsOverall = viewsOverall
            };
        }

        public async Task<OverallStatsDto> GetViewsOverall()
        {
            var today = Clock.Today;
            // The filter stays an IQueryable, so each aggregate below is translated into its own
            // database query instead of loading rows into memory.
            var dbSet = _dbSet.Where(v => v.OperationType == OperationType.View);
            var allTime = await dbSet.SumAsync(v => v.Count);
            var todayValue = await dbSet.Where(v => v.Date == today).SumAsync(v => v.Count);
            // Sums counts per date and keeps the largest. With rows (day A, 3), (day A, 4) and
            // (day B, 5), day A wins with 7. With no matching rows, FirstOrDefaultAsync returns
            // the type's default.
            var bestEver = await dbSet.GroupBy(v => v.Date).OrderByDescending(v => v.Sum(_ => _.Count)).Select(v => new DateAmountPair(v.Key, v.Sum(_ => _.Count))).FirstOrDefaultAsync();
            return new OverallStatsDto
            {
                AllTime = allTime,
                BestEver = bestEver,
                Today = todayValue
            };

        }

        public async Task<OverallStatsDto> GetDownloadsOverall()
        {
            var today = Clock.Today;
            // Same three aggregates as GetViewsOverall, restricted to download rows.
            var dbSet = _dbSet.Where(v => v.OperationType == OperationType.Download);
            var allTime = await dbSet.SumAsync(v => v.Count);
            var todayValue = await dbSet.Where(v => v.Date == today).SumAsync(v => v.Count);
            var bestEver = await dbSet.GroupBy(v => v.Date).OrderByDescending(v => v.Sum(_ => _.Count)).Select(v => new DateAmountPair(v.Key, v.Sum(_ => _.Count))).FirstOrDefaultAsync();
            return new OverallStatsDto
            {
                AllTime = allTime,
                BestEver = bestEver,
                Today = todayValue
            };

        }
    }
}
