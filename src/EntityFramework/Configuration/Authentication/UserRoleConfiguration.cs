/*
 * Links users to roles through user role rows, each pointing to one role and one user, with both
 * sides reachable from the role and user collections.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore;
using Portals.ObroLin.Core.Authentication.Entities;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Authentication
{
    /// <summary>
    /// entity configuration for a user role
    /// </summary>
    public class UserRoleConfiguration: IEntityTypeConfiguration<UserRole>
    {
        /// <summary>
        /// Configures the user role entity
        /// </summary>
        public void Configure(EntityTypeBuilder<UserRole> builder)
        {
            // Restrict stops a role from being deleted while any user role row still references
            // it.
            builder.HasOne(userRole => userRole.Role)
                .WithMany(role => role.UserRoles)
                .HasForeignKey(userRole => userRole.RoleId)
                .OnDelete(DeleteBehavior.Restrict);

            // Likewise, a user's role rows must be removed before the user can be deleted.
            builder.HasOne(userRole => userRole.User)
                .WithMany(user => user.UserRoles)
                .HasForeignKey(userRole => userRole.UserId)
                .OnDelete(DeleteBehavior.Restrict);
        }
    }
}
