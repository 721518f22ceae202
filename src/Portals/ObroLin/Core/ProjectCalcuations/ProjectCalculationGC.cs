/*
 * GC participant of a project calculation; it adds navigations to the calculation and the optional
 * user on top of the shared ProjectCalculationUser fields.
 */
using Portals.ObroLin.Core.Authentication.Entities;

namespace Portals.ObroLin.Core.ProjectCalcuations
{
    public class ProjectCalculationGC : ProjectCalculationUser
    {
        public virtual ProjectCalculation ProjectCalculation { get; set; }
        public virtual User User { get; set; }
    }
}
