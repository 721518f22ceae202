/*
 * All-time and today's totals, plus the best date and amount, which may be null.
 */
namespace Portals.ObroLin.Core.SubDomain.Queries.Analytics
{
    public class OverallStatsDto
    {
        public decimal AllTime { get; set; }
        public decimal Today { get; set; }
        public DateAmountPair BestEver { get; set; }
    }
}
