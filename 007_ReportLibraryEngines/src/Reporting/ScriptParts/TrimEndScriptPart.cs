using System;


namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    /// <summary>
    /// Trims trailing white space, excluding the backspace character.
    /// </summary>
    public class TrimEndScriptPart : StringCommandBaseScriptPart
    {
        /// <summary>
        /// special characters which look like trimming w/space although they arent.
        /// give us specialized trimming. ( For instance, do NOT trim backspace character.)
        /// </summary>
        char[] sm_cWhiteSpaceTrimmers = new char[] { '\t', '\n', '\v', '\f', '\r', ' ', '\xA0', '\u2007', '\u202F' };

        public TrimEndScriptPart()
            : base()
        {
        }

        protected override string UnParseHelperAutoNamePrefix
        {
            get
            {
                return "TrimEnd";
            }
        }

        /// <summary>
        /// Parameter 0 must not be null. Only the listed characters are removed, so a trailing
        /// backspace stays. Example: "ab \b\t" becomes "ab \b".
        /// </summary>
        protected override string CalculateStringHelper(string[] a_strParameters)
        {
            return a_strParameters[0].TrimEnd(sm_cWhiteSpaceTrimmers);
        }
    }//end TrimEndScriptPart class
}//end namespace ReportLibrary.Engines.Reporting.ScriptParts
