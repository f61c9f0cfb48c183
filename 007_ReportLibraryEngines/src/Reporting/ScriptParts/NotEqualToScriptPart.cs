using System;
using System.Text;
using ReportLibrary.Utilities;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	/// <summary>
	/// Determines if two values are not equal.
	/// </summary>
	public class NotEqualToScriptPart : ScriptPart
	{
		public NotEqualToScriptPart() : base() {}

		#region Protected methods.

        /// <summary>
        /// Gets the object representing the unparsed auto name of this object.
        /// </summary>
        /// <value>The object auto name.</value>
        protected override String UnParseHelperAutoNamePrefix
		{
			get { return "NOTEQUALTO"; }
		}

		/// <summary>
		/// Writes the script part to the given builder.
		/// </summary>
		/// <param name="a_sbValue"></param>
		/// <returns></returns>
		public override Boolean UnParseHelper(StringBuilder a_sbValue)
		{
			// Falls back to the base writer only when the default writer declines. The result
			// reflects HasError, not whether writing succeeded.
			if (!ScriptPart.WriteDefault(this, a_sbValue))
				base.UnParseHelper(a_sbValue);
			
			return !this.HasError;
		}

		/// <summary>
		/// Calculates whether the two values differ.
		/// </summary>
		/// <param name="a_Navigation"></param>
		/// <returns></returns>
		protected  override Object CalculateValueHelper(EngineNavigation a_Navigation)
		{
			// Both operands are converted to Boolean, so truth values are compared, not raw
			// values. For example, 1 and 2 are both true, so the result is false. The two
			// negations cancel out.
			return !Convert.ToBoolean(this.ScriptParts[0].GetValue(a_Navigation)) !=
				!Convert.ToBoolean(this.ScriptParts[1].GetValue(a_Navigation));
		}
		#endregion
	}
}
