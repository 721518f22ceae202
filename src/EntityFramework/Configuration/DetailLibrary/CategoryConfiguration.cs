/*
 * Maps categories as a tree through a self-reference from each category to its parent, and links
 * them to detail items through DetailItemCategory rows.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.DetailLibrary.Entities;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.DetailLibrary
{
    /// <summary>
    /// Configuration Fluent API for the <see cref="Category"/> entity.
    /// </summary>
    internal class CategoryConfiguration : IEntityTypeConfiguration<Category>
    {
        /// <inheritdoc />
        public void Configure(EntityTypeBuilder<Category> builder)
        {
            // Name is required, so saving a category with a null name fails.
            builder.Property(c => c.Name).IsRequired();

            // Restrict means a category with children cannot be deleted until those children are
            // moved or removed; Children is read and written through its backing field.
            builder.HasOne(c => c.Parent)
                .WithMany(c => c.Children)
                .HasForeignKey(nameof(Category.ParentId)).OnDelete(DeleteBehavior.Restrict)
                .Metadata.PrincipalToDependent.SetPropertyAccessMode(PropertyAccessMode.Field);

            // Restrict here also blocks deleting a category that is still assigned to any detail
            // item.
            builder.HasMany(c => c.CategoryDetailItems)
                .WithOne(e => e.Category)
                .HasForeignKey(nameof(DetailItemCategory.CategoryId))
                .OnDelete(DeleteBehavior.Restrict);
        }
    }
}
