/*
 * Marks a class as settings bound from the named configuration section; Program registers each
 * marked class as a singleton.
 */
using System;

namespace Portals.ObroLin.SharedKernel.Configuration
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ApplicationConfigurationAttribute : Attribute
    {
        public ApplicationConfigurationAttribute(string section)
        {
            Section = section;
        }

        public string Section { get; }
    }
}
