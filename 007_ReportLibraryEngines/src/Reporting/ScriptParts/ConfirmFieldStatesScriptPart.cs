using System.Linq;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    /// <summary>
    ///     This simply returns all of the ids of the current fields as a pipe delimited collection of codes
    /// </summary>
    public class ConfirmFieldStatesScriptPart : FunctionBaseScriptPart
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        public ConfirmFieldStatesScriptPart() { }

        protected override string UnParseHelperAutoNamePrefix
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns object rather than double, so a list of codes need not be a number. The codes are the
        /// names of the engine's fields (of every form loaded).
        /// </summary>
        protected override object CalculateValueHelper(EngineNavigation a_Navigation)
        {
            return string.Join("|", a_Navigation.Engine.GetFields(new[] { "*" }, true).Select(f => f.FieldName));
        }
    }
}
