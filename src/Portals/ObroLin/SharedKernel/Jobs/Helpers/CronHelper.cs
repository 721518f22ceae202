/*
 * Turns a periodic job's interval in minutes into a five-field cron expression that steps by
 * minutes, hours or days.
 */
using Portals.ObroLin.SharedKernel.Jobs.Attributes;

namespace Portals.ObroLin.SharedKernel.Jobs.Helpers
{
    public static class CronHelper
    {
        public static string GenerateCron(PeriodicJobAttribute attribute)
        {
            var minutes = attribute.IntervalInMinutes;
            if (minutes < 60) return $"*/{minutes} * * * *";
            return minutes < 1440 ? $"0 */{minutes / 60} * * *" : $"0 0 */{minutes / 1440} * *";
        }
    }
}
