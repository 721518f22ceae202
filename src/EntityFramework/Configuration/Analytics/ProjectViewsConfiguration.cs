/*
 * Maps ProjectViews so that each row belongs to one Project through ProjectId. Deleting a Project
 * cascades to its view rows.
 */
using Portals.ObroLin.Core.Analytics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Analytics
{
    class ProjectViewsConfiguration : IEntityTypeConfiguration<ProjectViews>
    {
        public void Configure(EntityTypeBuilder<ProjectViews> builder)
        {
            builder.HasOne(e => e.Project).WithMany()
                .HasForeignKey(e => e.ProjectId)
                .OnDelete(DeleteBehavior.Cascade);
        }
    }
}
