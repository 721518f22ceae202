/*
 * Guid-keyed base entity that gives each new instance a fresh Id.
 */
using System;

namespace Portals.ObroLin.SharedKernel.Domain.Entities
{
    public abstract class Entity : Entity<Guid>
    {
        protected Entity()
        {
            Id = Guid.NewGuid();
        }
    }
}
