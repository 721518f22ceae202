/*
 * Carries no data; its two type arguments name the entity and the result type.
 */
using Portals.ObroLin.SharedKernel.CQRS;

namespace Portals.ObroLin.Core.SubDomain.Queries.Analytics
{
    public class GetAnalyticsChartQuery<TEntity, TDto> : IQuery<TDto>
    {
    }
}
