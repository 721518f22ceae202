/*
 * Builds overall analytics for project calculations as two figure sets, new-project counts and
 * savings, each giving an all-time total, today's total and the best single day. Handle awaits the
 * count helper and then the savings helper, one after the other. Counts come from raw SQL run
 * through Dapper on a fresh MySQL connection. Savings load every ProjectCalculation through the EF
 * Core set and are summed in memory with GetTotalSavings. Both helpers take "today" from
 * Clock.Today.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using MySql.Data.MySqlClient;
using Portals.ObroLin.Core.ProjectCalcuations;
using Portals.ObroLin.Core.SubDomain.Queries.Analytics;
using Portals.ObroLin.Infrastructure.EntityFramework;
using Portals.ObroLin.SharedKernel.CQRS;
using Portals.ObroLin.SharedKernel.Extensions;
using Portals.ObroLin.SharedKernel.Timing;

namespace Portals.ObroLin.Infrastructure.Dapper.SubDomain.Queries.Analytics
{
    internal class GetProjectCalculationsOverallStatsQueryHandler :
        IQueryHandler<GetOverallStatsQuery<ProjectCalculation, ProjectCalculationOverallDto>,
            ProjectCalculationOverallDto>
    {
        /// <summary>
        /// Used only to read the "ObroLinDb" connection string for the Dapper queries.
        /// </summary>
        private readonly IConfiguration _configuration;
        private readonly DbSet<ProjectCalculation> _dbSet;

        public GetProjectCalculationsOverallStatsQueryHandler(IConfiguration configuration,
            ObroLinDbContext dbContext)
        {
            _configuration = configuration;

            _dbSet = dbContext.Set<ProjectCalculation>();
        }

        public async Task<ProjectCalculationOverallDto> Handle(
            GetOverallStatsQuery<ProjectCalculation, ProjectCalculationOverallDto> request,
            CancellationToken cancellationToken)
        {
            var newProjectsOverall = await GetNewProjectsOverall();
            var totalSavingsOverall = await GetSavingsOverall();

            return new ProjectCalculationOverallDto
            {
                NewProjectsOverall = newProjectsOverall,
                TotalSavingsOverall = totalSavingsOverall
            };
        }

        private async Task<OverallStatsDto> GetNewProjectsOverall()
        {
            using var connection =
                new MySqlConnection(_configuration.GetObroLinConnectionString("ObroLinDb"));

            // Groups rows by the calendar day of CreationDate and keeps only the day with the most
            // rows. Ties fall to whichever row MySQL returns first. On an empty table no row comes
            // back, so bestDayEver gets its default.
            var allTimeBestDayQuery = @"SELECT
						CAST(CreationDate AS DATE) AS `Date`, COUNT(*) AS Amount
						FROM
							ProjectCalculations
						GROUP BY `Date`
						ORDER BY Amount DESC
						LIMIT 1";

            var bestDayEver = await
                connection.QueryFirstOrDefaultAsync<DateAmountPair>(allTimeBestDayQuery);

            // Both sides are cast to DATE, so the time of day is ignored and a row created late
            // today still matches @Today.
            var todayCountQuery =
                @"SELECT
                                           	count(*) AS todayCount 
                                           FROM
                                           	ProjectCalculations 
                                           WHERE
                                           	CAST(CreationDate AS DATE) = CAST(@Today AS DATE)";

            // The anonymous object's property is named Today, which is how Dapper binds it to
            // @Today.
            var todayTotalCount = await connection.QueryFirstOrDefaultAsync<int>(todayCountQuery, new {Clock.Today});

            var allTimeCountQuery =
                @"SELECT count(*) AS totalCount FROM ProjectCalculations";

            // count(*) always returns one row, so an empty table yields 0 rather than a missing
            // result.
            var allTimeCount = await connection.QueryFirstOrDefaultAsync<int>(allTimeCountQuery);

            return new OverallStatsDto
            {
                BestEver = bestDayEver, AllTime = allTimeCount, Today = todayTotalCount
            };
        }

        public async Task<OverallStatsDto> GetSavingsOverall()
        {
            var today = Clock.Today;

            // Reads the whole table into memory, so the cost grows with the number of rows.
            var projectCalculations = await _dbSet.ToArrayAsync();

            // Summing an empty array gives 0.
            var allTimeSavings = projectCalculations.Sum(pc => pc.CalculationResult.GetTotalSavings());

            var todaySavings = projectCalculations
                .Where(pc => pc.CreationDate.Date == today)
                .Sum(pc => pc.CalculationResult.GetTotalSavings());

            // Each day's savings are summed twice, once to order the groups and once to build the
            // pair. The first group after the descending sort is the best day, or the default when
            // there are no rows.
            var bestDayEverGrouping = projectCalculations
                .GroupBy(pc => pc.CreationDate.Date)
                .OrderByDescending(g => g.Sum(pc => pc.CalculationResult.GetTotalSavings()))
                .Select(g => new DateAmountPair(g.Key, g.Sum(pc => pc.CalculationResult.GetTotalSavings())))
                .FirstOrDefault();


            return new OverallStatsDto
            {
                AllTime = allTimeSavings, BestEver = bestDayEverGrouping, Today = todaySavings
            };
        }
    }
}
