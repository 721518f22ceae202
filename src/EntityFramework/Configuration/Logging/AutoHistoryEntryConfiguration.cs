/*
 * Maps history entries, letting the Changed text grow without a length cap and requiring each
 * entry to carry a row id and an entity name.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Logging;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Logging
{
    /// <summary>
    /// Configuration Fluent API for the <see cref="AutoHistoryEntry"/> entity.
    /// </summary>
    public class AutoHistoryEntryConfiguration : IEntityTypeConfiguration<AutoHistoryEntry>
    {
        /// <inheritdoc />
        public void Configure(EntityTypeBuilder<AutoHistoryEntry> builder)
        {
            // A maximum length of int.MaxValue lifts any cap on the change text.
            builder.Property(entry => entry.Changed)
                .HasMaxLength(int.MaxValue);

            // Saving an entry with no row id or entity name fails.
            builder.Property(entry => entry.RowId)
                .IsRequired();

            builder.Property(entry => entry.EntityName)
                .IsRequired();
        }
    }
}
