/*
 * Each run empties the shared queue of history entries and stores them with a single save on the
 * context, doing nothing when the queue is empty.
 */
using System.Linq;
using System.Threading.Tasks;
using Portals.ObroLin.Core.Logging;
using Portals.ObroLin.Infrastructure.EntityFramework;
using Portals.ObroLin.SharedKernel.Jobs;
using Portals.ObroLin.SharedKernel.Jobs.Attributes;

namespace Portals.ObroLin.Infrastructure.Logging
{
    // Writes the history entries the saves have queued to the AutoHistoryEntries table.
    [PeriodicJob(1)]
    public class AutoHistoryEntriesWriterJob : IPeriodicJob
    {
        private readonly ObroLinDbContext _dbContext;
        private readonly ILogsQueue _logsQueue;

        public AutoHistoryEntriesWriterJob(ObroLinDbContext dbContext, ILogsQueue logsQueue)
        {
            _dbContext = dbContext;
            _logsQueue = logsQueue;
        }

        public async Task RunAsync()
        {
            var entries = _logsQueue.DequeueAutoHistoryEntries();
            // An empty queue costs no database round trip.
            if (!entries.Any()) return;

            _dbContext.AddRange(entries);
            // This save passes through the context's change-tracker aspects as well; the history
            // aspect's filter skips AutoHistoryEntry rows, so storing them queues no further
            // history.
            await _dbContext.SaveChangesAsync();
        }
    }
}
