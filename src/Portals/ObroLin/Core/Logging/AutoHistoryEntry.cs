/*
 * History row for one change to an entity. It holds the row id and entity name as strings, the
 * Changed text, and whether the entity was created, modified or deleted. It also records who made
 * the change, when, and in which service.
 */
using System;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.Logging
{
    public class AutoHistoryEntry : IEntity<Guid>
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        /// <summary>
        /// A string, so keys of any type can be stored in the same column.
        /// </summary>
        public string RowId { get; set; }
        public string EntityName { get; set; }
        public string Changed { get; set; }
        public ChangeKind Kind { get; set; }
        public string CreatedBy { get; set; }
        public DateTime Created { get; set; }
        public string ServiceName { get; set; }
    }
}
