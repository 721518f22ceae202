/*
 * Sets the key of the join rows between detail items and categories; both of their relations are
 * set up in the detail item and category mappings.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.DetailLibrary.Entities;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.DetailLibrary
{
    /// <summary>
    /// Configuration Fluent API for the <see cref="DetailItemCategory"/> entity.
    /// </summary>
    internal class DetailItemCategoryConfiguration : IEntityTypeConfiguration<DetailItemCategory>
    {
        /// <inheritdoc />
        public void Configure(EntityTypeBuilder<DetailItemCategory> builder)
        {
            // Pairing both ids keeps each detail item in a given category at most once.
            builder.HasKey(row => new { row.DetailItemId, row.CategoryId });
        }
    }
}
