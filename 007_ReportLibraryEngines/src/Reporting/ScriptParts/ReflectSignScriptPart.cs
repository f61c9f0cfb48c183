using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    /// <summary>
    /// Script function part that computes its value when evaluated through the engine navigation.
    /// </summary>
    public class ReflectSignScriptPart : FunctionBaseScriptPart
    {
        public ReflectSignScriptPart()
        {
        }

        /// <summary>
        /// Prefix for names generated automatically when this part is written back to script text.
        /// </summary>
        protected override string UnParseHelperAutoNamePrefix
        {
            get { return null; }
        }

        protected override object CalculateValueHelper(EngineNavigation a_Navigation)
        {
            return null;
        }
    }
}
