/*
 * Totals produced by a project calculation.
 */
namespace Portals.ObroLin.Core.ProjectCalcuations
{
    public class CalculationResult
    {
        public decimal TotalCostSaving { get; set; }
        public decimal TotalAcceleratedRevenue { get; set; }
        public decimal TotalAnticipatedTimeSavings { get; set; }

        /// <summary>
        /// Adds cost saving and accelerated revenue only; anticipated time savings are not
        /// included. For example, 1000 + 500 with 30 in time savings gives 1500.
        /// </summary>
        public decimal GetTotalSavings() => TotalCostSaving + TotalAcceleratedRevenue;
    }
}
