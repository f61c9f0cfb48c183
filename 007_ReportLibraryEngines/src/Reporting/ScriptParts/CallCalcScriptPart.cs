using System;
using System.Runtime.CompilerServices;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting.ScriptParts;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	/// <summary>
	/// The call calc script function for the library.
	/// </summary>
	public class CallCalcScriptPart : FunctionBaseScriptPart
	{
		/// <summary>
		/// The label of the pertaining calc command.
		/// </summary>
		private String label;

		/// <summary>
		/// Management function for setting up instances to create a <see cref="CallCalcScriptPart"/>.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CallCalcScriptPart()
		{
		}

		/// <summary>
		/// Gets a string with the content that shows before the number of an automatically generated name. The autoname occurs when a script's args are unparsed.
		/// </summary>
		protected override String UnParseHelperAutoNamePrefix
		{
			// This prefix starts the generated name for this function's arguments when they are
			// unparsed.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}

		/// <summary>
		/// Performs the call calc calculation.
		/// </summary>
		/// <returns>Null, since the main purpose of this script function is a label under the NextCalcCommand.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override object CalculateValueHelper(EngineNavigation a_Navigation)
		{
			// The function yields null because its purpose is the label it provides. Callers read
			// that label through GetLabel.
			return null;
		}

		/// <summary>
		/// Gets the label that allows calling the command in the report.
		/// </summary>
		/// <param name="a_ReportEngine">Not in use.</param>
		/// <returns>The command's label</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public String GetLabel(ReportEngine a_ReportEngine)
		{
			// The engine argument is ignored, so the label depends only on this instance.
			return null;
		}
	}
}
