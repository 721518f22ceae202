/*
 * Maps engineering proposals with panel specifications and drawings as owned collections, a quote
 * file as an owned value, and a link to the user who is the engineering manager.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Authentication.Entities;
using Portals.ObroLin.Core.DetailLibrary.Entities;
using Portals.ObroLin.Core.EngineeringProposals;
using Portals.ObroLin.Core.Products;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.EngineeringProposals
{
    /// <summary>
    /// Configuration Fluent API for the <see cref="EngineeringProposal"/> entity.
    /// </summary>
    internal class EngineeringProposalConfiguration : IEntityTypeConfiguration<EngineeringProposal>
    {
        /// <inheritdoc />
        public void Configure(EntityTypeBuilder<EngineeringProposal> builder)
        {
            // OwnsMany stores specifications in their own table keyed back to the proposal, so
            // they exist only as part of it.
            builder.OwnsMany(p => p.PanelSpecifications);
            builder.OwnsMany(p => p.Drawings);
            builder.OwnsOne(p => p.QuoteFile);
            // WithMany without a navigation leaves users with no list of the proposals they
            // manage.
            builder.HasOne<User>(p => p.EngineeringManager).WithMany().HasForeignKey(p => p.EngineeringManagerId);
            // Rows inserted with no submission date take this fixed default from the database.
            builder.Property(p => p.DateQuoteSubmitted).HasDefaultValue(new DateTime(2020, 10, 22));
            // Notes are limited to 1024 characters.
            builder.Property(p => p.Notes).HasMaxLength(1024);
        }
    }
}
