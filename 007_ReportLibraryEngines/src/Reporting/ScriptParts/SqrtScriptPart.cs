/*
 * One-operand script part, written out as SQRT_, that returns the square root of its operand, or
 * INVALIDNUMBER for negative input and for the LISTISEMPTY marker.
 */
using System;
#region ".NET Port Crap"
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines;
#endregion

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    public class SqrtScriptPart : OneFieldBaseScriptPart
    {
        #region CONSTRUCTORS and DESTRUCTORS

        public SqrtScriptPart()
        {
        }

        #endregion

        #region METHODS

        protected override string UnParseHelperAutoNamePrefix
        {
            get { return "SQRT_";  }
        }

        protected override double PerformOneFieldCalculation(double a_dField)
        {
            // A negative value stops the test before the conversion runs. The int.MaxValue + 0.5
            // bound keeps Convert.ToInt32, which rounds to the nearest integer, from overflowing,
            // and the rounding means a value such as 4.4 is compared with LISTISEMPTY as 4.
            if ((a_dField < 0) || ((a_dField < int.MaxValue + 0.5) && (Convert.ToInt32(a_dField) == EngineInterface.LISTISEMPTY)))
                return EngineInterface.INVALIDNUMBER;

            return Math.Sqrt(a_dField);
        }

        #endregion
    }
}
