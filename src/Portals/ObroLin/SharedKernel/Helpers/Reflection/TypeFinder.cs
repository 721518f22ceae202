/*
 * Lists the types in TypeFinder's own assembly that pass the predicate; other assemblies are never
 * searched.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Portals.ObroLin.SharedKernel.Helpers.Reflection
{
    public static class TypeFinder
    {
        public static IReadOnlyCollection<Type> FindTypes(Func<Type, bool> predicate)
        {
            return typeof(TypeFinder).Assembly.GetTypes().Where(predicate).ToArray();
        }
    }
}
