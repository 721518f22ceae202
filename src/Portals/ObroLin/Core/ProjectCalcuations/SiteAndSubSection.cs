using System;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.ProjectCalcuations
{
    public class SiteAndSubSection : Entity, IHaveAudits
    {
        public virtual Property<double> TraditionalEstimatedCostPerSQFT { get; set; }
        public virtual Property<int> CrewSizeForTraditionalInstall { get; set; }
        public virtual Property<int> CranePicksPerHour { get; set; }
        public virtual Property<int> CraneHoursPerDay { get; set; }
        public virtual Property<int> MobilizationAndDemobilizationDaysRequired { get; set; }
        public virtual Property<int> CrewSizeToInstallPrefabricatedPanels { get; set; }
        public virtual Property<double> StateOnsiteLaborHourOverMH_Burdened { get; set; }
        public virtual Property<double> StateOnsiteLaborWCRate_Traditional { get; set; }
        public virtual Property<double> StateOnsiteLaborWCRate_Prefab { get; set; }
        public virtual Property<double> ScaffoldingCostPerSQFT_AZ { get; set; }
        public virtual Property<double> ScaffoldingCostPerSQFT_CA { get; set; }
        public virtual Property<int> ScaffoldingMobilization { get; set; }
        public virtual Property<int> ScaffoldingDeMobilization { get; set; }
        public virtual Property<double> TrucksRequiredPer1000SQFTofExterior { get; set; }
        public virtual Property<int> PanelsPerTruck { get; set; }
        public virtual Property<int> AveWeatherDelayPerMonth { get; set; }
        public virtual Property<double> SiteWasteFactor { get; set; }
        public virtual Property<double> SiteWastePer1000SQFT { get; set; }
        public virtual Property<double> CYPerDumpster { get; set; }
        public virtual Property<int> CostPerDumpster { get; set; }
        public virtual Property<int?> MaterialCostTotalJob { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
