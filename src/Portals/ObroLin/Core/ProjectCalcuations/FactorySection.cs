/*
 * Factory inputs for a project calculation. Ownership marks whether the section belongs to Owner,
 * GC or Factory. Every input is wrapped in the generic Property type, holding an int, decimal or
 * string. The section carries audit fields.
 */
using System;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.ProjectCalcuations
{
    public class FactorySection : Entity, IHaveAudits
    {
        public Ownership Ownership { get; set; }
        /// <summary>
        /// The only input here wrapping a nullable type, so crew size can be left without a value
        /// while the rest hold plain value types or a string.
        /// </summary>
        public virtual Property<int?> FactoryCrewSize { get; set; }
        public virtual Property<decimal> CYPerDumpster { get; set; }
        public virtual Property<decimal> FactoryCostPerManHour { get; set; }
        public virtual Property<decimal> FactoryOutputPanelDay { get; set; }
        public virtual Property<decimal> FactoryWasteFactor { get; set; }
        public virtual Property<decimal> FactoryWastePer1000SQFT { get; set; }
        public virtual Property<decimal> StateFactoryWCRate { get; set; }
        public virtual Property<int> AveragePanelSize { get; set; }
        public virtual Property<int> DailyWorkingHours { get; set; }
        public virtual Property<int> FactoryWorkingDaysPerWeek { get; set; }
        public virtual Property<int> StationsOnFactoryLine { get; set; }
        /// <summary>
        /// The state is stored as a string, not as a link to the region State entity.
        /// </summary>
        public virtual Property<string> FactoryState { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
