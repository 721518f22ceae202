/*
 * Applies one operation to a target. Contravariance in T lets it accept derived targets.
 */
namespace Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Aspects
{
    internal interface IAspect<in T>
    {
        void Apply(T target);
    }
}
