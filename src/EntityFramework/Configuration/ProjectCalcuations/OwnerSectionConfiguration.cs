/*
 * Maps the thirteen values held by an OwnerSection as owned types, so each is stored as part of
 * its owner rather than as a separate entity with its own key. Inside every owned type, the same
 * pattern links a PropertyBluePrint reference as a many-to-one relationship, giving each owned
 * value its own foreign key to a blueprint.
 */
using System.Reflection.Emit;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.ProjectCalcuations;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.ProjectCalcuations
{
    public class OwnerSectionConfiguration : IEntityTypeConfiguration<OwnerSection>
    {
                /// <summary>
                /// EF Core calls this while building the model, and each OwnsOne block below is
                /// independent, so their order does not matter.
                /// </summary>
                public void Configure(EntityTypeBuilder<OwnerSection> builder)
        {
            
            // By default an owned type's columns go into the owner's table, prefixed with the
            // navigation name, so each block here adds its own set of columns.
            builder.OwnsOne(e => e.AEFees, e =>
            {
                // WithMany() with no argument declares no collection back on PropertyBluePrint,
                // and many owned values can point at one blueprint.
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(e => e.AnnualCostOfDebt, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(e => e.AnnualCostOfEquity, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
                        builder.OwnsOne(e => e.AvgDailyRate, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(e => e.ExteriorSkinBudget, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(e => e.ImpactFees, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(e => e.LandCost, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(e => e.LoanToValue, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(e => e.MonthlyLeaseRate, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(e => e.OccupancyRate, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(e => e.OtherDevelopmentCosts, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });            
            // RevenueType follows the same owned-type pattern, with its own separate blueprint
            // link.
            builder.OwnsOne(e => e.RevenueType, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(e => e.TotalConstructionBudget, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
        }
    }
}
