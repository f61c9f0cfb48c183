using System;

namespace eldefen.Core.Library
{
	internal static class Misc
	{
		/// <summary>
		/// Reads a date as the service writes it (XML/ISO form or the current culture); empty or
		/// unreadable text gives DateTime.MinValue.
		/// </summary>
		internal static DateTime GetDateFromString(string szDate)
		{
			DateTime dt;
			if (DateTime.TryParse(szDate, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind, out dt)
				|| DateTime.TryParse(szDate, out dt))
				return dt.Kind == DateTimeKind.Utc ? dt.ToLocalTime() : dt;
			return DateTime.MinValue;
		}
	}
}
