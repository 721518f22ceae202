/*
 * Maps which detail items each user has marked as favorite to a join table, with the user side of
 * the link set up in the user mapping and the detail item side here.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Authentication.Entities;
using Portals.ObroLin.Core.DetailLibrary.Entities;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Authentication
{
    /// <summary>
    /// Configuration Fluent API for the <see cref="FavoriteDetailItem"/> entity.
    /// </summary>
    internal class FavoriteDetailItemAssociationConfiguration : IEntityTypeConfiguration<FavoriteDetailItem>
    {
        /// <inheritdoc />
        public void Configure(EntityTypeBuilder<FavoriteDetailItem> builder)
        {
            // The user and detail item ids together form the key, so a user can favorite a given
            // item only once.
            builder.HasKey(row => new { row.UserId, row.DetailItemId });

            // WithMany has no argument, so a detail item keeps no list of favorites, and deleting
            // the item deletes these rows.
            builder.HasOne<DetailItem>(favorite => favorite.DetailItem)
                .WithMany()
                .HasForeignKey(nameof(FavoriteDetailItem.DetailItemId))
                .OnDelete(DeleteBehavior.Cascade);
        }
    }
}
