/*
 * Identity user-role link with navigations to both the User and the Role it joins.
 */
using System;
using Microsoft.AspNetCore.Identity;

namespace Portals.ObroLin.Core.Authentication.Entities
{
    public class UserRole : IdentityUserRole<Guid>
    {
        public virtual User User { get; set; }
        public virtual Role Role { get; set; }
    }
}
