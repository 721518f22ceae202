/*
 * Anything with a settable Id of type TKey; IRepository requires it.
 */
namespace Portals.ObroLin.SharedKernel.Domain.Entities
{
    public interface IEntity<TKey>
    {
        TKey Id { get; set; }
    }
}
