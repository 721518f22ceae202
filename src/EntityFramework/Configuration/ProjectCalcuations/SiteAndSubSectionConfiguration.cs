/*
 * Maps the SiteAndSubSection entity for Entity Framework Core by treating each cost or sizing
 * property as an owned type and linking every owned value to a PropertyBluePrint entity. Each
 * OwnsOne block follows the same pattern, so an owned value is stored with its owner rather than
 * as a separate entity, and it carries its own reference to a blueprint.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.ProjectCalcuations;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.ProjectCalcuations
{
    internal class SiteAndSubSectionConfiguration : IEntityTypeConfiguration<SiteAndSubSection>
    {
        /// <summary>
        /// Entity Framework Core calls this while building the model. Removing a block here stops
        /// that property being mapped as owned, and its blueprint link is then dropped too.
        /// </summary>
        public void Configure(EntityTypeBuilder<SiteAndSubSection> builder)
        {
            // With no ToTable call, the owned columns go into the SiteAndSubSection table by
            // default. Each property therefore adds its own set of columns there.
            builder.OwnsOne(s => s.TraditionalEstimatedCostPerSQFT, e =>
            {
                // WithMany() with no argument gives a one-to-many link with no collection
                // navigation on PropertyBluePrint. Because this is configured per owned property,
                // each property gets its own foreign key to a blueprint.
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });

            builder.OwnsOne(s => s.CrewSizeForTraditionalInstall, e =>
            {
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });

            builder.OwnsOne(s => s.CranePicksPerHour, e =>
            {
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });

            builder.OwnsOne(s => s.CraneHoursPerDay, e =>
            {
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });

            builder.OwnsOne(s => s.MobilizationAndDemobilizationDaysRequired, e =>
            {
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });
            // The same owned pattern repeats for every property below. A new property of this kind
            // needs its own block here to be mapped as owned.
            builder.OwnsOne(s => s.CrewSizeToInstallPrefabricatedPanels, e =>
            {
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(s => s.StateOnsiteLaborHourOverMH_Burdened, e =>
            {
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(s => s.StateOnsiteLaborWCRate_Traditional, e =>
            {
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(s => s.StateOnsiteLaborWCRate_Prefab, e =>
            {
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(s => s.ScaffoldingCostPerSQFT_AZ, e =>
            {
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(s => s.ScaffoldingCostPerSQFT_CA, e =>
            {
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(s => s.ScaffoldingMobilization, e =>
            {
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(s => s.ScaffoldingDeMobilization, e =>
            {
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });


            builder.OwnsOne(s => s.TrucksRequiredPer1000SQFTofExterior, e =>
            {
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(s => s.PanelsPerTruck, e =>
            {
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });

            builder.OwnsOne(s => s.AveWeatherDelayPerMonth, e =>
            {
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });


            builder.OwnsOne(s => s.SiteWasteFactor, e =>
            {
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(s => s.SiteWastePer1000SQFT, e =>
            {
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(s => s.CYPerDumpster, e =>
            {
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(s => s.CostPerDumpster, e =>
            {
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });


            // MaterialCostTotalJob is configured like the others and also holds its own blueprint
            // reference.
            builder.OwnsOne(s => s.MaterialCostTotalJob, e =>
            {
                e.HasOne(s => s.PropertyBluePrint).WithMany();
            });
        }

    }
}
