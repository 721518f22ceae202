/*
 * Gives each string property that has no explicit settings a 255-character limit and a non-Unicode
 * column, and leaves values configured elsewhere in place.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Aspects.DefaultConventions
{
    public class StringConventionAspect : IAspect<ModelBuilder>
    {
        public const int MaxLength = 255;

        public void Apply(ModelBuilder builder)
        {
            foreach (var property in builder.Model.GetEntityTypes()
                .SelectMany(entityType => entityType.GetProperties())
                .Where(property => property.ClrType == typeof(string)))
            {
                // A length set earlier, such as the 1024 on the project iframe fields, is kept.
                if (!property.GetMaxLength().HasValue)
                {
                    property.SetMaxLength(MaxLength);
                }

                // IsUnicode is null only when nothing has configured it, so an explicit true
                // survives and only unset strings become non-Unicode.
                if (!property.IsUnicode().HasValue)
                {
                    property.SetIsUnicode(false);
                }
            }
        }
    }
}
