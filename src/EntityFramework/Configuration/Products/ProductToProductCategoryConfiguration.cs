/*
 * Sets the key of the join rows between products and product categories.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Products;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Products
{
    /// <summary>
    /// Configuration Fluent API for the <see cref="ProductToProductCategory"/> entity.
    /// </summary>
    public class ProductToProductCategoryConfiguration : IEntityTypeConfiguration<ProductToProductCategory>
    {
        /// <inheritdoc />
        public void Configure(EntityTypeBuilder<ProductToProductCategory> builder)
        {
            // Both ids form the key, so a product is linked to a given category only once.
            builder.HasKey(row => new { row.ProductId, row.ProductCategoryId });
        }
    }
}
