/*
 * Local-time now and today; Today is Now with the time cut off.
 */
using System;

namespace Portals.ObroLin.SharedKernel.Timing
{
    public static class Clock
    {
        public static DateTime Now => DateTime.Now;
        public static DateTime Today => Now.Date;
    }
}
