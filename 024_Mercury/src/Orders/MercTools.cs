using System.Configuration;
using System.Windows.Forms;

namespace Mercury.Orders
{
	/// <summary>
	/// String and message helpers MercOrder calls.
	/// </summary>
	public static class MercTools
	{
		/// <summary>Replaces every occurrence of strFind in strText with strReplace.</summary>
		public static string ReplaceString(string strText, string strFind, string strReplace)
		{
			return strText.Replace(strFind, strReplace);
		}

		public static void TyphoonMessageBox(string strMessage)
		{
			MessageBox.Show(strMessage, "Mercury", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}

	/// <summary>
	/// The program's settings, as "Section.Key" entries of its .config appSettings.
	/// </summary>
	public static class App
	{
		/// <summary>
		/// The value of Key in Section, or strDefault when it is not set and bUseDefault is true
		/// (an empty string otherwise).
		/// </summary>
		public static string GetValue(string strSection, string strKey, string strDefault, bool bUseDefault)
		{
			string strValue = ConfigurationManager.AppSettings[strSection + "." + strKey];
			return strValue ?? (bUseDefault ? strDefault : "");
		}
	}
}
