using System;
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
    }
}
