/*
 * Maps EntityViews to the table named EntityViews and makes Id its primary key. All other mapping
 * follows EF Core conventions.
 */
using Portals.ObroLin.Core.Analytics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Analytics
{
    class EntityViewsConfiguration : IEntityTypeConfiguration<EntityViews>
    {
        public void Configure(EntityTypeBuilder<EntityViews> builder)
        {
            builder.ToTable("EntityViews");
            builder.HasKey(e => e.Id);
        }
    }
}
