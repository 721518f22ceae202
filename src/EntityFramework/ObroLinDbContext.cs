/*
 * Entity Framework context for the application, built on ASP.NET Core Identity with Guid keys,
 * whose model and saves are shaped by pluggable aspects. At model creation every concrete
 * IAspect<ModelBuilder> that TypeFinder finds is created and applied in name-based order. Before
 * each save the three change-tracker aspects are built through the service provider and applied in
 * the order of _changeTrackerAspectTypes.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.Extensions.DependencyInjection;
using Portals.ObroLin.Core.Authentication.Entities;
using Portals.ObroLin.Core.Requests.Entities;
using Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Aspects;
using Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Aspects.Auditing;
using Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Aspects.DefaultConventions;
using Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Aspects.HistoryTracking;
using Portals.ObroLin.SharedKernel.Extensions;
using Portals.ObroLin.SharedKernel.Helpers.Reflection;

namespace Portals.ObroLin.Infrastructure.EntityFramework
{
    public class ObroLinDbContext : IdentityDbContext<User, Role, Guid, IdentityUserClaim<Guid>, UserRole,
        IdentityUserLogin<Guid>, IdentityRoleClaim<Guid>, IdentityUserToken<Guid>>
    {
        // Auditing before history, and the serial number's change undone before history sees it.
        private static readonly Type[] _changeTrackerAspectTypes =
            { typeof(AuditingAspect), typeof(AutoIncrementAspect), typeof(AutoHistoryAspect) };

        /// <summary>
        /// Supplies the constructor dependencies of each change-tracker aspect when it is created
        /// on a save.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;

        public ObroLinDbContext(DbContextOptions<ObroLinDbContext> options, IServiceProvider serviceProvider) : base(options)
        {
            _serviceProvider = serviceProvider;
        }

        // The table of AccessRequest is named after this set.
        public DbSet<AccessRequest> Requests { get; set; }

        protected override void OnModelCreating(ModelBuilder builder)
        {
            // Identity's own tables are configured first, so the aspects applied after can adjust
            // them.
            base.OnModelCreating(builder);

            // _0 (the configurations) first, _2 (pluralization, once every table is named) last.
            var aspects = TypeFinder.FindTypes(type => type.IsConcrete() && type.IsOfType<IAspect<ModelBuilder>>())
                .OrderBy(type => type.Name.StartsWith("_0") ? 0 : type.Name.StartsWith("_2") ? 2 : 1)
                .Select(type => (IAspect<ModelBuilder>) Activator.CreateInstance(type));
            // The Select is lazy, so each aspect is created as the loop reaches it;
            // Activator.CreateInstance needs a public parameterless constructor. OrderBy is
            // stable, so aspects within one group keep TypeFinder's order.
            foreach (var aspect in aspects)
            {
                if (aspect is INeedDbContext needDbContext) needDbContext.CurrentDbContext = this;
                aspect.Apply(builder);
            }
        }

        /// <summary>
        /// DbContext's parameterless SaveChanges routes to this overload, so every synchronous save
        /// runs the aspects, and their changes to tracked entries become part of the same save.
        /// </summary>
        public override int SaveChanges(bool acceptAllChangesOnSuccess)
        {
            ApplyChangeTrackerAspects();
            return base.SaveChanges(acceptAllChangesOnSuccess);
        }

        /// <summary>
        /// The aspects run synchronously before the asynchronous save starts; SaveChangesAsync with
        /// only a token also comes here.
        /// </summary>
        public override Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess, CancellationToken cancellationToken = default)
        {
            ApplyChangeTrackerAspects();
            return base.SaveChangesAsync(acceptAllChangesOnSuccess, cancellationToken);
        }

        /// <summary>
        /// Fresh aspect instances on every call, so none keeps state between saves;
        /// ActivatorUtilities fills constructor parameters from _serviceProvider and throws if one
        /// cannot be resolved.
        /// </summary>
        private void ApplyChangeTrackerAspects()
        {
            foreach (var aspectType in _changeTrackerAspectTypes)
            {
                ((IAspect<ChangeTracker>) ActivatorUtilities.CreateInstance(_serviceProvider, aspectType)).Apply(ChangeTracker);
            }
        }
    }
}
