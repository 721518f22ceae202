/*
 * Configures how PropertyBluePrint stores its Options property.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.ProjectCalcuations;
using Portals.ObroLin.SharedKernel.Domain.Persistence.DataConverters;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.ProjectCalcuations
{
    public class PropertyBluePrintConfiguration : IEntityTypeConfiguration<PropertyBluePrint>
    {
       public void Configure(EntityTypeBuilder<PropertyBluePrint> builder)
        {
            // Options goes through the shared HasJsonConverter extension, so its stored form is
            // decided by that converter, not by a plain column or a relationship.
            builder.Property(e => e.Options).HasJsonConverter();
        }
    }
}
