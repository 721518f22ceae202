/*
 * Maps the OtherSection entity for EF Core. Each of its calculated-value properties configured
 * below is an owned type, so its data belongs to the OtherSection row and not to a separate
 * entity. Each owned value also has its own link to a PropertyBluePrint.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.ProjectCalcuations;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.ProjectCalcuations
{
    class OtherSEctionConfiguration : IEntityTypeConfiguration<OtherSection>
    {
        public void Configure(EntityTypeBuilder<OtherSection> builder)
        {

           


            // WithMany() takes no argument, so PropertyBluePrint gets no collection pointing back,
            // and many owned values can share one blueprint. EF Core finds or creates the foreign
            // key by convention inside each owned type.
            builder.OwnsOne(e => e.TotalTrucksRequiredDropshipMaterailsTraditional, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(e => e.TotalTrucksRequiredForPanelInstall, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(e => e.MilesFromFactoryToJobsite, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(e => e.WeightAveragePanel, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(e => e.FactoryToSite, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(e => e.CO2GramsPerTonMile, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(e => e.MetricTonnesOfCO2Emissions_FactoryToJobSite, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(e => e.SiteWorkerCommute, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(e => e.GramsCO2PerMileSource1, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(e => e.MetricTonnesOfCO2Emissions_Traditional, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            builder.OwnsOne(e => e.MetricTonnesOfCO2EmissionsWorker_toPanelized_toFactory, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });
            // The blueprint relationship is declared separately inside each owned navigation. A
            // new owned property of this kind needs its own block like these to get that link.
            builder.OwnsOne(e => e.TraditionalCO2Emissions, e =>
            {
                e.HasOne(e => e.PropertyBluePrint).WithMany();
            });

        }
    }
}
