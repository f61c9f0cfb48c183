/*
 * One-field script part that applies the arcsine to its numeric field and unparses with the prefix
 * Asin.
 */
using System;


namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    public class AsinScriptPart : OneFieldBaseScriptPart
    {
        public AsinScriptPart()
            : base()
        {
        }

        protected override string UnParseHelperAutoNamePrefix
        {
            get
            {
                return "Asin";
            }
        }

        /// <summary>
        /// Math.Asin returns radians in [-π/2, π/2]; an input outside [-1, 1] gives NaN instead of
        /// throwing.
        /// </summary>
        protected override double PerformOneFieldCalculation(double a_dField)
        {
            return Math.Asin(a_dField);
        }
    }//end AsinScriptPart class
}//end namespace ReportLibrary.Engines.Reporting.ScriptParts
