/*
 * Sets the column rules for projects: length-capped iframe fields, with only the first one
 * required, a single assigned user, and a collection of other assignees that is deleted with the
 * project and is reached through its backing field.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Projects;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Projects
{
    internal class ProjectConfiguration : IEntityTypeConfiguration<Project>
    {
        public void Configure(EntityTypeBuilder<Project> builder)
        {
            // no need to say these are TEXT : https://dev.mysql.com/doc/refman/8.0/en/column-indexes.html#column-index-prefixes
            builder.Property(project => project.IframeCode1)
                .IsRequired()
                .HasMaxLength(1024);

            // Unlike IframeCode1, the second and third codes and the panel directory stay
            // optional, but they share the same 1024 cap.
            builder.Property(project => project.IframeCode2)
                .HasMaxLength(1024);

            builder.Property(project => project.IframeCode3)
                .HasMaxLength(1024);

            builder.Property(project => project.PanelTicketDirectoryIFrame)
                .HasMaxLength(1024);

            // A project points to one assigned user, and the user keeps no list of projects.
            builder.HasOne(project => project.AssignedTo)
                .WithMany();

            // Removing a project cascades to its other assignees, and field access mode makes EF
            // read and fill the collection's backing field instead of going through the property.
            builder.HasMany(project => project.OtherAssignees)
                .WithOne()
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired()
                .Metadata
                .PrincipalToDependent
                .SetPropertyAccessMode(PropertyAccessMode.Field);
        }
    }
}
