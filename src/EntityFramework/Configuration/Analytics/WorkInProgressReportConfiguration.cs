/*
 * Sets WorkInProgressReport.IframeCode as required and limits the column to at most 1024
 * characters.
 */
using Portals.ObroLin.Core.Analytics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Analytics
{
    class WorkInProgressReportConfiguration : IEntityTypeConfiguration<WorkInProgressReport>
    {
        public void Configure(EntityTypeBuilder<WorkInProgressReport> builder)
        {
            builder.Property(report => report.IframeCode).IsRequired().HasMaxLength(1024);
        }
    }
}
