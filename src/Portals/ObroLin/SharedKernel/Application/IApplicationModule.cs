/*
 * Plugs a module into startup; Program calls ConfigureServices before the app is built and
 * Configure after it.
 */
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace Portals.ObroLin.SharedKernel.Application
{
    public interface IApplicationModule
    {
        void ConfigureServices(IServiceCollection services);
        void Configure(IApplicationBuilder app, IServiceProvider serviceProvider);
    }
}
