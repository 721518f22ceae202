/*
 * Pluralizes the table name of each non-owned entity that has no base type, using Humanizer, so a
 * table named Country becomes Countries.
 */
using System.Linq;
using Humanizer;
using Microsoft.EntityFrameworkCore;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Aspects.DefaultConventions
{
    internal class _2PluralizationConventionAspect : IAspect<ModelBuilder>
    {
        public void Apply(ModelBuilder builder)
        {
            builder.Model.GetEntityTypes()
                .Where(entity => !entity.IsOwned() && entity.BaseType == null)
                .Distinct()
                .ToList()
                .ForEach(relation =>
                {
                    // Passing false tells Humanizer the name may not be singular, so a name that
                    // is already plural stays as it is instead of being pluralized again.
                    relation.SetTableName(relation.GetTableName().Pluralize(false));
                });
        }
    }
}
