/*
 * Stamps audit fields on tracked entities that implement IHaveAudits. Added entities get a
 * creation time and creator, and modified ones get a modification time and modifier, with times
 * from Clock.Now and users from the current identity's email. It only sees the states the change
 * tracker passed to Apply already holds.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Portals.ObroLin.SharedKernel.Authentication;
using Portals.ObroLin.SharedKernel.Domain.Entities;
using Portals.ObroLin.SharedKernel.Timing;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Aspects.Auditing
{
    internal class AuditingAspect : IAspect<ChangeTracker>
    {
        private readonly ICurrentUserIdentity _userIdentity;

        public AuditingAspect(ICurrentUserIdentity userIdentity)
        {
            _userIdentity = userIdentity;
        }

        public void Apply(ChangeTracker changeTracker)
        {
            // ToArray takes a snapshot of the entries, so the loop does not walk the tracker's
            // live sequence while it writes to them.
            foreach (var entry in changeTracker.Entries<IHaveAudits>().ToArray())
            {
                switch (entry.State)
                {
                    // Deleted and Unchanged entries are left untouched, and an added entity gets
                    // no ModificationDate.
                    case EntityState.Added:
                        entry.Property(e => e.CreationDate).CurrentValue = Clock.Now;
                        // This requires a current user, because the email is read through
                        // _userIdentity.User.
                        entry.Property(e => e.CreatedBy).CurrentValue = _userIdentity.User.Email;
                        break;
                    case EntityState.Modified:
                        entry.Property(e => e.ModificationDate).CurrentValue = Clock.Now;
                        entry.Property(e => e.ModifiedBy).CurrentValue = _userIdentity.User.Email;
                        break;
                }
            }
        }
    }
}
