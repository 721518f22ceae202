/*
 * Guard that throws ArgumentNullException naming the parameter, and otherwise returns the value
 * for inline use.
 */
using System;

namespace Portals.ObroLin.SharedKernel.Helpers
{
    public static class Check
    {
        public static T NotNull<T>(T value, string parameterName)
        {
            if (value == null) throw new ArgumentNullException(parameterName);
            return value;
        }
    }
}
