/*
 * Maps the FactorySection entity for Entity Framework Core. Twelve of its properties are
 * configured as owned types, and each owned type carries its own reference to a PropertyBluePrint.
 * Unless configured otherwise, EF Core stores owned types in the owner's table. As a result, every
 * FactorySection row holds twelve separate blueprint references.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.ProjectCalcuations;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.ProjectCalcuations
{
    class FactorySectionConfiguration : IEntityTypeConfiguration<FactorySection>
    {
        public void Configure(EntityTypeBuilder<FactorySection> builder)
        {
            // Owned types are not entities in their own right. Each one shares the
            // FactorySection's key and cannot be queried or tracked apart from it.
            builder.OwnsOne(e => e.FactoryState, e =>
            {
                // WithMany() with no argument declares a many-to-one link that has no collection
                // on PropertyBluePrint. EF Core adds a separate foreign key for each owned type.
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });

            builder.OwnsOne(e => e.AveragePanelSize, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });

            builder.OwnsOne(e => e.FactoryOutputPanelDay, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });

            builder.OwnsOne(e => e.FactoryWorkingDaysPerWeek, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });

            builder.OwnsOne(e => e.DailyWorkingHours, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });

            builder.OwnsOne(e => e.StationsOnFactoryLine, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });

            builder.OwnsOne(e => e.FactoryCrewSize, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });

            builder.OwnsOne(e => e.FactoryCostPerManHour, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });

            builder.OwnsOne(e => e.StateFactoryWCRate, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });

            builder.OwnsOne(e => e.FactoryWasteFactor, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });

            builder.OwnsOne(e => e.FactoryWastePer1000SQFT, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });

            // This follows the same pattern as the owned types above.
            builder.OwnsOne(e => e.CYPerDumpster, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });

        }
    }
}
