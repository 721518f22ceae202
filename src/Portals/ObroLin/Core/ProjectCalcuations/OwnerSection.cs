/*
 * Owner financial inputs for a project calculation: fees, budgets, debt and equity costs, land and
 * impact costs, lease and daily rates, loan-to-value, occupancy, other costs and revenue type.
 * Each is wrapped in Property, and Ownership marks which party the section belongs to.
 */
using System;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.ProjectCalcuations
{
    public class OwnerSection : Entity, IHaveAudits
    {
        public Ownership Ownership { get; set; }
        /// <summary>
        /// AEFees and the two budgets below wrap nullable types and may be empty; the remaining
        /// inputs are non-nullable.
        /// </summary>
        public virtual Property<decimal?> AEFees { get; set; }
        public virtual Property<int?> ExteriorSkinBudget { get; set; }
        public virtual Property<int?> TotalConstructionBudget { get; set; }
        public virtual Property<decimal> AnnualCostOfDebt { get; set; }
        public virtual Property<decimal> AnnualCostOfEquity { get; set; }
        public virtual Property<decimal> ImpactFees { get; set; }
        public virtual Property<decimal> LandCost { get; set; }
        public virtual Property<decimal> MonthlyLeaseRate { get; set; }
        public virtual Property<int> AvgDailyRate { get; set; }
        /// <summary>
        /// LoanToValue and OccupancyRate are ints, so they cannot hold fractional values.
        /// </summary>
        public virtual Property<int> LoanToValue { get; set; }
        public virtual Property<int> OccupancyRate { get; set; }
        public virtual Property<int> OtherDevelopmentCosts { get; set; }
        /// <summary>
        /// Revenue type is free text rather than an enum.
        /// </summary>
        public virtual Property<string> RevenueType { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
