/*
 * Maps detail items with a required name, a file and thumbnail stored as owned values, and their
 * links to categories.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.DetailLibrary.Entities;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.DetailLibrary
{
    /// <summary>
    /// Configuration Fluent API for the <see cref="DetailItem"/> entity.
    /// </summary>
    public class DetailItemConfiguration : IEntityTypeConfiguration<DetailItem>
    {
        /// <inheritdoc />
        public void Configure(EntityTypeBuilder<DetailItem> builder)
        {
            builder.Property(detailItem => detailItem.Name).IsRequired();

            // OwnsOne keeps the file and thumbnail data as columns of the detail item table rather
            // than as separate entities.
            builder.OwnsOne(detailItem => detailItem.File);
            builder.OwnsOne(detailItem => detailItem.Thumbnail);

            // Cascade deletes category link rows along with the detail item, while the category
            // side restricts, so a category cannot be deleted while links remain.
            builder.HasMany(detailItem => detailItem.DetailItemCategories)
                .WithOne(c => c.DetailItem)
                .HasForeignKey(nameof(DetailItemCategory.DetailItemId))
                .OnDelete(DeleteBehavior.Cascade);
        }
    }
}
