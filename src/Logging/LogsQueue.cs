/*
 * Buffers history entries between the saves that produce them and the job that stores them; a
 * ConcurrentQueue lets several threads enqueue while the job drains it.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Portals.ObroLin.Core.Logging;

namespace Portals.ObroLin.Infrastructure.Logging
{
    public class LogsQueue : ILogsQueue
    {
        private readonly ConcurrentQueue<AutoHistoryEntry> _autoHistoryEntries = new ConcurrentQueue<AutoHistoryEntry>();

        public void EnqueueAutoHistoryEntry(AutoHistoryEntry entry) => _autoHistoryEntries.Enqueue(entry);

        public IReadOnlyCollection<AutoHistoryEntry> DequeueAutoHistoryEntries()
        {
            // Takes entries until TryDequeue fails, so entries added during the drain may be
            // included; returns an empty list when nothing is queued.
            var entries = new List<AutoHistoryEntry>();
            while (_autoHistoryEntries.TryDequeue(out var entry)) entries.Add(entry);
            return entries;
        }
    }
}
