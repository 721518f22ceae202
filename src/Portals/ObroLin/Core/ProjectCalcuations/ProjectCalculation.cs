/*
 * Audited root of a project calculation. It holds a project name, three flags that release results
 * to the owner, GC or factory, a realization percentage and the stored result. It links to the
 * creating user, five input sections and the three participant link rows.
 */
using System;
using Portals.ObroLin.Core.Authentication.Entities;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.ProjectCalcuations
{
    public class ProjectCalculation : Entity, IHaveAudits
    {
        public string ProjectName { get; set; }
        public bool ReleaseResultsToOwner { get; set; }
        public bool ReleaseResultsToGC { get; set; }
        public bool ReleaseResultsToFactory { get; set; }
        /// <summary>
        /// A decimal with no range enforced on this type.
        /// </summary>
        public decimal RealizationPercentage { get; set; }
        /// <summary>
        /// GetTotalSavings on the result adds cost saving and accelerated revenue.
        /// </summary>
        public virtual CalculationResult CalculationResult { get; set; }
        public virtual User Creator { get; set; }
        public virtual OwnerSection OwnerSection { get; set; }
        public virtual GCSection GCSection { get; set; }
        public virtual FactorySection FactorySection { get; set; }
        public virtual SiteAndSubSection SiteAndSubSection { get; set; }
        public virtual OtherSection OtherSection { get; set; }
        /// <summary>
        /// Each info row is a ProjectCalculationUser subtype that points back through its
        /// ProjectCalculationId.
        /// </summary>
        public virtual ProjectCalculationOwner OwnerInfo { get; set; }
        public virtual ProjectCalculationGC GCInfo { get; set; }
        public virtual ProjectCalculationFactory FactoryInfo { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
