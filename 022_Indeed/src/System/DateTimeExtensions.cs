namespace System
{
	public static class DateTimeExtensions
	{
		/// <summary>
		/// The date is converted to UTC and measured from the 1970-01-01 UTC epoch, so a local date is
		/// measured in true Unix seconds. The cast truncates fractions and overflows Int32 after
		/// early 2038.
		/// </summary>
		public static Int32 ToUnixTime(this DateTime date)
		{
			return (Int32)(date.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
		}

		public static DateTime FromUnixTime(this Double timestamp)
		{
			var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			return epoch.AddSeconds(timestamp).ToLocalTime();
		}

		/// <summary>
		/// Counts whole days and truncates the rest. For example, 36 hours gives 1. Equal dates
		/// give 0, and a first date after the second throws.
		/// </summary>
		public static Int32 DaysUntil(this DateTime first, DateTime second)
		{
			if (first > second)
				throw new ArgumentException("first");

			return (second - first).Days;
		}
	}
}
