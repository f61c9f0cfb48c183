namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    /// <summary>
    ///     This simply makes a call to Math.Acos()
    /// </summary>
    public class AcosScriptPart : OneFieldBaseScriptPart
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        public AcosScriptPart() { }

        protected override string UnParseHelperAutoNamePrefix
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Math.Acos gives NaN for input outside -1 to 1, otherwise 0 to pi radians.
        /// </summary>
        protected override double PerformOneFieldCalculation(double a_dField) { return System.Math.Acos(a_dField); }
    }
}
