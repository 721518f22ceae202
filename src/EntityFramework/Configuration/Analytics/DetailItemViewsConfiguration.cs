/*
 * Maps DetailItemViews so that each row refers to one DetailItem through DetailItemId, and
 * deleting the DetailItem cascades to its view rows.
 */
using Portals.ObroLin.Core.Analytics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Analytics
{
    class DetailItemViewsConfiguration : IEntityTypeConfiguration<DetailItemViews>
    {
        public void Configure(EntityTypeBuilder<DetailItemViews> builder)
        {
            builder.HasOne(e => e.DetailItem).WithMany()
                .HasForeignKey(e => e.DetailItemId)
                .OnDelete(DeleteBehavior.Cascade);
        }
    }
}
