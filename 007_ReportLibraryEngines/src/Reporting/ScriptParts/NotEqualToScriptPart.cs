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
			// Two numbers compare as numbers, whatever their types (a field's 3 equals 9 / 3);
			// any other values compare as text.
			Object oValue1 = this.ScriptParts[0].GetValue(a_Navigation);
			Object oValue2 = this.ScriptParts[1].GetValue(a_Navigation);
			Double dValue1, dValue2;
			if (Double.TryParse(Convert.ToString(oValue1), out dValue1) && Double.TryParse(Convert.ToString(oValue2), out dValue2))
				return dValue1 != dValue2;
			return Convert.ToString(oValue1) != Convert.ToString(oValue2);
		}
		#endregion
	}
}
