/*
 * Renames tables whose name contains "AspNet" by swapping that text for "Identity_", so
 * AspNetUsers becomes Identity_Users.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Aspects.DefaultConventions
{
    internal class IdentityTablesNamingConventionAspect : IAspect<ModelBuilder>
    {
        private const string OriginalPrefix = "AspNet";
        private const string NewPrefix = "Identity_";

        public void Apply(ModelBuilder builder)
        {
            // Only entities with no base type are considered.
            builder.Model.GetEntityTypes()
                .Where(entity => entity.GetTableName().Contains(OriginalPrefix) && entity.BaseType == null)
                .ToList()
                .ForEach(entity =>
                {
                    var tableName = entity.GetTableName();
                    // Replace changes every occurrence of the text in the name, not only a leading
                    // one.
                    entity.SetTableName(tableName.Replace(OriginalPrefix, NewPrefix));
                });
        }
    }
}
