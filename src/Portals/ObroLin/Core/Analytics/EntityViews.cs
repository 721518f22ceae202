/*
 * Shared base for the per-entity counters: each row holds a date, a count and whether it tallies
 * views or downloads.
 */
using System;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.Analytics
{
    public abstract class EntityViews : IEntity<Guid>
    {
        /// <summary>
        /// A new Guid is assigned as soon as the object is constructed, before it is saved.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();
        public DateTime Date { get; set; }
        public int Count { get; set; }
        public OperationType OperationType { get; set; }
    }
}
