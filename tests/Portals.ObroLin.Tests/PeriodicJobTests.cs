/*
 * Checks that the program's start registers AutoHistoryEntriesWriterJob as a recurring Hangfire
 * job, with the cron that CronHelper builds for PeriodicJobAttribute(1). It also checks that
 * running that job stores an entry taken from ILogsQueue.
 */
using System;
using System.Linq;
using Hangfire;
using Hangfire.Storage;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Portals.ObroLin.Core.Logging;
using Portals.ObroLin.Infrastructure.EntityFramework;
using Portals.ObroLin.Infrastructure.Hangfire;
using Portals.ObroLin.Infrastructure.Logging;
using Portals.ObroLin.SharedKernel.Jobs.Attributes;
using Portals.ObroLin.SharedKernel.Jobs.Helpers;
using Xunit;

namespace Portals.ObroLin.Tests
{
    [Collection(nameof(ProgramFixture))]
    public class PeriodicJobTests
    {
        private readonly ProgramFixture _fixture;

        public PeriodicJobTests(ProgramFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void The_start_registers_the_logs_writer_as_a_recurring_job()
        {
            _ = _fixture.Services; // the program's start runs Initialize
            // JobStorage.Current is the static storage set during the program's start; its
            // connection lists the recurring jobs.
            using (var connection = JobStorage.Current.GetConnection())
            {
                // The recurring job's id is PERIODIC_JOB_ followed by the job class name.
                var job = connection.GetRecurringJobs().Single(recurringJob => recurringJob.Id == "PERIODIC_JOB_AutoHistoryEntriesWriterJob");
                // The expected cron is computed by CronHelper itself rather than written out as a
                // fixed string.
                Assert.Equal(CronHelper.GenerateCron(new PeriodicJobAttribute(1)), job.Cron);
            }
        }

        [Fact]
        public void Running_the_logs_writer_saves_what_the_queue_holds()
        {
            var entry = new AutoHistoryEntry { RowId = Guid.NewGuid().ToString(), EntityName = "Queued", Kind = ChangeKind.Create };
            // Until the writer runs, the entry sits only in the queue and not in the database.
            _fixture.Services.GetRequiredService<ILogsQueue>().EnqueueAutoHistoryEntry(entry);

            HangfireJobManager.RunPeriodicJob(typeof(AutoHistoryEntriesWriterJob).AssemblyQualifiedName);

            // The check reads in a fresh scope, so it sees what the writer stored.
            _fixture.InScope(db => Assert.Equal(entry.RowId, db.Set<AutoHistoryEntry>().Single(e => e.Id == entry.Id).RowId));
        }
    }
}
