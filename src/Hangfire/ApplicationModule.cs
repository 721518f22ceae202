/*
 * Sets up Hangfire background processing on MySQL or MariaDB, but only when the configuration flag
 * enables it. ConfigureServices registers the job manager and a storage built by
 * CreateMySqlStorage, which first makes sure the database exists and then applies the configured
 * timeouts. Configure then starts a five-worker server, exposes the dashboard outside production
 * and calls Initialize on the job manager so that periodic jobs get scheduled. Both methods do
 * nothing when the flag is off.
 */
using System;
using System.Data;
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using MySql.Data.MySqlClient;
using Hangfire;
using Hangfire.MySql.Core;
using Pomelo.EntityFrameworkCore.MySql.Infrastructure;
using Portals.ObroLin.SharedKernel.Application;
using Portals.ObroLin.SharedKernel.Extensions;
using Portals.ObroLin.SharedKernel.Jobs;

namespace Portals.ObroLin.Infrastructure.Hangfire
{
    internal class ApplicationModule : IApplicationModule
    {
        private readonly IConfiguration _configuration;
        private readonly IHostEnvironment _environment;
        private readonly bool _isEnabled;
        private readonly bool _useMariaDb;

        public ApplicationModule(IConfiguration configuration, IHostEnvironment environment)
        {
            _configuration = configuration;
            _environment = environment;
            // A missing key reads as false, so the module stays inert unless background jobs are
            // explicitly switched on.
            _isEnabled     = _configuration.GetValue<bool>("Application:EnableBackgroundJobs");
            _useMariaDb    = _configuration.GetValue<bool>("UseMariaDb");
        }

        public void ConfigureServices(IServiceCollection services)
        {
            if (!_isEnabled) return;
            
            services.AddSingleton<IJobManager, HangfireJobManager>();
            // The storage comes from CreateMySqlStorage, which ensures the database exists before
            // Hangfire connects to it.
            services.AddHangfire(configuration => { configuration.UseStorage(CreateMySqlStorage()); });
        }

        public void Configure(IApplicationBuilder app, IServiceProvider serviceProvider)
        {
            if (!_isEnabled) return;

            app.UseHangfireServer(new BackgroundJobServerOptions { WorkerCount = 5 });
            // The dashboard is mapped only in non-production environments.
            if (!_environment.IsProduction()) app.UseHangfireDashboard("/jobs-dashboard");
            using (var scope = serviceProvider.CreateScope())
            {
                // Resolving the job manager runs its constructor, which stores the provider that
                // the static job runners depend on. Initialize then registers the recurring
                // schedules.
                var jobManager = scope.ServiceProvider.GetRequiredService<IJobManager>();
                jobManager.Initialize();
            }
        }

        private MySqlStorage CreateMySqlStorage()
        {
            var connectionString = _configuration.GetObroLinConnectionString("BackgroundJobs");
            var version          = _configuration.GetValue<string>("MySqlVersion");
            // The context declares no entities, so EnsureCreated creates at most the empty
            // database. Hangfire's own tables come from PrepareSchemaIfNecessary below.
            using (var context = new HangfireDbContext(connectionString, version, _useMariaDb))
            {
                context.Database.EnsureCreated();
            }

            // Falls back to one minute. For example, the default gives 60, which is used as both
            // the connect timeout and the default command timeout.
            var commandTimeout   = _configuration.GetValue("Application:DatabaseCommandTimeout", TimeSpan.FromMinutes(1));
            var connectionStringBuilder = new MySqlConnectionStringBuilder(connectionString)
            {
                ConnectionTimeout   = (uint) commandTimeout.TotalSeconds,
                DefaultCommandTimeout = (uint) commandTimeout.TotalSeconds,
            };
            // The rebuilt string carries the timeouts into the storage connections.
            connectionString = connectionStringBuilder.ToString();

            return new MySqlStorage(connectionString, new MySqlStorageOptions
            {
                TransactionIsolationLevel    = IsolationLevel.ReadCommitted,
                QueuePollInterval            = TimeSpan.FromSeconds(15),
                JobExpirationCheckInterval   = TimeSpan.FromHours(1),
                CountersAggregateInterval    = TimeSpan.FromMinutes(5),
                PrepareSchemaIfNecessary     = true,
                DashboardJobListLimit        = 50000,
                TransactionTimeout           = TimeSpan.FromMinutes(10),
                TablePrefix                  = "Hangfire",
            });
        }
        
        /// <summary>
        /// A minimal context that is used only to run EnsureCreated against the job database.
        /// </summary>
        private class HangfireDbContext : DbContext
        {
            public HangfireDbContext(string connectionString, string mySqlVersion, bool useMariaDb) 
                : base(CreateOptions(connectionString, mySqlVersion, useMariaDb))
            {
            }

            private static DbContextOptions CreateOptions(string connectionString, string mySqlVersion, bool useMariaDb)
            {
                var serverType = useMariaDb ? ServerType.MariaDb : ServerType.MySql;
                var optionsBuilder = new DbContextOptionsBuilder();
                // new Version throws when MySqlVersion is missing or cannot be parsed, so that
                // setting is required whenever jobs are enabled.
                optionsBuilder.UseMySql(connectionString, ServerVersion.Create(new Version(mySqlVersion), serverType), sqlOptions =>
                {
                });
                return optionsBuilder.Options;
            }
        }
    }
}
