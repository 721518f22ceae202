/*
 * Base entity with an Id of type TKey and an int SerialNumber.
 */
namespace Portals.ObroLin.SharedKernel.Domain.Entities
{
    public abstract class Entity<TKey> : IEntity<TKey>
    {
        public TKey Id { get; set; }
        public int SerialNumber { get; set; }
    }
}
