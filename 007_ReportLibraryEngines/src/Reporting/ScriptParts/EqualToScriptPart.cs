using System;
using System.Text;
#region ".NET Port Crap"
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines;
#endregion

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    public class EqualToScriptPart : ScriptPart
    {
        #region CONSTRUCTORS and DESTRUCTORS

        public EqualToScriptPart()
        {
        }

        #endregion

        #region METHODS

        #region Override methods 

        protected override string UnParseHelperAutoNamePrefix
        {
            get { return "CMP__"; }
        }

        /// <summary>
        /// The operands are written in reverse order for EQ_, while the CMP__ prefix stays the name
        /// the calc operators expect.
        /// </summary>
        public override bool UnParseHelper(StringBuilder a_sbValue)
        {
            //Order of parameters must be reversed for EQ_
            //we still output the name that the calcs operators expect
            return FormatSimpleArithmeticOperandsNoAssignment(a_sbValue, " EQ_ ", false, false, true);
        }

        /// <summary>
        /// Returns 1 when the rounded integers match, -1.0 when either side is null or invalid, and
        /// 0 otherwise.
        /// </summary>
        protected override object CalculateValueHelper(EngineNavigation a_Navigation)
        {
            // Right is evaluated before Left, which matters when evaluation has side effects.
            object x_ObjectRight = Right.CalculateValue(a_Navigation);
            object x_ObjectLeft = Left.CalculateValue(a_Navigation);

            // Convert.ToInt32 of null is 0, so the null check comes first to keep a null side
            // from equalling a 0 side.
            if (x_ObjectLeft == null || x_ObjectRight == null)
                return -1.0;
            try
            {
                if (Convert.ToInt32(x_ObjectLeft) == Convert.ToInt32(x_ObjectRight))
                    return 1;
                else if (x_ObjectLeft == null || x_ObjectRight == null
                    || EngineInterface.INVALIDITEM == Convert.ToInt32(x_ObjectLeft)
                    || EngineInterface.INVALIDITEM == Convert.ToInt32(x_ObjectRight))
                    return -1.0;
            }
            catch (FormatException)
            {
                return -1.0;
            }
            return 0;
        }

        #endregion

        #endregion
    }
}
