using System;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    /// <summary>
    /// Base of the string functions (Trim, TrimEnd, IndexOf): every argument is calculated as
    /// a string (missing values as "") and the array is handed to CalculateStringHelper.
    /// </summary>
    public class StringCommandBaseScriptPart : FunctionBaseScriptPart
    {
        public StringCommandBaseScriptPart()
        {
        }

        protected virtual string CalculateStringHelper(string[] a_strParameters)
        {
            return null;
        }

        protected override object CalculateValueHelper(EngineNavigation a_Navigation)
        {
            string[] astrParameters = new string[GetSubScriptPartCount()];
            for (int i = 0; i < astrParameters.Length; ++i)
                astrParameters[i] = SubScriptParts[i].CalculateValueAsString(a_Navigation, "");
            return CalculateStringHelper(astrParameters);
        }

        public override Type DefaultType
        {
            get { return typeof(string); }
        }
    }
}
