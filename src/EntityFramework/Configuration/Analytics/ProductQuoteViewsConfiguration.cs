/*
 * Maps ProductQuoteViews so that each row belongs to one ProductQuote through ProductQuoteId.
 * Removing the quote cascades the delete to all of its view rows.
 */
using Portals.ObroLin.Core.Analytics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Analytics
{
    class ProductQuoteViewsConfiguration : IEntityTypeConfiguration<ProductQuoteViews>
    {
        public void Configure(EntityTypeBuilder<ProductQuoteViews> builder)
        {
            builder.HasOne(e => e.ProductQuote).WithMany()
                .HasForeignKey(e => e.ProductQuoteId)
                .OnDelete(DeleteBehavior.Cascade);
        }
    }
}
