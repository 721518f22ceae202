/*
 * Tells EF Core that the database generates a country's Id when a new row is added.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Region.Entities;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Region
{
    public class CountryConfiguration : IEntityTypeConfiguration<Country>
    {
        public void Configure(EntityTypeBuilder<Country> builder)
        {
            // A new country with a default Id is treated as unset, and the store supplies the key
            // on insert.
            builder.Property(country => country.Id)
                .ValueGeneratedOnAdd();
        }
    }
}
