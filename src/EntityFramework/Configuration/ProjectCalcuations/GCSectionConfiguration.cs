/*
 * Maps the GCSection entity for EF Core. Each input value on a section is configured as an owned
 * type, so its fields are stored as part of the section rather than as separate entities. Each of
 * those owned values also references a PropertyBluePrint through a one-way, many-to-one link. The
 * section's TradesSelections collection is mapped as a one-to-many with no navigation back to the
 * section.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.ProjectCalcuations;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.ProjectCalcuations
{
    public class GCSectionConfiguration: IEntityTypeConfiguration<GCSection>
    {

        public void Configure(EntityTypeBuilder<GCSection> builder)
        {

            // An owned type without ToTable shares its owner's table, so each owned value here
            // adds its own prefixed set of columns to the section's table, including a separate
            // blueprint foreign key.
            builder.OwnsOne(e => e.DailyWorkingHours, e =>
            {

                // WithMany() with no argument gives PropertyBluePrint no collection pointing back
                // at these values, so many owned values can point at one blueprint while the link
                // is navigable only from this side.
                e.HasOne(e => e.PropertyBluePrint)
                .WithMany();
            });

            builder.OwnsOne(e => e.ExteriorSkinInstallDurationInWeeks, e =>
            {

                e.HasOne(e => e.PropertyBluePrint)
                .WithMany();
            });



            builder.OwnsOne(e => e.MonthlyGCBudget, e =>
            {

                e.HasOne(e => e.PropertyBluePrint)
                .WithMany();
            });


            builder.OwnsOne(e => e.NumberOfUnitsOrKeys, e =>
            {

                e.HasOne(e => e.PropertyBluePrint)
                .WithMany();
            });

            builder.OwnsOne(e => e.PanelizedExteriorSkin, e =>
            {

                e.HasOne(e => e.PropertyBluePrint)
                .WithMany();
            });

            builder.OwnsOne(e => e.ProjectState, e =>
            {

                e.HasOne(e => e.PropertyBluePrint)
                .WithMany();
            });

            builder.OwnsOne(e => e.TotalConstructionDurationMonths, e =>
            {

                e.HasOne(e => e.PropertyBluePrint)
                .WithMany();
            });
            builder.OwnsOne(e => e.TotalGSF, e =>
            {

                e.HasOne(e => e.PropertyBluePrint)
                .WithMany();
            });
            builder.OwnsOne(e => e.WorkingDaysOfWeek, e =>
            {

                e.HasOne(e => e.PropertyBluePrint)
                .WithMany();
            });

            builder.OwnsOne(e => e.BidsPerSub, e =>
            {

                e.HasOne(e => e.PropertyBluePrint)
                .WithMany();
            });

            builder.OwnsOne(e => e.CostPerHour, e =>
            {

                e.HasOne(e => e.PropertyBluePrint)
                .WithMany();
            });


            builder.OwnsOne(e => e.HoursPerBid, e =>
            {

                e.HasOne(e => e.PropertyBluePrint)
                .WithMany();
            });

            builder.OwnsOne(e => e.RFIsPerSub, e =>
            {

                e.HasOne(e => e.PropertyBluePrint)
                .WithMany();
            });
            builder.OwnsOne(e => e.CostPerFRI, e =>
            {

                e.HasOne(e => e.PropertyBluePrint)
                .WithMany();
            });

            // WithOne() without a lambda gives trade selections no navigation to their section,
            // while the foreign key still sits on the selection side, as in any one-to-many.
            builder.HasMany(e => e.TradesSelections)
            .WithOne();
        }
    }
}
