/*
 * Compares two numbers with <= under the script symbol LE, handing the symbol and the comparison
 * to the shared boolean base class.
 */
namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    public class LessThanOrEqualToScriptPart : BooleanFieldBaseScriptPart
    {
        public LessThanOrEqualToScriptPart()
        {
            FieldFunctionSymbol = "LE";
        }
        //--------------------------------------------------------------------------------
        protected override string UnParseHelperAutoNamePrefix
        {
            get { return "LessThanOrEqualToScriptPart-"; }
        }
        //--------------------------------------------------------------------------------
        protected override bool CalculateBooleanScriptPart(double a_dValue1, double a_dValue2)
        {
            // Equal values give true: 3 and 3 gives true, 4 and 3 gives false. Any comparison with
            // NaN gives false.
            return (a_dValue1 <= a_dValue2);
        }
        //--------------------------------------------------------------------------------
    }
}
