/*
 * Kind of company: Owner, GC or Factory.
 */
namespace Portals.ObroLin.Core.Companies.Entities
{
    public enum CompanyType
    {
        Owner,
        GC,
        Factory
    }
}
