/*
 * Maps which detail items each user has downloaded to a join table, with the user side of the link
 * set up in the user mapping and the detail item side here.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Authentication.Entities;
using Portals.ObroLin.Core.DetailLibrary.Entities;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Authentication
{
    /// <summary>
    /// Configuration Fluent API for the <see cref="DownloadedDetailItem"/> entity.
    /// </summary>
    internal class DownloadedDetailItemAssociationConfiguration : IEntityTypeConfiguration<DownloadedDetailItem>
    {
        /// <inheritdoc />
        public void Configure(EntityTypeBuilder<DownloadedDetailItem> builder)
        {
            // The user and detail item ids together form the key, so each pair is stored at most
            // once.
            builder.HasKey(row => new { row.UserId, row.DetailItemId });

            // WithMany has no argument, so a detail item keeps no list of its downloads, and
            // deleting the item deletes these rows.
            builder.HasOne<DetailItem>(download => download.DetailItem)
                .WithMany()
                .HasForeignKey(nameof(DownloadedDetailItem.DetailItemId))
                .OnDelete(DeleteBehavior.Cascade);
        }
    }
}
