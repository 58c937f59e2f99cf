/*
 * String checks and conversions as extension methods, some throwing on bad input and some falling
 * back to a default.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Web;

namespace ApplicationFramework.Extensions
{
	public static class StringExtensions
	{
		public static Boolean IsNullOrEmpty(this String value)
		{
			return String.IsNullOrEmpty(value);
		}

		public static Boolean IsNullOrWhiteSpace(this String value)
		{
			return String.IsNullOrWhiteSpace(value);
		}

		public static Boolean IsNotNullOrEmpty(this String value)
		{
			return !String.IsNullOrEmpty(value);
		}

		public static Boolean IsNotNullOrWhiteSpace(this String value)
		{
			return !String.IsNullOrWhiteSpace(value);
		}
        
		public static Boolean ToBoolean(this String str)
		{
			// Accepts "true" or "false" in any case with surrounding whitespace; anything else,
			// null included, throws.
			return Boolean.Parse(str);
		}

		public static int? ToNullableInt(this string intToConvert)
		{
			if (string.IsNullOrWhiteSpace(intToConvert))
			{
				return null;
			}

			// Non-blank text that is not an integer throws FormatException or OverflowException.
			return int.Parse(intToConvert);
		}


		/// <summary>
		/// Name matching ignores case, and numbers are not checked against defined members, so "99"
		/// yields (T)99 even when no member has that value; T must be an enum or Enum.TryParse
		/// throws.
		/// </summary>
		public static T ToEnum<T>(this string stringValue, T defaultValue) where T : struct
		{
			T returnEnum;

			// search by name
			if (Enum.TryParse(stringValue, true, out returnEnum))
				return returnEnum;

			// search by value
			int intEnum;
			if (Int32.TryParse(stringValue, out intEnum))
			{
				return (T)Enum.ToObject(typeof(T), intEnum);
			}

			// not found
			return defaultValue;
		}

        public static Int32 ToInteger(this string stringValue, Int32 defaultValue = 0)
		{
            Int32 returnInt;
			// Null, empty, non-numeric and out-of-range text all return defaultValue.
			if (!stringValue.IsNullOrEmpty() && Int32.TryParse(stringValue, out returnInt))
			{
				return returnInt;
			}

            return defaultValue;
		}
	}
}
