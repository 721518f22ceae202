/*
 * Sums EngineeringFee per calendar month in MySQL and returns those monthly totals for the
 * engineering-proposals value chart. Gaps are then filled relative to the current month. Handle
 * ignores the request's contents and delegates to GetValuesChart.
 */
using Dapper;
using MediatR;
using Microsoft.Extensions.Configuration;
using MySql.Data.MySqlClient;
using Portals.ObroLin.Core.SubDomain.Queries.Analytics;
using Portals.ObroLin.SharedKernel.CQRS;
using Portals.ObroLin.SharedKernel.Extensions;
using Portals.ObroLin.SharedKernel.Timing;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Portals.ObroLin.Infrastructure.Dapper.SubDomain.Queries.Analytics
{
	public class GetEngineeringProposalsValueAnalyticsChartQueryHandler :
		IQueryHandler<GetEngineeringProposalsValueAnalyticsChartQuery, IEnumerable<DateAmountPair>>
	{
		private readonly IConfiguration _configuration;

		public GetEngineeringProposalsValueAnalyticsChartQueryHandler(IConfiguration configuration)
		{
			_configuration = configuration;
		}

		public async Task<IEnumerable<DateAmountPair>> Handle(GetEngineeringProposalsValueAnalyticsChartQuery request,
			CancellationToken cancellationToken)
		{
			return await GetValuesChart();
		}

		public async Task<IEnumerable<DateAmountPair>> GetValuesChart()
		{
			var today = Clock.Today;

			using (var connection = new MySqlConnection(_configuration.GetObroLinConnectionString("ObroLinDb")))
			{
				// DATE_FORMAT with '%Y-%m-01' turns each CreationDate into the first day of its
				// month, so a mid-May proposal groups under May 1. DESC plus LIMIT 12 keeps the
				// twelve newest months that have proposals, not necessarily twelve consecutive
				// calendar months.
				var sql = @"SELECT 
									DATE(DATE_FORMAT(CreationDate, '%Y-%m-01')) AS Date,
									SUM(EngineeringFee) AS Amount
								FROM
									EngineeringProposals
								GROUP BY `Date`
								ORDER BY `Date` DESC
								LIMIT 12";

				var results = await connection.QueryAsync<DateAmountPair>(sql);

				// Months without proposals produce no SQL row, so the results are passed along
				// with the start of the current month as the reference point.
				return AnalyticsChartDto.FillMonthlyGaps(results, today.GetMonthStart());
			}
		}
	}
}
