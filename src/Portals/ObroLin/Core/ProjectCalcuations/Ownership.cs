/*
 * Which party a calculation section belongs to: Owner, GC or Factory.
 */
namespace Portals.ObroLin.Core.ProjectCalcuations
{
    public enum Ownership
    {
        Owner,
        GC,
        Factory
    }
}
