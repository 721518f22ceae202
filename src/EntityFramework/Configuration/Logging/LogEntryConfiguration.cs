/*
 * Maps log entries so that their free text fields, from exception and message to request url, have
 * no length cap, while service name and level must be present.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Logging;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Logging
{
    /// <summary>
    /// Configuration Fluent API for the <see cref="LogEntry"/> entity.
    /// </summary>
    public class LogEntryConfiguration : IEntityTypeConfiguration<LogEntry>
    {
        /// <inheritdoc />
        public void Configure(EntityTypeBuilder<LogEntry> builder)
        {
            // Each field set to int.MaxValue below can hold text of any length.
            builder.Property(entry => entry.Exception)
                .HasMaxLength(int.MaxValue);

            builder.Property(entry => entry.Message)
                .HasMaxLength(int.MaxValue);

            builder.Property(entry => entry.OriginalFormat)
                .HasMaxLength(int.MaxValue);

            builder.Property(entry => entry.Parameters)
                .HasMaxLength(int.MaxValue);

            builder.Property(entry => entry.BrowserInfo)
                .HasMaxLength(int.MaxValue);

            builder.Property(entry => entry.RequestUrl)
                .HasMaxLength(int.MaxValue);

            // Service name and level are configured as required columns.
            builder.Property(entry => entry.ServiceName)
                .IsRequired();

            builder.Property(entry => entry.Level)
                .IsRequired();
        }
    }
}
