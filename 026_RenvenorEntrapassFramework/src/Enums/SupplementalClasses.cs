/*
 * Shared enums for window results, proportions, comparisons, time units and search modes;
 * SearchMode sits in the parent namespace.
 */
namespace Renvenor.Entrapass.Framework.Enums
{
	public enum WindowResult
	{
		Cancel = 0,
		OK,
		/// <summary>
		/// Ok aliases OK, so both equal 1 and Yes continues at 2.
		/// </summary>
		Ok = OK,
		Yes,
		No
	}

	public enum RelativeProportion
	{
		All,
		Partial,
		None,
		Minimal,
		Medium,
		Big
	}

	public enum ComparisonPredicate
	{
		Equal,
		Unequal,
		LessThan,
		LessThanOrEqualTo,
		GreaterThan,
		GreaterThanOrEqualTo
	}

  public enum DateInterval
  {
    Hour,
    Minute,
    Second,
    Centisecond
  }

}

namespace Renvenor.Entrapass.Framework
{
	public enum SearchMode
	{
		/// <summary>
		/// SearchMode starts at 1, so its default value 0 matches no member.
		/// </summary>
		Contains=1,
		StartsWith=2
	}
}
