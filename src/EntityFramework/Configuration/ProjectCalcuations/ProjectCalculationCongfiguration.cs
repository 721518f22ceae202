/*
 * Maps ProjectCalculation for EF Core: its creator, five one-to-one sections, release flags, a
 * realization percentage and an owned result. In every section relationship the section row holds
 * the key, so the calculation is always the principal.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Authentication.Entities;
using Portals.ObroLin.Core.ProjectCalcuations;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.ProjectCalcuations
{
    public class ProjectCalculationCongfiguration : IEntityTypeConfiguration<ProjectCalculation>
    {
        public void Configure(EntityTypeBuilder<ProjectCalculation> builder)
        {
            // The string name makes CreatorId a shadow foreign key unless the entity declares that
            // property; one user can create many calculations.
            builder
                .HasOne<User>(e => e.Creator)
                .WithMany(e => e.CreatedProjectCalcs)
                .HasForeignKey("CreatorId");

            // The generic HasForeignKey puts ProjectCalculationId on the section table, so the
            // section is the dependent, and WithOne() gives the section no navigation back; the
            // four sections below follow the same shape.
            builder
                .HasOne<OwnerSection>(e => e.OwnerSection)
                .WithOne()
                .HasForeignKey<OwnerSection>("ProjectCalculationId");

            builder
                .HasOne<GCSection>(e => e.GCSection)
                .WithOne()
                .HasForeignKey<GCSection>("ProjectCalculationId");

            builder
                .HasOne<FactorySection>(e => e.FactorySection)
                .WithOne()
                .HasForeignKey<FactorySection>("ProjectCalculationId");

            builder
                .HasOne<SiteAndSubSection>(e => e.SiteAndSubSection)
                .WithOne()
                .HasForeignKey<SiteAndSubSection>("ProjectCalculationId");

            builder
                .HasOne<OtherSection>(e => e.OtherSection)
                .WithOne()
                .HasForeignKey<OtherSection>("ProjectCalculationId");

            builder
                .Property<bool>(e => e.ReleaseResultsToOwner)
                .HasDefaultValue(false);

            builder
                .Property<bool>(e => e.ReleaseResultsToGC)
                .HasDefaultValue(false);

            builder
                .Property<bool>(e => e.ReleaseResultsToFactory)
                .HasDefaultValue(false);

            // EF Core leaves a CLR-default value out of the insert when a database default exists,
            // so a new row whose percentage is still 0 is stored as 100.
            builder
                .Property<decimal>(e => e.RealizationPercentage)
                .HasDefaultValue(100);

            // CalculationResult is owned, so it has no key of its own and by EF Core's default is
            // stored in the calculation's table.
            builder
                .OwnsOne(e => e.CalculationResult);
        }
    }
}
