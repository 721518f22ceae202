/*
 * Small helpers for configuration, reflection, collections and dates used across the program.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Configuration;

namespace Portals.ObroLin.SharedKernel.Extensions
{
    public static class Extensions
    {
        /// <summary>
        /// Reads ConnectionStrings:ObroLinDb unless another name is given; a missing entry gives
        /// null, not an error.
        /// </summary>
        public static string GetObroLinConnectionString(this IConfiguration configuration, string name = "ObroLinDb")
        {
            return configuration.GetConnectionString(name);
        }

        /// <summary>
        /// Open generic definitions are excluded because they can't be instantiated as they are.
        /// </summary>
        public static bool IsConcrete(this Type type) => type.IsClass && !type.IsAbstract && !type.IsGenericTypeDefinition;

        public static bool IsOfType<T>(this Type type) => typeof(T).IsAssignableFrom(type);

        /// <summary>
        /// Walks the base class chain first, then the implemented interfaces; for example
        /// List&lt;int&gt; checked against typeof(IEnumerable&lt;&gt;) is found through its
        /// interfaces.
        /// </summary>
        public static bool IsOfGenericType(this Type type, Type genericType)
        {
            for (var current = type; current != null; current = current.BaseType)
            {
                if (current.IsGenericType && current.GetGenericTypeDefinition() == genericType) return true;
            }

            return type.GetInterfaces().Any(@interface => @interface.IsGenericType && @interface.GetGenericTypeDefinition() == genericType);
        }

        public static T[] GetDuplicates<T>(this IEnumerable<T> items)
        {
            // Each repeated value appears once: the input 1, 2, 2, 3, 3, 3 gives 2 and 3.
            return items.GroupBy(item => item).Where(group => group.Count() > 1).Select(group => group.Key).ToArray();
        }

        public static string Join<T>(this IEnumerable<T> items, string separator) => string.Join(separator, items);

        /// <summary>
        /// Turns a null sequence into an empty one, so AddRange with null adds nothing.
        /// </summary>
        public static IEnumerable<T> NotNull<T>(this IEnumerable<T> items) => items ?? Enumerable.Empty<T>();

        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items.NotNull()) collection.Add(item);
        }

        /// <summary>
        /// Goes back to Sunday, because DayOfWeek counts Sunday as 0: a Wednesday gives the Sunday
        /// three days earlier, with the time dropped.
        /// </summary>
        public static DateTime GetWeekStart(this DateTime date) => date.Date.AddDays(-(int) date.DayOfWeek);

        /// <summary>
        /// Keeps the year and month and sets day 1 at midnight; the result's Kind is Unspecified.
        /// </summary>
        public static DateTime GetMonthStart(this DateTime date) => new DateTime(date.Year, date.Month, 1);
    }
}
