/*
 * Maps the link between a ProjectCalculation and its GC user: one user can hold this role on many
 * calculations, and a calculation has at most one GC link.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Authentication.Entities;
using Portals.ObroLin.Core.ProjectCalcuations;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.ProjectCalcuations
{
    class ProjectCalculationGCCongifuration : IEntityTypeConfiguration<ProjectCalculationGC>
    {
        public void Configure(EntityTypeBuilder<ProjectCalculationGC> builder)
        {
            builder
             .HasOne<User>(e => e.User)
             .WithMany(u => u.GCForProjectCalcs)
             .HasForeignKey(e => e.UserId);


            // Keeping ProjectCalculationId on this entity makes it the dependent, so each
            // calculation reaches it through GCInfo.
            builder
               .HasOne<ProjectCalculation>(e => e.ProjectCalculation)
               .WithOne(u => u.GCInfo)
               .HasForeignKey<ProjectCalculationGC>(e => e.ProjectCalculationId);
        }
    }
}
