/*
 * Answers the overall statistics query for engineering proposals by joining two sets of figures,
 * each an all-time total, today's total and the single busiest day. Proposal creations are counted
 * with raw SQL through Dapper on a MySQL connection opened for the call. Views are summed through
 * Entity Framework over the EngineeringProposalViews set. Handle awaits the two parts one after
 * the other and does not read the request's contents.
 */
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using MySql.Data.MySqlClient;
using Portals.ObroLin.Core.Analytics;
using Portals.ObroLin.Core.SubDomain.Queries.Analytics;
using Portals.ObroLin.Infrastructure.EntityFramework;
using Portals.ObroLin.SharedKernel.CQRS;
using Portals.ObroLin.SharedKernel.Extensions;
using Portals.ObroLin.SharedKernel.Timing;

namespace Portals.ObroLin.Infrastructure.Dapper.SubDomain.Queries.Analytics {
    internal class
        GetEngineeringProposalsOverallStatsQueryHandler : IQueryHandler<
            GetOverallStatsQuery<Core.EngineeringProposals.EngineeringProposal, ProjectOverallDto>, ProjectOverallDto> {
        private readonly IConfiguration _configuration;
        private readonly DbSet<EngineeringProposalViews> _dbSet;

        public GetEngineeringProposalsOverallStatsQueryHandler(IConfiguration configuration,
            ObroLinDbContext dbContext) {
            _configuration = configuration;
            _dbSet = dbContext.Set<EngineeringProposalViews>();
        }

        public async Task<ProjectOverallDto> Handle(
            GetOverallStatsQuery<Core.EngineeringProposals.EngineeringProposal, ProjectOverallDto> request,
            CancellationToken cancellationToken) {
            // Creations feed NewProjectsOverall and views feed ValueOverall; the two parts share
            // no connection or state, so their order does not change the result.
            var newProposalsOverall = await GetNewProposalsOverall();
            var proposalViewsOverall = await GetViewsOverall();
            return new ProjectOverallDto {
                NewProjectsOverall = newProposalsOverall,
                ValueOverall =
                    proposalViewsOverall
            };
        }

        private async Task<OverallStatsDto> GetNewProposalsOverall() {
            // The using declaration disposes the connection when the method returns; Dapper opens
            // a closed connection for each query and closes it again.
            using var connection =
                new MySqlConnection(_configuration.GetObroLinConnectionString("ObroLinDb"));
            // Groups proposals by the calendar day of CreationDate and keeps the day with the
            // highest count; days with equal counts come back in whatever order MySQL returns.
            // With no proposals no row comes back and QueryFirstOrDefaultAsync yields the default
            // DateAmountPair.
            const string bestDayEverQuery = @"SELECT
															CAST(CreationDate AS DATE) AS `Date`, COUNT(*) AS Amount
														FROM
															EngineeringProposals
														GROUP BY `Date`
														ORDER BY Amount DESC
														LIMIT 1";
            var bestDayEver = await connection.QueryFirstOrDefaultAsync<DateAmountPair>(bestDayEverQuery);
            // Both sides are cast to DATE, so the time of day is ignored: a proposal created late
            // today counts, one created just after midnight tomorrow does not.
            const string todayQuery = @"SELECT
                                           	count(*) AS todayCount 
                                           FROM
                                           	EngineeringProposals 
                                           WHERE
                                           	CAST(CreationDate AS DATE) = CAST(@Today AS DATE)";
            // COUNT(*) without GROUP BY always returns exactly one row, 0 when nothing matches.
            var todayTotalCount = await connection.QueryFirstOrDefaultAsync<int>(todayQuery,
                new {Today = Clock.Today});
            const string allTimeQuery = @"SELECT count(*) AS totalCount FROM EngineeringProposals";
            var allTimeTotalCount = await connection.QueryFirstOrDefaultAsync<int>(allTimeQuery);
            return new OverallStatsDto {
                BestEver = bestDayEver, AllTime = allTimeTotalCount,
                Today = todayTotalCount
            };
        }

        /// <summary>
        /// Each row carries a Count for a Date, so totals are sums of Count rather than numbers of
        /// rows, and only rows whose OperationType is View take part.
        /// </summary>
        public async Task<OverallStatsDto> GetViewsOverall() {
            // Read once, so both the today filter and any later use agree on the same day even if
            // the clock passes midnight between queries.
            var today = Clock.Today;
            var query = _dbSet.Where(v => v.OperationType == OperationType.View);
            var allTotalViewsCount = await query.SumAsync(v => v.Count);
            // Matches Date by plain equality with today, with no cast to a date like the SQL above
            // uses, so only rows whose Date equals that exact value are summed.
            var todayTotalViewsCount = await query.Where(v => v.Date == today).SumAsync(v => v.Count);
            var groupedQuery = query.GroupBy(views => views.Date);
            // Ranks days by their summed Count, highest first; rows (day A, 3), (day A, 4), (day
            // B, 5) give A a sum of 7 and B a sum of 5, so the first pair is (A, 7).
            var orderedQuery =
                from views in groupedQuery
                orderby views.Sum(_ => _.Count) descending
                select new DateAmountPair(views.Key, views.Sum(_ => _.Count));
            // Nothing runs on the server until here; with no view rows the result is the default
            // DateAmountPair.
            var bestEverDateAmountPair = await orderedQuery.FirstOrDefaultAsync();
            return new OverallStatsDto {
                AllTime = allTotalViewsCount,
                BestEver = bestEverDateAmountPair,
                Today = todayTotalViewsCount
            };
        }
    }
}
