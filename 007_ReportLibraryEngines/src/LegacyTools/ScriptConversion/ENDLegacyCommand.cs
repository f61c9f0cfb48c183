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
			get { return CommandTypes.Null; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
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
			// A false result reports the text after END as not valid.
			return false;
		}

		#endregion
	}
}
