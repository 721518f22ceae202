using System;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.ProjectCalcuations
{
    public class OwnerSection : Entity, IHaveAudits
    {
        public Ownership Ownership { get; set; }
        public virtual Property<double?> AEFees { get; set; }
        public virtual Property<int?> ExteriorSkinBudget { get; set; }
        public virtual Property<int?> TotalConstructionBudget { get; set; }
        public virtual Property<double> AnnualCostOfDebt { get; set; }
        public virtual Property<double> AnnualCostOfEquity { get; set; }
        public virtual Property<double> ImpactFees { get; set; }
        public virtual Property<double> LandCost { get; set; }
        public virtual Property<double> MonthlyLeaseRate { get; set; }
        public virtual Property<int> AvgDailyRate { get; set; }
        public virtual Property<int> LoanToValue { get; set; }
        public virtual Property<int> OccupancyRate { get; set; }
        public virtual Property<int> OtherDevelopmentCosts { get; set; }
        public virtual Property<string> RevenueType { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
