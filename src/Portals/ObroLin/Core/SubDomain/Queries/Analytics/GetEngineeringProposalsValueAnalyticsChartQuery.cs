/*
 * Parameterless request answered with a sequence of date and amount points.
 */
using System.Collections.Generic;
using Portals.ObroLin.SharedKernel.CQRS;

namespace Portals.ObroLin.Core.SubDomain.Queries.Analytics
{
    public class GetEngineeringProposalsValueAnalyticsChartQuery : IQuery<IEnumerable<DateAmountPair>>
    {
    }
}
