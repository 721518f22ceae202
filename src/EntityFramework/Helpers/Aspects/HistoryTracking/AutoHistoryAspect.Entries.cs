/*
 * Picks out the tracked entries a save will insert, update or delete and turns each into a history
 * entry through GetAutoHistoryEntry. History entries and log entries are skipped, so saving them
 * does not produce further history; Unchanged and Detached entries never qualify, and ToArray
 * builds the result at once.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Portals.ObroLin.Core.Logging;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Aspects.HistoryTracking
{
    partial class AutoHistoryAspect
    {
        IReadOnlyCollection<AutoHistoryEntry> GetAutoHistoryEntries(ChangeTracker tracker)
        {
            return tracker.Entries()
                .Where(entry => entry.State == EntityState.Added || entry.State == EntityState.Modified || entry.State == EntityState.Deleted)
                .Where(entry => !(entry.Entity is AutoHistoryEntry) && !(entry.Entity is LogEntry))
                .Select(GetAutoHistoryEntry)
                .ToArray();
        }
    }
}
