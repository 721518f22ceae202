/*
 * Schedules and runs background work through Hangfire. Initialize scans for concrete periodic job
 * types and registers a recurring job for each one, with a cron expression built from its
 * attribute. Enqueue stamps the current user id on a model and queues a call to RunJob. The static
 * runners RunPeriodicJob and RunJob execute later on Hangfire workers. They rely on the static
 * service provider captured by the constructor, so an instance must have been created in the
 * process first. Each run opens its own DI scope, and failures are logged rather than rethrown.
 */
using System;
using System.Linq;
using System.Reflection;
using Hangfire;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Portals.ObroLin.SharedKernel.Authentication;
using Portals.ObroLin.SharedKernel.Extensions;
using Portals.ObroLin.SharedKernel.Helpers.Reflection;
using Portals.ObroLin.SharedKernel.Jobs;
using Portals.ObroLin.SharedKernel.Jobs.Attributes;
using Portals.ObroLin.SharedKernel.Jobs.Helpers;

// ReSharper disable TooWideLocalVariableScope

namespace Portals.ObroLin.Infrastructure.Hangfire
{
    public class HangfireJobManager : JobManagerBase, IJobManager
    {
        private readonly ICurrentUserIdentity _userIdentity;
        private readonly ILogger<HangfireJobManager> _logger;
        /// <summary>
        /// Static so that the static entry points Hangfire invokes can reach DI. Each new instance
        /// overwrites it.
        /// </summary>
        private static IServiceProvider _serviceProvider;

        public HangfireJobManager(IServiceProvider serviceProvider, ICurrentUserIdentity userIdentity, ILogger<HangfireJobManager> logger)
        {
            _serviceProvider = serviceProvider;
            _userIdentity    = userIdentity;
            _logger          = logger;
        }

        public void Initialize()
        {
            var types = TypeFinder.FindTypes(IsPeriodicJob);
            _logger.LogDebug("Periodic jobs found {count}", types.Count());
            foreach (var jobType in types)
            {
                // The id is built from the type's simple name, for example a type named CleanupJob
                // gives "PERIODIC_JOB_CleanupJob". The id stays the same across restarts, so
                // AddOrUpdate replaces the existing schedule instead of adding another.
                string jobId = $"PERIODIC_JOB_{jobType.Name}";
                _logger.LogDebug("Registering Periodic Job {id}", jobId);

                // Throws when the attribute is missing, which stops Initialize before any
                // remaining types are registered.
                var periodicJobAttribute = GetPeriodicJobAttribute(jobType);

                // Only the assembly-qualified name string is stored with the job, so the type is
                // resolved again by name each time the job runs.
                RecurringJob.AddOrUpdate(
                    jobId, () => RunPeriodicJob(jobType.AssemblyQualifiedName),
                    CronHelper.GenerateCron(periodicJobAttribute),
                    TimeZoneInfo.Local);
            }
        }

        /// <summary>
        /// Public and static so Hangfire can call it without an instance. The per-run scope
        /// disposes scoped dependencies when the job finishes.
        /// </summary>
        public static void RunPeriodicJob(string jobQualifiedName)
        {
            using (var scope = _serviceProvider.CreateScope())
            {
                var logger = scope.ServiceProvider.GetService<ILogger<HangfireJobManager>>();
                // Type.GetType returns null when the name cannot be resolved, and CreateJob then
                // returns null as well.
                var jobType = Type.GetType(jobQualifiedName);
                var job     = CreateJob(jobType, scope.ServiceProvider);
                if (job == null)
                {
                    var message = $"Couldn't instantiate type {jobQualifiedName}";
                    if (jobType == null) message += ", type was not found make sure type assembly is referenced.";
                    // Logging and returning instead of throwing ends the Hangfire run without an
                    // exception.
                    logger.LogCritical(message);
                    return;
                }

                try
                {
                    logger.LogDebug("Starting a periodic job " + jobQualifiedName + ".");
                    // Blocks the worker thread until the async job completes.
                    job.RunAsync().GetAwaiter().GetResult();
                    logger.LogDebug("Periodic job " + jobQualifiedName + " completed.");
                }
                catch (Exception e)
                {
                    // Swallowing the exception means Hangfire sees the run as completed, so only
                    // the log records the failure.
                    logger.LogCritical(e, "Failed to complete periodic job " + jobQualifiedName);
                }
            }
        }


        public static void RunJob<TJobModel>(TJobModel model) where TJobModel : JobModel
        {
            using (var scope = _serviceProvider.CreateScope())
            {
                var logger = scope.ServiceProvider.GetService<ILogger<HangfireJobManager>>();
                // GetService returns null when no IJob<TJobModel> is registered, which is handled
                // just below.
                var job    = scope.ServiceProvider.GetService<IJob<TJobModel>>();
                if (job == null)
                {
                    logger.LogCritical("Couldn't find any job for type " + typeof(TJobModel).Name);
                    return;
                }

                try
                {
                    var jobName = job.GetType().FullName;
                    logger.LogDebug("Starting a background job " + jobName);
                    job.RunAsync(model).GetAwaiter().GetResult();
                    logger.LogDebug("Background job " + jobName + " is completed.");
                }
                catch (Exception e)
                {
                    // The model is passed as a structured log parameter, so its contents appear in
                    // the log entry.
                    logger.LogCritical(e, "Failed to complete job " + job.GetType().FullName + " with {parameter}", model);
                }
            }
        }

        private static PeriodicJobAttribute GetPeriodicJobAttribute(Type jobType)
        {
            var attribute = jobType.GetCustomAttribute<PeriodicJobAttribute>();
            if (attribute == null)
                throw new InvalidOperationException(
                    $"The job must has {nameof(PeriodicJobAttribute)} with scheduling details.");

            return attribute;
        }
        
        private static Boolean IsPeriodicJob(Type type)
        {
            return type.IsConcrete() && type.IsOfType<IPeriodicJob>();
        }

        private static IPeriodicJob CreateJob(Type jobType, IServiceProvider serviceProvider)
        {
            if (jobType == null) return null;
            // ActivatorUtilities fills constructor parameters from the scope even when the job
            // type itself is not registered. The cast yields null when the type does not implement
            // IPeriodicJob.
            return ActivatorUtilities.CreateInstance(serviceProvider, jobType) as IPeriodicJob;
        }

        public void Enqueue<TJobModel>(TJobModel model) where TJobModel : JobModel
        {
            // The user id is set on the model before enqueueing because the job runs later on a
            // worker, away from the current request and its user.
            SetUserId(model, _userIdentity.User.Id);
            
            // Hangfire serializes the model with the call, and RunJob receives the deserialized
            // copy.
            BackgroundJob.Enqueue(
                () => RunJob(model));
        }
    }
}
