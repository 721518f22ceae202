/*
 * Carries no data; TEntity and TDto alone tell requests apart.
 */
using Portals.ObroLin.SharedKernel.CQRS;

namespace Portals.ObroLin.Core.SubDomain.Queries.Analytics
{
    public class GetOverallStatsQuery<TEntity, TDto> : IQuery<TDto>
    {
    }
}
