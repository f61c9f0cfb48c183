using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    /// <summary>
    /// Script function part that reflects the sign of its value: 5 gives -5 and -5 gives 5.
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
            return (GetSubScriptPartCount() == 0) ? 0.0 : -SubScriptParts[0].CalculateValueAsDouble(a_Navigation, 0.0);
        }
    }
}
