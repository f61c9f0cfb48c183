using System;

namespace eldefen.Core.Library
{
	/// <summary>
	/// Lenient parsing of database values: DBNull, null or unreadable text gives 0 / false.
	/// </summary>
	internal static class Numeric
	{
		internal static int ParseIn32(object oValue)
		{
			int n;
			return (oValue != null && int.TryParse(oValue.ToString(), out n)) ? n : 0;
		}

		/// <summary>
		/// "True"/"False" in any case, or a number (non-zero is true).
		/// </summary>
		internal static bool ParseBln(object oValue)
		{
			bool b;
			if (oValue == null)
				return false;
			if (bool.TryParse(oValue.ToString(), out b))
				return b;
			return ParseIn32(oValue) != 0;
		}
	}
}
