/*
 * Marks a class as a periodic job and gives its interval in minutes, which CronHelper turns into a
 * cron expression.
 */
using System;

namespace Portals.ObroLin.SharedKernel.Jobs.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class PeriodicJobAttribute : Attribute
    {
        public PeriodicJobAttribute(int intervalInMinutes)
        {
            IntervalInMinutes = intervalInMinutes;
        }

        public int IntervalInMinutes { get; }
    }
}
