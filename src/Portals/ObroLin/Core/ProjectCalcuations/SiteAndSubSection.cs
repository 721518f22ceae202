/*
 * Groups the site and installation figures of a project calculation into one Guid-keyed, audited
 * entity. Each figure is its own Property, carrying a value, update time, updater and blueprint,
 * so every input can be tracked separately. Most figures are decimal or int; MaterialCostTotalJob
 * is the single nullable one.
 */
using System;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.ProjectCalcuations
{
    public class SiteAndSubSection : Entity, IHaveAudits
    {
        public virtual Property<decimal> TraditionalEstimatedCostPerSQFT { get; set; }
        public virtual Property<int> CrewSizeForTraditionalInstall { get; set; }
        public virtual Property<int> CranePicksPerHour { get; set; }
        public virtual Property<int> CraneHoursPerDay { get; set; }
        public virtual Property<int> MobilizationAndDemobilizationDaysRequired { get; set; }
        public virtual Property<int> CrewSizeToInstallPrefabricatedPanels { get; set; }
        public virtual Property<decimal> StateOnsiteLaborHourOverMH_Burdened { get; set; }
        public virtual Property<decimal> StateOnsiteLaborWCRate_Traditional { get; set; }
        public virtual Property<decimal> StateOnsiteLaborWCRate_Prefab { get; set; }
        public virtual Property<decimal> ScaffoldingCostPerSQFT_AZ { get; set; }
        public virtual Property<decimal> ScaffoldingCostPerSQFT_CA { get; set; }
        public virtual Property<decimal> ScaffoldingMobilization { get; set; }
        public virtual Property<decimal> ScaffoldingDeMobilization { get; set; }
        public virtual Property<decimal> TrucksRequiredPer1000SQFTofExterior { get; set; }
        public virtual Property<int> PanelsPerTruck { get; set; }
        public virtual Property<decimal> AveWeatherDelayPerMonth { get; set; }
        public virtual Property<decimal> SiteWasteFactor { get; set; }
        public virtual Property<decimal> SiteWastePer1000SQFT { get; set; }
        public virtual Property<decimal> CYPerDumpster { get; set; }
        public virtual Property<decimal> CostPerDumpster { get; set; }
        /// <summary>
        /// The wrapped value itself can be null here, unlike every other figure, so code reading it
        /// must handle a missing total.
        /// </summary>
        public virtual Property<decimal?> MaterialCostTotalJob { get; set; }
        /// <summary>
        /// Audit fields required by IHaveAudits; nothing in this class fills them.
        /// </summary>
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
