using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore;
using Portals.ObroLin.Core.Authentication.Entities;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Authentication
{
    /// <summary>
    /// configuration for the Role Entity class
    /// </summary>
    public class RoleConfiguration: IEntityTypeConfiguration<Role>
    {
        /// <summary>
        /// Configures the role entity
        /// </summary>
        /// <param name="builder"></param>
        public void Configure(EntityTypeBuilder<Role> builder)
        {
        }
    }
}
