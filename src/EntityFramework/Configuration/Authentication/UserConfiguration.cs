/*
 * Maps the user entity: its address is stored with the user and points to required country and
 * state rows, and its favorite and downloaded detail item links are reached through backing
 * fields. Restrict on each of these relations blocks deleting a country, state or user while rows
 * still refer to it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Authentication.Entities;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Authentication
{
    /// <summary>
    /// Configuration FluentAPi for the <see cref="User"/> entity.
    /// </summary>
    public class UserConfiguration : IEntityTypeConfiguration<User>
    {
        /// <inheritdoc />
        public void Configure(EntityTypeBuilder<User> builder)
        {
            // The address is an owned type, so its columns, including CountryId and StateId, live
            // in the user table rather than a table of their own.
            builder.OwnsOne(user => user.Address, address =>
            {
                address.HasOne(address => address.Country)
                    .WithMany()
                    .HasForeignKey("CountryId")
                    .OnDelete(DeleteBehavior.Restrict).IsRequired();

                // IsRequired makes StateId non-nullable, so an address cannot be saved without a
                // state.
                address.HasOne(address => address.State)
                    .WithMany()
                    .HasForeignKey("StateId")
                    .OnDelete(DeleteBehavior.Restrict).IsRequired();

                address.HasOne(address => address.Country)
                    .WithMany()
                    .HasForeignKey("CountryId")
                    .OnDelete(DeleteBehavior.Restrict).IsRequired();
            });

            // Favorites are read and written through the collection's backing field instead of its
            // property, and Restrict blocks deleting a user who still has favorites.
            builder.HasMany(user => user.FavoriteDetailItems)
                .WithOne(favoriteDetailItem => favoriteDetailItem.User)
                .HasForeignKey(nameof(FavoriteDetailItem.UserId))
                .OnDelete(DeleteBehavior.Restrict)
                .Metadata.PrincipalToDependent.SetPropertyAccessMode(PropertyAccessMode.Field);

            // Downloads are set up the same way; calling OnDelete before HasForeignKey gives the
            // same result as the favorites chain.
            builder.HasMany(user => user.DownloadedDetailItems)
                .WithOne(downloadedDetailItem => downloadedDetailItem.User)
                .OnDelete(DeleteBehavior.Restrict)
                .HasForeignKey(nameof(DownloadedDetailItem.UserId))
                .Metadata.PrincipalToDependent.SetPropertyAccessMode(PropertyAccessMode.Field);

            // Rows inserted with no value for this flag get false from the database default.
            builder.Property(user => user.IsCompanyAdmin).HasDefaultValue(false);
        }
    }
}
