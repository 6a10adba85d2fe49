// Stands in for the host program's SDK: its string helpers.
using System;

namespace AutoMate.Utilities.v11
{
	public static class StringUtilities
	{
		/// <summary>
		/// Parses an enum value by name, ignoring case; a null, blank or unknown name gives
		/// defaultValue.
		/// </summary>
		public static T StringToEnum<T>(this string value, T defaultValue) where T : struct
		{
			T result;
			if (!string.IsNullOrWhiteSpace(value) && Enum.TryParse(value.Trim(), true, out result) && Enum.IsDefined(typeof(T), result))
				return result;
			return defaultValue;
		}
	}
}
