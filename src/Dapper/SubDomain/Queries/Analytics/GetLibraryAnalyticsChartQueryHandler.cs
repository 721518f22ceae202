/*
 * Builds view and download charts for the library from dated count records in a repository. Handle
 * awaits GetViewsChart and then GetDownloadsChart. Each fetches one operation type's records newer
 * than 365 days and groups them in memory into three summed series: per date for the last 30 days,
 * per week start for the last 140 days and per month start for the whole year. The request's
 * contents are not read.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dapper;
using MediatR;
using Microsoft.Extensions.Configuration;
using Portals.ObroLin.Core.Analytics;
using Portals.ObroLin.Core.DetailLibrary.Entities;
using Portals.ObroLin.Core.SubDomain.Queries.Analytics;
using Portals.ObroLin.SharedKernel.CQRS;
using Portals.ObroLin.SharedKernel.Domain.Repositories;
using Portals.ObroLin.SharedKernel.Extensions;
using Portals.ObroLin.SharedKernel.Timing;

namespace Portals.ObroLin.Infrastructure.Dapper.SubDomain.Queries.Analytics
{
    public class GetLibraryAnalyticsChartQueryHandler : IQueryHandler<GetAnalyticsChartQuery<DetailItem, LibraryChartsDto>, LibraryChartsDto>, IRequestHandler<GetAnalyticsChartQuery<DetailItem, LibraryChartsDto>, LibraryChartsDto>
    {
        private readonly IConfiguration _configuration;
        private readonly IRepository<DetailItemViews, Guid> _repository;

        public GetLibraryAnalyticsChartQueryHandler(IConfiguration configuration, IRepository<DetailItemViews, Guid> repository)
        {
            _configuration = configuration;
            _repository = repository;
        }

        public async Task<LibraryChartsDto> Handle(GetAnalyticsChartQuery<DetailItem, LibraryChartsDto> request, CancellationToken cancellationToken)
        {
            // The charts are fetched one after the other, and each reads Clock.Now on its own, so
            // the two charts' windows can differ slightly.
            var viewsChart = await GetViewsChart();

            var downloadsChart = await GetDownloadsChart();

            return new LibraryChartsDto
            {
                DownloadsChart = downloadsChart,
                ViewsChart = viewsChart
            };
        }

        public async Task<AnalyticsChartDto> GetViewsChart()
        {
            var now = Clock.Now;

            // The cutoff is 365 days back, not a calendar boundary, so the oldest month group in
            // the yearly series usually holds only part of that month.
            var yearAgo = now.Subtract(TimeSpan.FromDays(365));

            var monthAgo = now.Subtract(TimeSpan.FromDays(30));

            var twentyWeeksAgo = now.Subtract(TimeSpan.FromDays(140));

            // The date and type filter is passed to the repository. The later Where calls filter
            // the returned records in memory. The comparison is strict, so a record dated exactly
            // at the cutoff is left out.
            var views = await _repository
                .GetAllAsync(v => v.Date > yearAgo && v.OperationType == OperationType.View);

            // Grouping uses the full Date value, so two records fall into one point only when
            // their Date values are equal. Counts are summed per point.
            var viewsLast30Days = views
                .Where(v => v.Date > monthAgo)
                .GroupBy(v => v.Date)
                .Select(g => new DateAmountPair(g.Key, g.Sum(v => v.Count)));

            // 140 days is 20 weeks. Grouping by week start can make the earliest bucket a partial
            // week.
            var viewsLast20Weeks = views
                .Where(v => v.Date > twentyWeeksAgo)
                .GroupBy(v => v.Date.GetWeekStart())
                .Select(g => new DateAmountPair(g.Key, g.Sum(v => v.Count)));

            var viewsLast12Months = views
                .GroupBy(v => v.Date.GetMonthStart())
                .Select(g => new DateAmountPair(g.Key, g.Sum(v => v.Count)));

            // The constructor takes the weekly series first, then the monthly, then the daily.
            return new AnalyticsChartDto(viewsLast20Weeks, viewsLast12Months, viewsLast30Days);
        }

        /// <summary>
        /// Uses the same windows and grouping as GetViewsChart but keeps only Download records.
        /// </summary>
        public async Task<AnalyticsChartDto> GetDownloadsChart()
        {
            var now = Clock.Now;

            var yearAgo = now.Subtract(TimeSpan.FromDays(365));

            var monthAgo = now.Subtract(TimeSpan.FromDays(30));

            var twentyWeeksAgo = now.Subtract(TimeSpan.FromDays(140));

            var downloads = await _repository
                .GetAllAsync(v => v.Date > yearAgo && v.OperationType == OperationType.Download);

            var downloadsLast30Days = downloads
                .Where(v => v.Date > monthAgo)
                .GroupBy(v => v.Date)
                .Select(g => new DateAmountPair(g.Key, g.Sum(v => v.Count)));

            var downloadsLast20Weeks = downloads
                .Where(v => v.Date > twentyWeeksAgo)
                .GroupBy(v => v.Date.GetWeekStart())
                .Select(g => new DateAmountPair(g.Key, g.Sum(v => v.Count)));

            var downloadsLast12Months = downloads
                .GroupBy(v => v.Date.GetMonthStart())
                .Select(g => new DateAmountPair(g.Key, g.Sum(v => v.Count)));

            return new AnalyticsChartDto(downloadsLast20Weeks, downloadsLast12Months, downloadsLast30Days);
        }
    }
}
