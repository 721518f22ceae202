/*
 * Ties one user, by UserId, into a project's OtherAssignees; its Guid Id is set at construction.
 */
using System;
using Portals.ObroLin.Core.Authentication.Entities;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.Projects
{
    public class ProjectAssignee : IEntity<Guid>
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public Guid UserId { get; set; }
        public virtual User User { get; set; }
    }
}
