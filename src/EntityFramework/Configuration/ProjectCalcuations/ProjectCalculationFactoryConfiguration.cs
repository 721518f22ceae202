/*
 * Maps the link between a ProjectCalculation and the user acting as its factory: a user may be the
 * factory for many calculations, and each calculation has at most one such link.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Authentication.Entities;
using Portals.ObroLin.Core.ProjectCalcuations;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.ProjectCalcuations
{
    public class ProjectCalculationFactoryConfiguration : IEntityTypeConfiguration<ProjectCalculationFactory>
    {
        public void Configure(EntityTypeBuilder<ProjectCalculationFactory> builder)
        {
            builder
              .HasOne<User>(e => e.User)
              .WithMany(u => u.FactoryForProjectCalcs)
              .HasForeignKey(e => e.UserId);


            // The foreign key sits on this entity, so the calculation is the principal and
            // ProjectCalculationId is unique in this table.
            builder
               .HasOne<ProjectCalculation>(e => e.ProjectCalculation)
               .WithOne(u => u.FactoryInfo)
               .HasForeignKey<ProjectCalculationFactory>(e => e.ProjectCalculationId);
        }
    }
}
