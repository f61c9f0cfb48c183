/*
 * Script function named Trim that returns its first parameter without leading or trailing
 * whitespace.
 */
using System;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	public class TrimScriptPart : StringCommandBaseScriptPart
	{
		public TrimScriptPart()
		{ }
		protected override string UnParseHelperAutoNamePrefix
		{
			get { return "Trim"; }
		}
		protected override string CalculateStringHelper(string[] a_strParameters)
		{
			string l_strToReturn;
			// Get the first value (just a string)

			if (0 == a_strParameters.Length)
			{
				l_strToReturn = "";
			}
			else
			{
				l_strToReturn = a_strParameters[0];
			}

			// With no parameters the result is an empty string, and parameters after the first are
			// ignored.
			l_strToReturn = l_strToReturn.Trim();

			return l_strToReturn;
		}
	}
}
