/*
 * Holds one chart's daily, weekly and monthly series as arrays copied at construction, and pads
 * sparse monthly totals out to twelve months.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Portals.ObroLin.Core.SubDomain.Queries.Analytics
{
    public class AnalyticsChartDto
    {
        public AnalyticsChartDto(IEnumerable<DateAmountPair> weekly, IEnumerable<DateAmountPair> monthly, IEnumerable<DateAmountPair> daily)
        {
            Weekly = weekly.ToArray();
            Monthly = monthly.ToArray();
            Daily = daily.ToArray();
        }

        public IReadOnlyCollection<DateAmountPair> Weekly { get; }
        public IReadOnlyCollection<DateAmountPair> Monthly { get; }
        public IReadOnlyCollection<DateAmountPair> Daily { get; }

        public static IEnumerable<DateAmountPair> FillMonthlyGaps(IEnumerable<DateAmountPair> results, DateTime monthStart)
        {
            // A date must equal one of the generated month starts exactly to match; a repeated
            // date makes ToDictionary throw.
            var amounts = results.ToDictionary(pair => pair.Date, pair => pair.Amount);
            // Newest first: a monthStart of 1 June gives June, May and so on back to the previous
            // July, with absent months at 0.
            return Enumerable.Range(0, 12)
                .Select(months => monthStart.AddMonths(-months))
                .Select(month => new DateAmountPair(month, amounts.TryGetValue(month, out var amount) ? amount : 0))
                .ToArray();
        }
    }
}
