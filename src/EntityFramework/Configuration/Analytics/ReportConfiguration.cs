/*
 * Makes Report.Name a required column and maps File as an owned type. By EF Core default, File is
 * stored in Report's own table instead of as a separate entity.
 */
using Portals.ObroLin.Core.Analytics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Analytics
{
    class ReportConfiguration : IEntityTypeConfiguration<Report>
    {
        public void Configure(EntityTypeBuilder<Report> builder)
        {
            builder.Property(report => report.Name).IsRequired();
            builder.OwnsOne(report => report.File);
        }
    }
}
