/*
 * Maps proposal snapshots, which hold owned copies of the specifications, drawings and quote file,
 * and store the engineering manager and user as owned values that each carry a UserId linking to a
 * user row.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Authentication.Entities;
using Portals.ObroLin.Core.DetailLibrary.Entities;
using Portals.ObroLin.Core.EngineeringProposals;
using Portals.ObroLin.Core.Products;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.EngineeringProposals
{
    /// <summary>
    /// Configuration Fluent API for the <see cref="EngineeringProposalSnapshot"/> entity.
    /// </summary>
    internal class EngineeringProposalSnapshotConfiguration : IEntityTypeConfiguration<EngineeringProposalSnapshot>
    {
        /// <inheritdoc />
        public void Configure(EntityTypeBuilder<EngineeringProposalSnapshot> builder)
        {
            builder.OwnsMany(p => p.PanelSpecifications);
            builder.OwnsMany(p => p.Drawings);
            builder.OwnsOne(p => p.QuoteFile);
            // The manager is owned, so its data sits in the snapshot row; HasOne<User> without
            // navigations only adds the foreign key on its UserId.
            builder.OwnsOne(p => p.EngineeringManager, manager =>
            {
                manager.HasOne<User>().WithMany().HasForeignKey(m => m.UserId);
            });
            // The same pattern applies to the snapshot's user; the lambda parameter is named
            // manager but configures the user value.
            builder.OwnsOne(p => p.User, manager =>
            {
                manager.HasOne<User>().WithMany().HasForeignKey(m => m.UserId);
            });
            // Notes share the 1024 character limit of the live proposal.
            builder.Property(p => p.Notes).HasMaxLength(1024);
        }
    }
}
