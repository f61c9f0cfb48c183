using System.Runtime.CompilerServices;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
	public class ENDLegacyCommand : LegacyCommand
	{
		private LegacyCommand.CommandTypes m_EndCommandType;

		/// <summary>
		/// This records which kind of legacy command this END marker closes.
		/// </summary>
		public LegacyCommand.CommandTypes EndCommandType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_EndCommandType; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_EndCommandType = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ENDLegacyCommand()
		{
		}

		#region ContentNodeBase Overrides

		/// <summary>
		/// An END marker takes no options, so option parsing is never offered for it.
		/// </summary>
		public override bool CanHaveOptions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
		}

		/// <summary>
		/// Parses the End command from the old Script Command Language.
		/// </summary>
		/// <param name="ar_strPostCommandContent">A reference to the command data, after its command portion.</param>
		/// <returns>True if the data after the command portion is valid, otherwise false.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool ParseHelper(ref string ar_strPostCommandContent)
		{
			// A false result reports the text after END as not valid: it must be empty or name
			// the kind of command closed ("END CALCULATIONS", "ENDPAGE").
			string strRest = System.Text.RegularExpressions.Regex.Replace(ar_strPostCommandContent, "^\\s*END", "",
				System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
			ar_strPostCommandContent = string.Empty;
			m_EndCommandType = CommandTypes.Null;
			if (strRest.Length == 0)
				return true;
			CommandTypes closed;
			if (!System.Enum.TryParse(strRest.Split(' ')[0], true, out closed))
				return false;
			m_EndCommandType = closed;
			return true;
		}

		#endregion
	}
}
