/*
 * Builds the engineering-proposal analytics charts: one counts newly created proposals and one
 * counts views, each split into day, week and month buckets. Handle calls
 * GetNewEngineeringProposalsChart, which runs three grouped SQL counts through Dapper on one MySQL
 * connection. It then calls GetViewsChart, which loads view rows through the repository and groups
 * them in memory. Both methods measure their windows back from a Clock.Now reading, and both pass
 * their series to AnalyticsChartDto in the order week, month, day.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dapper;
using Portals.ObroLin.Core.Analytics;
using MySql.Data.MySqlClient;
using Portals.ObroLin.Core.SubDomain.Queries.Analytics;
using Portals.ObroLin.SharedKernel.CQRS;
using Portals.ObroLin.SharedKernel.Domain.Repositories;
using Portals.ObroLin.SharedKernel.Domain.Repositories.Sorting;
using Portals.ObroLin.SharedKernel.Extensions;
using Portals.ObroLin.SharedKernel.Timing;
using Microsoft.Extensions.Configuration;

namespace Portals.ObroLin.Infrastructure.Dapper.SubDomain.Queries.Analytics
{
    public class GetEngineeringProposalsAnalyticsChartQueryHandler : IQueryHandler<
        GetAnalyticsChartQuery<Core.EngineeringProposals.EngineeringProposal, ProjectChartsDto>, ProjectChartsDto>
    {
        /// <summary>
        /// Supplies the MySQL connection string that GetNewEngineeringProposalsChart reads.
        /// </summary>
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Supplies the view rows that GetViewsChart aggregates.
        /// </summary>
        private readonly IRepository<EngineeringProposalViews, Guid> _repository;

        public GetEngineeringProposalsAnalyticsChartQueryHandler(IConfiguration configuration,
            IRepository<EngineeringProposalViews, Guid> repository)
        {
            _configuration = configuration;
            _repository = repository;
        }

        /// <summary>
        /// Builds the two charts one after another, proposals first, and returns them as the
        /// new-projects chart and the value chart.
        /// </summary>
        public async Task<ProjectChartsDto> Handle(
            GetAnalyticsChartQuery<Core.EngineeringProposals.EngineeringProposal, ProjectChartsDto> request,
            CancellationToken cancellationToken)
        {
            var newEngineeringProposalChart = await GetNewEngineeringProposalsChart();
            var viewsChart = await GetViewsChart();

            return new ProjectChartsDto()
            {
                NewProjectsChart = newEngineeringProposalChart,
                ValueChart = viewsChart
            };
        }

        public async Task<AnalyticsChartDto> GetNewEngineeringProposalsChart()
        {
            // Each window is a fixed number of days back from a single Clock.Now reading: 30 days
            // for the daily series and 140 days, which is 20 weeks, for the weekly series. The
            // monthly series is limited by row count instead of by date.
            var now = Clock.Now;
            var monthAgo = now.Subtract(TimeSpan.FromDays(30));
            var twentyWeeksAgo = now.Subtract(TimeSpan.FromDays(140));

            // The using declaration disposes the connection when the method returns, after all
            // three queries have run.
            using var connection = new MySqlConnection(_configuration.GetObroLinConnectionString());
            // MOD moves each day number back to the nearest day whose number minus one is a
            // multiple of 7, so every date in one 7-day block gets the same key. For example,
            // TO_DAYS 738000 gives MOD(737999,7)=3, so the key is 737997.
            var query = @"SELECT 
                                                FROM_DAYS(TO_DAYS(CreationDate) - MOD(TO_DAYS(CreationDate) - 1, 7)) AS Date,
                                                COUNT(*) AS Amount
                                            FROM
                                                EngineeringProposals
                                            WHERE
                                                CreationDate > @StartDate
                                            GROUP BY `Date`
                                            ORDER BY `Date` DESC";


            var newProposalsByWeek = await connection.QueryAsync<DateAmountPair>(query,
                new {StartDate = twentyWeeksAgo.ToString("yyyy-MM-dd")});

            // Casting to DATE drops the time of day, so rows group by calendar day. A day with no
            // proposals produces no row.
            var newProposalsByDay = await connection.QueryAsync<DateAmountPair>(@"SELECT 
                                                CAST(CreationDate AS DATE) AS Date, COUNT(*) AS Amount
                                            FROM
                                                EngineeringProposals
                                            WHERE
                                                CreationDate > CAST(@StartDate AS DATE)
                                            GROUP BY `Date`
                                            ORDER BY `Date` DESC",
                new {StartDate = monthAgo.ToString("yyyy-MM-dd")});

            // This query has no date filter. Ordering newest first with LIMIT 12 keeps the 12
            // latest months that have at least one proposal, so the series can cover more than a
            // year when some months are empty.
            var newProposalsByMonth = await connection.QueryAsync<DateAmountPair>(@"SELECT 
															DATE(DATE_FORMAT(CreationDate, '%Y-%m-01')) AS Date,
															COUNT(*) AS Amount
														FROM
															EngineeringProposals
														GROUP BY `Date`
														ORDER BY `Date` DESC
														LIMIT 12");

            // The arguments are passed as weeks, months, days.
            return new AnalyticsChartDto(newProposalsByWeek, newProposalsByMonth, newProposalsByDay);
        }

        public async Task<AnalyticsChartDto> GetViewsChart()
        {
            var now = Clock.Now;
            var yearAgo = now.Subtract(TimeSpan.FromDays(365));
            var monthAgo = now.Subtract(TimeSpan.FromDays(30));
            var twentyWeeksAgo = now.Subtract(TimeSpan.FromDays(140));

            // One fetch covers the longest window, 365 days, and keeps only View operations. The
            // shorter series are then cut from this set in memory.
            var views = await _repository
                .GetAllAsync(v => v.Date > yearAgo && v.OperationType == OperationType.View);

            // Each row carries a Count, so every bucket sums Count instead of counting rows. The
            // daily series groups on the stored Date value as it is.
            var viewsLast30Days = views
                .Where(v => v.Date > monthAgo)
                .GroupBy(v => v.Date)
                .Select(g => new DateAmountPair(g.Key, g.Sum(v => v.Count)));

            var viewsLast20Weeks = views
                .Where(v => v.Date > twentyWeeksAgo)
                .GroupBy(v => v.Date.GetWeekStart())
                .Select(g => new DateAmountPair(g.Key, g.Sum(v => v.Count)));

            // No further filter is applied here, because the 365-day fetch already limits this
            // series to about a year of month buckets.
            var viewsLast12Months = views
                .GroupBy(v => v.Date.GetMonthStart())
                .Select(g => new DateAmountPair(g.Key, g.Sum(v => v.Count)));

            return new AnalyticsChartDto(viewsLast20Weeks, viewsLast12Months, viewsLast30Days);
        }
    }
}
