namespace System
{
	public static class DateTimeExtensions
	{
		/// <summary>
		/// The epoch is 1970-01-01 taken as UTC and converted to local time, so a local date is
		/// measured in true Unix seconds. The cast truncates fractions and overflows Int32 after
		/// early 2038.
		/// </summary>
		public static Int32 ToUnixTime(this DateTime date)
		{
			return (Int32)(date - new DateTime(1970, 1, 1).ToLocalTime()).TotalSeconds;
		}

		public static DateTime FromUnixTime(this Double timestamp)
		{
			var epoch = new DateTime(1970, 1, 1);
			epoch = epoch.ToLocalTime();
			return epoch.AddSeconds(timestamp);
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
