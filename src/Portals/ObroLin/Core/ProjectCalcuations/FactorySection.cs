using System;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.ProjectCalcuations
{
    public class FactorySection : Entity, IHaveAudits
    {
        public Ownership Ownership { get; set; }
        public virtual Property<int?> FactoryCrewSize { get; set; }
        public virtual Property<double> CYPerDumpster { get; set; }
        public virtual Property<double> FactoryCostPerManHour { get; set; }
        public virtual Property<double> FactoryOutputPanelDay { get; set; }
        public virtual Property<double> FactoryWasteFactor { get; set; }
        public virtual Property<double> FactoryWastePer1000SQFT { get; set; }
        public virtual Property<double> StateFactoryWCRate { get; set; }
        public virtual Property<int> AveragePanelSize { get; set; }
        public virtual Property<int> DailyWorkingHours { get; set; }
        public virtual Property<int> FactoryWorkingDaysPerWeek { get; set; }
        public virtual Property<int> StationsOnFactoryLine { get; set; }
        public virtual Property<string> FactoryState { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
