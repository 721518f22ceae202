/*
 * Extension methods for Entity Framework Core property builders that store a property as a JSON
 * string column. HasJsonConverter handles a single non-primitive value, and HasConversionToString
 * handles a read-only collection. Each attaches a private ValueConverter whose conversion
 * expressions call the JSON helpers in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Portals.ObroLin.SharedKernel.Helpers;

namespace Portals.ObroLin.SharedKernel.Domain.Persistence.DataConverters
{
    public static class Extensions
    {
        public static PropertyBuilder<T> HasJsonConverter<T>(this PropertyBuilder<T> builder)
        {
            return builder.HasConversion(new JsonValueConverter<T>());
        }
        
        public static PropertyBuilder<IReadOnlyCollection<T>> HasConversionToString<T>(
            this PropertyBuilder<IReadOnlyCollection<T>> propertyBuilder)
        {
            return propertyBuilder.HasConversion(new ReadOnlyCollectionToStringConverter<T>());
        }


        private class ReadOnlyCollectionToStringConverter<T> : ValueConverter<IReadOnlyCollection<T>, string>
        {
            public ReadOnlyCollectionToStringConverter() : base(_toProvider, _fromProvider)
            {
            }

            private static string ToString(IReadOnlyCollection<T> elements) => JsonHelper.Serialize(elements, false, false, null);
            /// <summary>
            /// The text is read back as a T[], so a loaded collection is an array whatever
            /// collection type was saved.
            /// </summary>
            private static IReadOnlyCollection<T> FromString(string text) => JsonHelper.Deserialize<T[]>(text);

            /// <summary>
            /// The expressions are static fields because the base constructor call cannot reach
            /// instance members. They are built once for each T.
            /// </summary>
            private static readonly Expression<Func<IReadOnlyCollection<T>,string>> _toProvider = collection => ToString(collection);
            
            private static readonly Expression<Func<string, IReadOnlyCollection<T>>> _fromProvider = text => FromString(text);
        }

        private class JsonValueConverter<T> : ValueConverter<T, string>
        {
            public JsonValueConverter() : base(_toProvider, _fromProvider)
            {
                var type = typeof(T);

                // This check throws as soon as HasJsonConverter is called, so int, string or enum
                // properties fail while the model is being configured.
                if (type.IsPrimitive || type == typeof(String) || type.IsEnum)
                {
                    throw new InvalidOperationException("Json converter is not supposed for primitive types.");
                }
            }
            
            private static readonly Expression<Func<T, string>> _toProvider = item => item.ToJson();
            
            private static readonly Expression<Func<string, T>> _fromProvider = item => item.Deserialize<T>();
        }
    }
}
