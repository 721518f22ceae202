/*
 * Stores enum properties as their member names instead of numbers, unless a converter is already
 * set. Apply scans every entity type, picks the enum and nullable enum properties, and attaches a
 * converter built by reflection for that exact enum type. Plain enums use EF's
 * EnumToStringConverter, and nullable ones use the nested converter, which writes an empty string
 * for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Aspects.DefaultConventions
{
    internal class EnumToStringConventionAspect : IAspect<ModelBuilder>
    {
        public void Apply(ModelBuilder builder)
        {
            builder.Model.GetEntityTypes()
                .SelectMany(GetApplicableProperties)
                .ToList()
                .ForEach(property =>
                {
                    var converter = GetValueConverter(property.ClrType);
                    property.SetValueConverter(converter);
                });
        }

        /// <summary>
        /// Properties that already have a converter are skipped, so any converter set before this
        /// aspect runs is kept.
        /// </summary>
        private IEnumerable<IMutableProperty> GetApplicableProperties(IMutableEntityType entityType) =>
            entityType.GetProperties()
                .Where(property => IsEnumOrNullableEnum(property.ClrType) && property.GetValueConverter() == null);

        /// <summary>
        /// For int? this returns false, because the underlying type int is not an enum. For a
        /// non-nullable type, GetUnderlyingType gives null, and the comparison with true is false.
        /// </summary>
        private bool IsEnumOrNullableEnum(Type type) => type.IsEnum || Nullable.GetUnderlyingType(type)?.IsEnum == true;

        private static ValueConverter GetValueConverter(Type enumType)
        {
            var underlyingType = Nullable.GetUnderlyingType(enumType);
            if (underlyingType != null)
            {
                enumType = underlyingType;
                // For a property of type Status?, the underlying type Status builds
                // NullableEnumConverter<Status>.
                return (ValueConverter) Activator.CreateInstance(
                    typeof(NullableEnumConverter<>).MakeGenericType(enumType));
            }
            // The single null fills the converter's optional mapping hints argument, because
            // CreateInstance does not supply default parameter values.
            return (ValueConverter) Activator.CreateInstance(
                typeof(EnumToStringConverter<>).MakeGenericType(enumType), new object[] { null });
        }

        private class NullableEnumConverter<TEnum> : ValueConverter<TEnum?, string> where TEnum : struct
        {
            /// <summary>
            /// A null value is stored as an empty string rather than NULL.
            /// </summary>
            private static readonly Expression<Func<TEnum?, string>> _toProvider = enumValue => (enumValue.HasValue ? enumValue.ToString() : string.Empty);
            /// <summary>
            /// Blank or whitespace text reads back as null. Any other text goes to Enum.Parse,
            /// which throws if the text is neither a member name nor a number.
            /// </summary>
            private static readonly Expression<Func<string, TEnum?>> _fromProvider = stringValue => (string.IsNullOrWhiteSpace(stringValue) ? default(TEnum?) : (TEnum) Enum.Parse(typeof(TEnum), stringValue));

            public NullableEnumConverter() : base(_toProvider, _fromProvider)
            {
                // The struct constraint admits any value type, so this check rejects something
                // like NullableEnumConverter<int> when it is constructed.
                if (!typeof(TEnum).IsEnum)
                {
                    throw new ArgumentException($"{typeof(TEnum).Name} must be enum.", nameof(TEnum));
                }
            }
        }
    }
}
