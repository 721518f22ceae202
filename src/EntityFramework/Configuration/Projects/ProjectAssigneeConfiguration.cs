/*
 * Maps each project assignee to one user through its UserId foreign key, with no list of assignees
 * kept on the user.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Projects;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Projects
{
    internal class ProjectAssigneeConfiguration : IEntityTypeConfiguration<ProjectAssignee>
    {
        public void Configure(EntityTypeBuilder<ProjectAssignee> builder)
        {
            // WithMany() without an argument leaves User with no inverse navigation, so many
            // assignee rows can point at the same user.
            builder
                .HasOne(e => e.User)
                .WithMany()
                .HasForeignKey(e => e.UserId);
        }
    }
}
