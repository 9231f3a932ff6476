using System.Globalization;

namespace Telrador.Utils.Extensions
{
	public static class InputExtensions
	{
		/// <summary>
		/// Reads a number typed with either decimal separator, e.g. "72,5" or "72.5"; empty or
		/// invalid input gives null.
		/// </summary>
		public static float? ParseFloatInput(this string input)
		{
			if (float.TryParse(input?.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
			{
				return value;
			}
			return null;
		}
	}
}
