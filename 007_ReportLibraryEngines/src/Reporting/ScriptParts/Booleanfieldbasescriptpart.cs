/*
 * Defines numeric comparison script parts. BooleanFieldBaseScriptPart evaluates its two sub-parts,
 * reads each result as a double and passes the pair to an overridable comparison.
 * GreaterThanScriptPart supplies the greater-than test and the "gt" prefix used when unparsing.
 */
#region *** Using Statements ***
using System;
using System.Text;
using eldefen.Common.Controls;
using eldefen.Common.Library;
using System.Runtime.CompilerServices;

#endregion *** Using Statements ***

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    public class BooleanFieldBaseScriptPart : ScriptPart
    {
        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BooleanFieldBaseScriptPart()
        {
        }

        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool CalculateBooleanScriptPart(double a_dValue1, double a_dValue2)
        {
            // The base comparison returns true for every pair; only a subclass makes the result
            // depend on the values.
            return true;
        }

        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool UnParseHelper(System.Text.StringBuilder a_sbValue)
        {
            // Writes this part in binary form, using the prefix that the subclass returns.
            return base._UnParseBinaryHelper(a_sbValue, this.UnParseHelperAutoNamePrefix);
        }

        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override object CalculateValueHelper(EngineNavigation a_Navigation)
        {
            Boolean result = false;
            try
            {
                double dValue1 = 0;

                // Text that does not parse leaves the value at 0. For example, "abc" against "-1"
                // compares 0 > -1, so GreaterThan gives true.
                bool x = (!Double.TryParse(this._Part1.CalculateValue(a_Navigation).ToString(), out dValue1));

                double dValue2 = 0.0;

                bool y = (!Double.TryParse(this._Part2.CalculateValue(a_Navigation).ToString(), out dValue2));

                // Both operands are computed before the comparison, so each sub-part is evaluated
                // exactly once per call.
                result = this.CalculateBooleanScriptPart(dValue1, dValue2);
            }
            catch (Exception exc)
            {
                // Any exception, such as one thrown while a sub-part evaluates, is written to the
                // console, and the part yields false.
                Console.WriteLine("{0}", exc.Message);
                result = false;
            }

            return result;
        }
    }
    //------
    public class GreaterThanScriptPart : BooleanFieldBaseScriptPart
    {
        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GreaterThanScriptPart()
        {
        }

        protected override string UnParseHelperAutoNamePrefix
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "gt";
            }
        }

        //------

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool CalculateBooleanScriptPart(double a_dValue1, double a_dValue2)
        {
            return (a_dValue1 > a_dValue2);
        }
    }
    //------
}
