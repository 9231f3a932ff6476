/*
 * Converts Guids to and from a 22-character URL-safe Base64 form. The 16 bytes are Base64 encoded,
 * the trailing == is removed, and + and / become - and _. ToGuid also accepts the standard
 * 36-character hyphenated form.
 */
using System;
using System.Collections.Generic;

namespace Telrador.Common.Data.Helpers
{
	public static class GuidToShortGuidConverter
	{
		private static readonly char[] padding = { '=' };
		private static readonly Dictionary<char, char> replacements = new Dictionary<char, char> { { '+', '-' }, { '/', '_' } };

		public static Guid ToGuid(this string shortGuid)
		{
			if (shortGuid.Length == 36 && shortGuid.Split(new[] { '-' }).Length - 1 == 4)
			{
				var guid = Guid.Empty;
				Guid.TryParse(shortGuid, out guid);
				return guid;
			}

			var output = shortGuid.Replace('_', '/').Replace('-', '+');
			// A 22-character short form gives remainder 2, so == is restored.
			var count = shortGuid.Length % 4;

			switch (count)
			{
				case 2:
					output += "==";
					break;
				case 3:
					output += "=";
					break;
			}

			try
			{
				var guidBytes = Convert.FromBase64String(output);
				return new Guid(guidBytes);
			}
			catch (Exception)
			{
				// Undecodable input yields a new random Guid rather than an error.
				return Guid.NewGuid();
			}
		}

		public static string ToShortGuid(this Guid guid)
		{
			var encoded = Convert.ToBase64String(guid.ToByteArray())
				.TrimEnd(padding)
				.Replace('+', '-')
				.Replace('/', '_');

			foreach (var item in replacements)
			{
				encoded = encoded.Replace(item.Key, item.Value);
			}

			return encoded;
		}
	}
}
