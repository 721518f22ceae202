/*
 * Extends the ASP.NET Core Identity role with a Guid key and a navigation to its user-role links.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Identity;

namespace Portals.ObroLin.Core.Authentication.Entities
{
    public class Role : IdentityRole<Guid>
    {
        public virtual ICollection<UserRole> UserRoles { get; set; }
    }
}
