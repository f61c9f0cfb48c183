/*
 * Script function part written out under the SKIP_ prefix; evaluating it ignores the navigation
 * and always returns the boxed integer 0.
 */
namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    public class SkipScriptPart : FunctionBaseScriptPart
    {
        #region CONSTRUCTORS and DESTRUCTORS

        public SkipScriptPart()
        {
        }

        #endregion

        #region METHODS

        protected override string UnParseHelperAutoNamePrefix
        {
            get { return "SKIP_"; }
        }

        protected override object CalculateValueHelper(EngineNavigation a_Navigation)
        {
            return 0;
        }

        #endregion
    }
}
