using System;
using System.Collections.Generic;

namespace Telrador.Common.Data.Helpers
{
	public static class Formatter
	{
		private static readonly Dictionary<int, string> PrefixDictionary = new Dictionary<int, string>
		{
			{ -8, "y" },
			{ -7, "z" },
			{ -6, "a" },
			{ -5, "f" },
			{ -4, "p" },
			{ -3, "n" },
			{ -2, "μ" },
			{ -1, "m" },
			{ 0, "" },
			{ 1, "k" },
			{ 2, "M" },
			{ 3, "G" },
			{ 4, "T" },
			{ 5, "P" },
			{ 6, "E" },
			{ 7, "Z" },
			{ 8, "Y" }
		};

		public static string WithMetricPrefix(this float value, string prefixUnit = "")
		{
			// Scales to the prefix and truncates to one decimal: 1534f gives index 1, 1.534, then
			// 1.5 k. The scaled value is taken in decimal as the float's digits, so 3.6f stays 3.6.
			var result = Math.Truncate((decimal)(float)(value * Math.Pow(1000, -PrefixIndex(value))) * 10) / 10;
			return $"{result:F1} {MetricPrefix(value)}{prefixUnit}";
		}

		private static float Degree(this float value)
		{
			// Zero and values below float epsilon count as degree 0 so the log is never taken of
			// zero.
			return Math.Abs(value) < Single.Epsilon ? 0 : (float)Math.Log10(Math.Abs(value));
		}

		private static string MetricPrefix(this float value)
		{
			var index = PrefixIndex(value);
			return PrefixDictionary[index];
		}

		private static int PrefixIndex(this float value)
		{
			// Groups powers of ten by three and clamps to -8..8 so the dictionary lookup always
			// finds a key.
			return Math.Min(Math.Max((int)Math.Floor(value.Degree() / 3), -8), 8);
		}
	}
}
