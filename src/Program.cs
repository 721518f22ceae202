/*
 * Starts the web application. It registers each settings class marked with
 * ApplicationConfigurationAttribute, the core services and every concrete IApplicationModule in
 * the assembly. It then builds the app, applies pending database migrations, and lets the modules
 * set up the pipeline before running. ConfigureServices must run before Build and Configure after
 * it, because the service collection can't change once the provider is built.
 */
using System;
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Portals.ObroLin.Core.Logging;
using Portals.ObroLin.Infrastructure.Authentication;
using Portals.ObroLin.Infrastructure.Communication.Email;
using Portals.ObroLin.Infrastructure.EntityFramework;
using Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Extensions;
using Portals.ObroLin.Infrastructure.EntityFramework.Repositories;
using Portals.ObroLin.Infrastructure.Logging;
using Portals.ObroLin.SharedKernel.Application;
using Portals.ObroLin.SharedKernel.Authentication;
using Portals.ObroLin.SharedKernel.Communication.Email;
using Portals.ObroLin.SharedKernel.Configuration;
using Portals.ObroLin.SharedKernel.Domain.Repositories;
using Portals.ObroLin.SharedKernel.Extensions;
using Portals.ObroLin.SharedKernel.Helpers.Reflection;
using Portals.ObroLin.SharedKernel.Jobs;

namespace Portals.ObroLin
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            var services = builder.Services;

            foreach (var configurationType in TypeFinder.FindTypes(type => type.GetCustomAttribute<ApplicationConfigurationAttribute>() != null))
            {
                var section = configurationType.GetCustomAttribute<ApplicationConfigurationAttribute>().Section;
                // Binding happens on first resolve; a section absent from configuration makes Get
                // return null, so an instance with default values is registered instead.
                services.AddSingleton(configurationType, provider =>
                    provider.GetRequiredService<IConfiguration>().GetSection(section).Get(configurationType) ?? Activator.CreateInstance(configurationType));
            }

            services.AddMediatR(configuration => configuration.RegisterServicesFromAssembly(typeof(Program).Assembly));
            services.AddHttpContextAccessor();
            services.AddSingleton<ICurrentUserIdentity, CurrentUserIdentity>();
            services.AddTransient<IJob<EmailMessage>, EmailJob>();
            services.AddPeerEngingDbContext(builder.Configuration);
            services.AddScoped(typeof(IRepository<,>), typeof(Repository<,>));
            services.AddSingleton<ILogsQueue, LogsQueue>();

            // Each module needs a public constructor taking the configuration and the environment,
            // or Activator throws at startup.
            var modules = TypeFinder.FindTypes(type => type.IsConcrete() && type.IsOfType<IApplicationModule>())
                .Select(type => (IApplicationModule) Activator.CreateInstance(type, builder.Configuration, builder.Environment))
                .ToArray();
            foreach (var module in modules) module.ConfigureServices(services);

            var app = builder.Build();
            // Migrations run inside a created scope and finish before any module configures the
            // pipeline, so the schema is current before the app starts serving.
            using (var scope = app.Services.CreateScope()) scope.ServiceProvider.GetRequiredService<ObroLinDbContext>().Database.Migrate();
            foreach (var module in modules) module.Configure(app, app.Services);
            app.Run();
        }
    }
}
