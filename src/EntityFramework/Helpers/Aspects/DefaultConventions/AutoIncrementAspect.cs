/*
 * Gives entities a SerialNumber that the database fills in on insert and that never gets written
 * by an update. When the model is built, each entity type whose CLR type passes IsOfType<Entity>
 * gets SerialNumber marked as generated on add and as an alternate key, and EF is told to throw if
 * a saved value changes. When the change tracker is processed, each distinct tracked type passing
 * the Entity<> check goes through a reflected generic helper. That helper clears the modified flag
 * on SerialNumber for that type's Modified entries.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata;
using Portals.ObroLin.SharedKernel.Domain.Entities;
using System.Linq;
using System.Reflection;
using Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Extensions;
using Portals.ObroLin.SharedKernel.Extensions;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Aspects.DefaultConventions
{
    class AutoIncrementAspect : IAspect<ModelBuilder>, IAspect<ChangeTracker>
    {
        /// <summary>
        /// Resolved once and closed over concrete entity and key types per call, because the
        /// generic Entries&lt;TEntity&gt;() overload needs a type argument that is only known at
        /// run time.
        /// </summary>
        static readonly MethodInfo _undoChangesToSerialNumberMethod = typeof(AutoIncrementAspect).GetMethod(nameof(UndoChangesToSerialNumber), BindingFlags.NonPublic | BindingFlags.Static);

        public void Apply(ModelBuilder builder)
        {
            builder.Model.GetEntityTypes().Where(entityType => entityType.ClrType.IsOfType<Entity>())
                .ToList()
                .ForEach(entityType =>
                {
                    var serialNumberProperty = builder.Entity(entityType.ClrType).Property("SerialNumber").ValueGeneratedOnAdd();
                    builder.Entity(entityType.ClrType).HasAlternateKey("SerialNumber");
                    // With Throw, SaveChanges raises an exception if an update carries a changed
                    // SerialNumber; UndoChangesToSerialNumber clearing the flag keeps that from
                    // firing when it runs before saving.
                    serialNumberProperty.Metadata.SetAfterSaveBehavior(PropertySaveBehavior.Throw);
                });
        }

        public void Apply(ChangeTracker tracker)
        {
            tracker.Entries()
                .Where(entry => entry.Metadata.ClrType.IsOfGenericType(typeof(Entity<>)))
                .Select(entry => entry.Metadata.ClrType)
                .Distinct()
                .ToList()
                .ForEach(type =>
                {
                    // The key type is the IEntity<> argument; a type implementing no IEntity<>
                    // gives null here, and MakeGenericMethod then throws.
                    _undoChangesToSerialNumberMethod.MakeGenericMethod(type, type.GetEntityPrimaryKeyType())
                    .Invoke(null, new object[] { tracker });
                });
        }

        static void UndoChangesToSerialNumber<TEntity, TKey>(ChangeTracker tracker) where TEntity : Entity<TKey>
        {
            tracker.Entries<TEntity>().Where(entry => entry.State == EntityState.Modified)
                .ToList()
                .ForEach(entry =>
                {
                    // Marking the property unmodified leaves SerialNumber out of the UPDATE
                    // statement, while the entity's other changes are still saved.
                    entry.Property("SerialNumber").IsModified = false;
                });
        }
    }
}
