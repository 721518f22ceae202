/*
 * Gives ProjectCalculationUser its primary key and nothing more.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Authentication.Entities;
using Portals.ObroLin.Core.ProjectCalcuations;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.ProjectCalcuations
{
    class ProjectCalculationUserConfiguration : IEntityTypeConfiguration<ProjectCalculationUser>
    {
        public void Configure(EntityTypeBuilder<ProjectCalculationUser> builder)
        {
           // Id is set explicitly as the key; no relationships or column rules are configured for
           // this entity in this class.
           builder.HasKey(e => e.Id);
        }
    }
}
