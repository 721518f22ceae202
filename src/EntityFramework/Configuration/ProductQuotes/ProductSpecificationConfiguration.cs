/*
 * Maps product specification rows that join products to product quotes, each row naming one
 * product and one quote.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.ProductQuotes;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.ProductQuotes
{
    /// <summary>
    /// Configuration Fluent API for the <see cref="ProductSpecification"/> entity.
    /// </summary>
    public class ProductSpecificationConfiguration : IEntityTypeConfiguration<ProductSpecification>
    {
        /// <inheritdoc />
        public void Configure(EntityTypeBuilder<ProductSpecification> builder)
        {
            // HasOne with no WithMany leaves Product and ProductQuote without collections pointing
            // back to specifications.
            builder.HasOne<Core.Products.Product>(e => e.Product);
            builder.HasOne<ProductQuote>(e => e.ProductQuote);
            // The key is the product and quote ids together, so a product appears once per quote.
            builder.HasKey(row => new { row.ProductId, row.ProductQuoteId });
        }
    }
}
