using System;

namespace Jalnovex.Library.Extensions
{
	/// <summary>
	/// Numeric extension methods.
	/// </summary>
	public static class NumericExtensions
	{
		/// <summary>
		/// Constrains the specified value to be between [min] and [max].
		/// </summary>
		/// <param name="constrainedValue"></param>
		/// <param name="min"></param>
		/// <param name="max"></param>
		/// <returns>the specified value, constrained to a minimum of [min] and maximum of [max]</returns>
		public static double Constrain(this double constrainedValue, double min, double max)
		{
			// If min is greater than max the result is always min, since Max is applied last.
			return Math.Max(min, Math.Min(constrainedValue, max));
		}

		/// <summary>
		/// Checks to see if the value is between [min] and [max].
		/// </summary>
		/// <param name="value"></param>
		/// <param name="min">inclusive</param>
		/// <param name="max">inclusive</param>
		/// <returns></returns>
		public static bool InRange(this int value, int min, int max)
		{
			// Both bounds are inclusive; if min is greater than max nothing is in range.
			return ((min <= value) && (value <= max));
		}
	}
}
