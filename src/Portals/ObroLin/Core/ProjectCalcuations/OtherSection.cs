/*
 * Transport and CO2 figures for a project calculation: panel weight, grams per ton-mile,
 * distances, commutes, truck counts and emission tonnages. Each is wrapped in Property. Unlike the
 * owner, GC and factory sections, this section has no Ownership value.
 */
using System;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.ProjectCalcuations
{
    public class OtherSection : Entity, IHaveAudits
    {
        /// <summary>
        /// The only decimal input here; all the others are ints, so tonnages, distances and truck
        /// counts hold whole numbers only.
        /// </summary>
        public virtual Property<decimal> WeightAveragePanel { get; set; }
        public virtual Property<int> CO2GramsPerTonMile { get; set; }
        public virtual Property<int> FactoryToSite { get; set; }
        public virtual Property<int> GramsCO2PerMileSource1 { get; set; }
        public virtual Property<int> MetricTonnesOfCO2EmissionsWorker_toPanelized_toFactory { get; set; }
        public virtual Property<int> MetricTonnesOfCO2Emissions_FactoryToJobSite { get; set; }
        public virtual Property<int> MetricTonnesOfCO2Emissions_Traditional { get; set; }
        public virtual Property<int> MilesFromFactoryToJobsite { get; set; }
        public virtual Property<int> SiteWorkerCommute { get; set; }
        public virtual Property<int> TotalTrucksRequiredDropshipMaterailsTraditional { get; set; }
        public virtual Property<int> TotalTrucksRequiredForPanelInstall { get; set; }
        public virtual Property<int> TraditionalCO2Emissions { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
