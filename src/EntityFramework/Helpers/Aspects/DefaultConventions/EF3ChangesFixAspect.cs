/*
 * Switches off key value generation for entity types whose Id is not an int. Each model type
 * passing the IEntity<> check has its key type resolved, and the private generic Fix is closed
 * over both types by reflection. For int keys Fix returns early and keeps EF's default convention.
 * For any other key type, Id is marked ValueGeneratedNever.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.SharedKernel.Domain.Entities;
using System.Linq;
using System.Reflection;
using Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Extensions;
using Portals.ObroLin.SharedKernel.Extensions;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Aspects.DefaultConventions
{
    class EF3ChangesFixAspect : IAspect<ModelBuilder>
    {
        /// <summary>
        /// Cached MethodInfo for Fix; MakeGenericMethod is needed because the entity types come
        /// from the model at run time.
        /// </summary>
        static readonly MethodInfo _fixMethod = typeof(EF3ChangesFixAspect)
            .GetMethod(nameof(Fix), BindingFlags.NonPublic | BindingFlags.Static);

        public void Apply(ModelBuilder builder)
        {
            FixDetectChangesAddedIsModifiedWhenIdHasValue(builder);
        }


        void FixDetectChangesAddedIsModifiedWhenIdHasValue(ModelBuilder builder)
        {
            builder.Model.GetEntityTypes().Where(entityType => entityType.ClrType.IsOfGenericType(typeof(IEntity<>)))
                .ToList()
                .ForEach(entityType =>
                {
                    _fixMethod.MakeGenericMethod(entityType.ClrType, entityType.ClrType.GetEntityPrimaryKeyType())
                        .Invoke(null, new object[] { builder });
                });
        }

        static void Fix<TEntity, TKey>(ModelBuilder builder) where TEntity : class, IEntity<TKey>
        {
            // Integer keys keep whatever value generation the EF conventions give them, such as
            // database identity columns.
            if (typeof(TKey) == typeof(int))
            {
                return;
            }

            var entityTypeBuilder = builder.Entity<TEntity>();
            // After this EF never creates the key itself: a Guid Id left at its default is
            // inserted as Guid.Empty rather than getting a client-generated value, so the
            // application must set Id before adding.
            entityTypeBuilder.Property<TKey>(e => e.Id).ValueGeneratedNever();
        }
    }
}
