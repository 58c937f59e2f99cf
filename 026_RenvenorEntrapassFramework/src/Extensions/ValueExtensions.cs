using System;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Enums;

namespace Renvenor.Entrapass.Framework.Extensions
{
    public static class ValueExtensions
    {
        public static bool CompareToWithPredicate<T>(this T value, T other, ComparisonPredicate predicate) where T : IComparable<T>
        {
            var comparison = value.CompareTo(other);
            switch (predicate)
            {
                case ComparisonPredicate.Equal:
                    return comparison == 0;
                case ComparisonPredicate.Unequal:
                    return comparison != 0;
                case ComparisonPredicate.LessThan:
                    return comparison < 0;
                case ComparisonPredicate.LessThanOrEqualTo:
                    return comparison <= 0;
                case ComparisonPredicate.GreaterThan:
                    return comparison > 0;
                default:
                    return comparison >= 0;
            }
        }

        /// <summary>
        /// A copy that shares nothing with the original, made through its XML form.
        /// </summary>
        public static T DeepCopy<T>(this T item)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, item);
                stream.Position = 0;
                return (T)serializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// Unlike ToInt32NotNullable, a missing number throws.
        /// </summary>
        public static int ToInt32(this string value)
        {
            return int.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A missing number reads as 0.
        /// </summary>
        public static int ToInt32NotNullable(this string value)
        {
            return string.IsNullOrEmpty(value) ? 0 : int.Parse(value, CultureInfo.InvariantCulture);
        }
    
        /// <summary>
        /// The enum member named by the text (case ignored); a missing or unknown name gives the default.
        /// </summary>
        public static T ToEnum<T>(this string value, T defaultValue = default(T)) where T : struct
        {
            T result;
            return Enum.TryParse(value, true, out result) ? result : defaultValue;
        }
    }
}
