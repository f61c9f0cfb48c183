/*
 * Computes the hyperbolic tangent of one numeric field for scripts; the part is written as "tanh"
 * when unparsed.
 */
#region *** Using Statements ***
using System;
using eldefen.Common.Controls;
using eldefen.Common.Library;
using System.Runtime.CompilerServices;

#endregion *** Using Statements ***

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    public class TanhScriptPart : OneFieldBaseScriptPart
    {
        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TanhScriptPart()
        {
        }

        protected override string UnParseHelperAutoNamePrefix
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "tanh";
            }
        }

        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override double PerformOneFieldCalculation(double a_dField)
        {
            // Built from exponentials. At x = 0 this gives 0/2 = 0, but for |x| above about 709.78
            // Math.Exp overflows to infinity and the quotient becomes NaN; x = 1000 is one such
            // case.
            return (Math.Exp(a_dField) - Math.Exp(-a_dField)) / (Math.Exp(a_dField) + Math.Exp(-a_dField));
        }
    }
    //-----------
}
