/*
 * Queue of history entries: callers enqueue one entry at a time and later take a batch out with a
 * single dequeue call.
 */
using System.Collections.Generic;

namespace Portals.ObroLin.Core.Logging
{
    public interface ILogsQueue
    {
        void EnqueueAutoHistoryEntry(AutoHistoryEntry entry);
        IReadOnlyCollection<AutoHistoryEntry> DequeueAutoHistoryEntries();
    }
}
