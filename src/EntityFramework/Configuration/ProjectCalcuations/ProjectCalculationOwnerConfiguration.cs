/*
 * Maps the link between a ProjectCalculation and its owner user: one user can own many
 * calculations, and a calculation has at most one owner link.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Authentication.Entities;
using Portals.ObroLin.Core.ProjectCalcuations;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.ProjectCalcuations
{
    class ProjectCalculationOwnerConfiguration : IEntityTypeConfiguration<ProjectCalculationOwner>
    {
        public void Configure(EntityTypeBuilder<ProjectCalculationOwner> builder)
        {
            builder
             .HasOne<User>(e => e.User)
             .WithMany(u => u.OwnedProjectCalcs)
             .HasForeignKey(e => e.UserId);


            // ProjectCalculationId lives on this entity, so the calculation is the principal and
            // reaches it through OwnerInfo.
            builder
               .HasOne<ProjectCalculation>(e => e.ProjectCalculation)
               .WithOne(u => u.OwnerInfo)
               .HasForeignKey<ProjectCalculationOwner>(e => e.ProjectCalculationId);
        }
    }
}
