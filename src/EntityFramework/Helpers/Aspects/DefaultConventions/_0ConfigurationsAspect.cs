/*
 * Finds each concrete IEntityTypeConfiguration<T> class in the current DbContext's namespace or
 * below it, and applies it to the model builder. CurrentDbContext must be set before Apply,
 * because the type filter reads its namespace. Each configuration class is first mapped to its
 * entity type, and Apply throws if two classes target the same entity. Each class is then created
 * through its parameterless constructor, and the generic ModelBuilder.ApplyConfiguration is
 * invoked for it by reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.SharedKernel.Extensions;
using Portals.ObroLin.SharedKernel.Helpers;
using Portals.ObroLin.SharedKernel.Helpers.Reflection;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Aspects.DefaultConventions
{
    internal class _0ConfigurationsAspect : IAspect<ModelBuilder>, INeedDbContext
    {
        /// <summary>
        /// The method is resolved once and shared by all instances, and it is made generic for each
        /// entity type at each call.
        /// </summary>
        private static readonly MethodInfo _applyEntityConfigurationGenericMethod = GetApplyMethod();

        public DbContext CurrentDbContext { get; set; }

        public void Apply(ModelBuilder builder)
        {
            // IsConfigurationType is the filter that decides which types count as configurations.
            var configurationTypes = TypeFinder.FindTypes(IsConfigurationType);

            // Single throws if one class implements IEntityTypeConfiguration for more than one
            // entity.
            var entityTypes = configurationTypes
                .Select(type => type.GetInterfaces().Single(IsEntityTypeConfigurationInterface).GenericTypeArguments[0])
                .ToArray();

            // Two classes that both configure Country stop Apply before any configuration is
            // applied.
            ValidateNoConfigurationDuplication(entityTypes);

            foreach (var configurationType in configurationTypes)
            {
                var entityType = configurationType.GetInterfaces().Single(IsEntityTypeConfigurationInterface).GenericTypeArguments[0];
                // Activator.CreateInstance needs a parameterless constructor, so a configuration
                // whose constructor takes arguments throws here.
                _applyEntityConfigurationGenericMethod
                    .MakeGenericMethod(entityType)
                    .Invoke(builder, new[] { Activator.CreateInstance(configurationType) });
            }
        }

        /// <summary>
        /// ModelBuilder has more than one ApplyConfiguration overload. This picks the one whose
        /// parameter is built from the open IEntityTypeConfiguration&lt;&gt;, and Single throws if
        /// none or several match.
        /// </summary>
        private static MethodInfo GetApplyMethod()
        {
            Type parameterType = typeof(IEntityTypeConfiguration<>);
            return typeof(ModelBuilder).GetMethods()
                .Where(method => method.Name == nameof(ModelBuilder.ApplyConfiguration)).Where(
                    method => method.GetParameters().Any(parameter => parameter.ParameterType.IsGenericType && parameter.ParameterType.GetGenericTypeDefinition() == parameterType)).Single(
                );
        }

        private bool IsConfigurationType([NotNull] Type type)
        {
            Check.NotNull(CurrentDbContext, nameof(CurrentDbContext));

            var dbContextNamespace = CurrentDbContext.GetType().Namespace;
            Check.NotNull(dbContextNamespace, nameof(dbContextNamespace));

            // This is a plain prefix test, so the namespace
            // Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Projects matches a
            // context in Portals.ObroLin.Infrastructure.EntityFramework.
            return (type.Namespace ?? string.Empty).StartsWith(dbContextNamespace) && type.IsConcrete() &&
                   type.GetInterfaces().Any(IsEntityTypeConfigurationInterface);
        }

        private bool IsEntityTypeConfigurationInterface(Type interfaceType)
        {
            // IsConstructedGenericType excludes the open generic definition itself.
            return interfaceType.IsConstructedGenericType && interfaceType.GetGenericTypeDefinition() == typeof(IEntityTypeConfiguration<>);
        }

        private void ValidateNoConfigurationDuplication(Type[] types)
        {
            var duplications = types.GetDuplicates();
            if (duplications.Any())
            {
                // Each entity type configured more than once appears in the message by its short
                // name.
                var duplicatesAsString = duplications.Select(type => type.Name).Join(", ");
                throw new InvalidOperationException($"Duplicated entity configuration found for the types [{duplicatesAsString}]");
            }
        }
    }
}
