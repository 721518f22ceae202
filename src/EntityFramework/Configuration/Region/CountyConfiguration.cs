/*
 * Tells EF Core that the database generates a county's Id when a new row is added.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Region.Entities;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Region
{
    public class CountyConfiguration : IEntityTypeConfiguration<County>
    {
        public void Configure(EntityTypeBuilder<County> builder)
        {
            // A new county with a default Id is treated as unset, and the store supplies the key
            // on insert.
            builder.Property(county => county.Id)
                .ValueGeneratedOnAdd();
        }
    }
}
