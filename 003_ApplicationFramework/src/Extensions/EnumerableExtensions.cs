/*
 * Null-tolerant and negated helpers over sequences, each a thin wrapper around a single LINQ call.
 */
namespace ApplicationFramework.Extensions
{
	using System.Collections.Generic;
	using System.Linq;
	
	public static class EnumerableExtensions
	{
		public static IEnumerable<TType> Safe<TType>(this IEnumerable<TType> instance)
		{
			// A null sequence becomes an empty one, so callers can enumerate the result without
			// checking for null first.
			return instance ?? Enumerable.Empty<TType>();
		}

		public static bool NotContains<TType>(this IEnumerable<TType> enumerable, TType value)
		{
			return !enumerable.Contains(value);
		}

		public static bool None<TType>(this IEnumerable<TType> enumerable)
		{
			return !enumerable.Any();
		}

		public static IEnumerable<TType> TrimNull<TType>(this IEnumerable<TType> enumerable)
		{
			return enumerable.Where(i => i != null);
		}
	}
}
