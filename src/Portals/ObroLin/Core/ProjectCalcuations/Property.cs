/*
 * Wraps one typed calculation value with its last update time, updater and describing blueprint.
 */
using System;

namespace Portals.ObroLin.Core.ProjectCalcuations
{
    public class Property<T>
    {
        public T Value { get; set; }
        public DateTime UpdatedAt { get; set; }
        public Ownership UpdatedBy { get; set; }
        public virtual PropertyBluePrint PropertyBluePrint { get; set; }
    }
}
